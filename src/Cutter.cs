/*
 * Cuts chicken, bread, potato or bacon carried by the player. On arrival the item's tag is set to
 * "0" through "3" in that order, and the tag indexes newFormOfCuttingObjects for both the fading
 * overlay and the final sprite. That array therefore needs at least four entries in this order.
 * startAnimationOfCutter shows the single knives and plays the Animation component,
 * changeOpacityOfCuttingObject cross-fades the item into its cut form, and animationCompleted
 * finishes the cut and shows the double knife. An active double knife marks the item as ready,
 * which assignObjToPlayer checks before commonThings hands it over.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cutter : Machine {

	public Sprite[] newFormOfCuttingObjects;
	public Sprite bbqInStick;
	public GameObject[] singleKnife;
	public GameObject doubleKnife;
	public GameObject CuttingObjectUseForOpacity;
	public float opacityOfCuttingObject;
	public float opacityOfObjectOnCutter = 1;

	void Start () {
		
	}

	public override void onReachedDestination()
	{
		// All four kinds are tried for the right hand before any kind for the left. Each kind
		// accepts only an uncut item, and chicken must also be neither cooked nor burnt. The cut
		// flag is set before the transfer so the same item is never accepted twice.
		if (itemOnMachine == null) {

			// cuttin' chicken
			if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Chicken> () != null && !Player.instance.objectInRightHand.GetComponent<Chicken>().isChickenCutted  && !Player.instance.objectInRightHand.GetComponent<Chicken>().isCooked && !Player.instance.objectInRightHand.GetComponent<Chicken>().isBurnt) {
				if (isFree) {
					Player.instance.objectInRightHand.tag = "0";
					Player.instance.objectInRightHand.GetComponent<Chicken> ().isChickenCutted = true;
					Player.instance.objectInRightHand.GetComponent<Chicken> ().isRoastedChicken = false;
					rightItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Bread
			else if(Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bread> () != null && !Player.instance.objectInRightHand.GetComponent<Bread>().isBreadCutted){
				if (isFree) {
					Player.instance.objectInRightHand.tag = "1";
					Player.instance.objectInRightHand.GetComponent<Bread> ().isBreadCutted = true;
					rightItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Pitata 
			else if(Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Potata> () != null && !Player.instance.objectInRightHand.GetComponent<Potata>().isPotatoCutted){
				if (isFree) {
					Player.instance.objectInRightHand.tag = "2";
					Player.instance.objectInRightHand.GetComponent<Potata> ().isPotatoCutted = true;
					rightItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Bacon
			else if(Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bacon> () != null && !Player.instance.objectInRightHand.GetComponent<Bacon>().isBaconCutted){
				if (isFree) {
					Player.instance.objectInRightHand.tag = "3";
					Player.instance.objectInRightHand.GetComponent<Bacon> ().isBaconCutted = true;
					rightItemOfPlayerAssignToCutter ();
				}
			}

			// cuttin' chicken
			else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Chicken> () != null && !Player.instance.objectInLeftHand.GetComponent<Chicken>().isChickenCutted  && !Player.instance.objectInLeftHand.GetComponent<Chicken>().isCooked && !Player.instance.objectInLeftHand.GetComponent<Chicken>().isBurnt) {
				if (isFree) {
					Player.instance.objectInLeftHand.tag = "0";
					Player.instance.objectInLeftHand.GetComponent<Chicken> ().isChickenCutted = true;
					Player.instance.objectInLeftHand.GetComponent<Chicken> ().isRoastedChicken = false;
					leftItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Bread
			else if(Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bread> () != null && !Player.instance.objectInLeftHand.GetComponent<Bread>().isBreadCutted){
				if (isFree) {
					Player.instance.objectInLeftHand.tag = "1";
					Player.instance.objectInLeftHand.GetComponent<Bread> ().isBreadCutted = true;
					leftItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Pitata 
			else if(Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Potata> () != null && !Player.instance.objectInLeftHand.GetComponent<Potata>().isPotatoCutted){
				if (isFree) {
					Player.instance.objectInLeftHand.tag = "2";
					Player.instance.objectInLeftHand.GetComponent<Potata> ().isPotatoCutted = true;
					leftItemOfPlayerAssignToCutter ();
				}
			}
			// cutting Bacon
			else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bacon> () != null && !Player.instance.objectInLeftHand.GetComponent<Bacon>().isBaconCutted) {
				if (isFree) {
					Player.instance.objectInLeftHand.tag = "3";
					Player.instance.objectInLeftHand.GetComponent<Bacon> ().isBaconCutted = true;
					leftItemOfPlayerAssignToCutter ();
				}

			}

		} else {
			assignObjToPlayer ();
		}
	}

	// Assigning item to machine Here
	public void rightItemOfPlayerAssignToCutter(){
		// Loads the overlay with the cut sprite chosen by the item's tag; for example, tag "2"
		// picks the potato's cut form. This must run after onReachedDestination sets the tag,
		// because int.Parse reads it.
		isFree = false;
		itemOnMachine = Player.instance.objectInRightHand;
		Player.instance.isRightHandFree = true;
		CuttingObjectUseForOpacity.GetComponent<Image>().sprite = newFormOfCuttingObjects[int.Parse(itemOnMachine.tag)];
		Player.instance.objectInRightHand = null;
		itemOnMachine.transform.position = this.transform.position;
		startAnimationOfCutter ();
	}

	/// <summary>
	/// Left-hand twin of the method above, with the same requirement on the tag.
	/// </summary>
	public void leftItemOfPlayerAssignToCutter(){
		isFree = false;
		itemOnMachine = Player.instance.objectInLeftHand;
		Player.instance.isLeftHandFree = true;
		CuttingObjectUseForOpacity.GetComponent<Image>().sprite = newFormOfCuttingObjects[int.Parse(itemOnMachine.tag)];
		Player.instance.objectInLeftHand = null;
		itemOnMachine.transform.position = this.transform.position;
		startAnimationOfCutter ();
	}

	public void assignObjToPlayer(){
		// Pickup works only after animationCompleted shows the double knife;
		// startAnimationOfCutter hides it, so visits during cutting do nothing. A playerHandFree
		// result of 1 fills the left hand and 2 fills the right.
		if (doubleKnife.activeSelf) {
			int emptyHand = Player.instance.playerHandFree ();
			if (emptyHand == 1) {
				Player.instance.objectInLeftHand = itemOnMachine;
				Player.instance.isLeftHandFree = false;
				commonThings ();
			} else if (emptyHand == 2) {
				Player.instance.objectInRightHand = itemOnMachine;
				Player.instance.isRightHandFree = false;
				commonThings ();
			}
		}
	}

	/// <summary>
	/// Reparents the item to the player and gives chicken the bbqInStick sprite. The first pickup
	/// ever shows a tutorial, gated by a PlayerPrefs flag, and then the cutter is emptied and
	/// freed.
	/// </summary>
	public void commonThings(){
		itemOnMachine.transform.SetParent (Player.instance.transform);
		Player.instance.changeIdleAnimationOfPlayer ();
		if (itemOnMachine.GetComponent<Chicken> () != null) {
			itemOnMachine.GetComponent<Image> ().sprite = bbqInStick;
			itemOnMachine.GetComponent<Image> ().SetNativeSize ();
		}
		if (PlayerPrefs.GetInt ("isItemPickFromCutterToturialRun", 0) == GameConstants.ZERO) {
			PlayerPrefs.SetInt ("isItemPickFromCutterToturialRun", GameConstants.ONE);
			GameManager.instance.onTutorialBgs (3);
		}
		isFree = true;
		itemOnMachine = null;
	}

	/// <summary>
	/// Each call moves 0.1 of alpha from the item to the overlay and plays a cutting sound.
	/// Starting from the reset values 0 and 1, ten calls give about 1 and 0. Colors are rebuilt as
	/// white, so any tint is replaced.
	/// </summary>
	public void changeOpacityOfCuttingObject(){
		opacityOfCuttingObject += 0.1f;
		opacityOfObjectOnCutter -= 0.1f;
		SoundManager.instance.cuttingSound (GameConstants.ONE);
		CuttingObjectUseForOpacity.GetComponent<Image>().color =  new Color(1, 1, 1, opacityOfCuttingObject);
		itemOnMachine.GetComponent<Image>().color =  new Color(1, 1, 1, opacityOfObjectOnCutter);
	}
	 
	public void animationCompleted(){
		// The first cut ever triggers the potato-pickup tutorial at the cutter, gated by a
		// PlayerPrefs flag.
		if (PlayerPrefs.GetInt ("isItemCuttedToturialRun", 0) == GameConstants.ZERO) {
			PlayerPrefs.SetInt ("isItemCuttedToturialRun", GameConstants.ONE);
			Tutorial.instance.setHandOnPosition (gameObject);
			GameManager.instance.tutorialOfPickPotatoes ();
		}
		// The item takes the cut sprite itself, and the opacities return to 0 and 1. The overlay
		// then disappears, and the next cut starts from the same values.
		itemOnMachine.GetComponent<Image>().sprite = newFormOfCuttingObjects[int.Parse(itemOnMachine.tag)];
		opacityOfCuttingObject = 0;
		opacityOfObjectOnCutter = 1;
		CuttingObjectUseForOpacity.GetComponent<Image>().color =  new Color(1, 1, 1, opacityOfCuttingObject);
		itemOnMachine.GetComponent<Image>().color =  new Color(1, 1, 1, opacityOfObjectOnCutter);
		doubleKnife.SetActive (true);
		for (int i = 0; i < singleKnife.Length; i++) {
			singleKnife [i].SetActive (false);
		}
		itemOnMachine.GetComponent<Image> ().SetNativeSize ();
	}

	/// <summary>
	/// Reparents the item to the cutter, swaps the double knife for the single knives and plays the
	/// cutter's Animation.
	/// </summary>
	public void startAnimationOfCutter(){
		itemOnMachine.transform.SetParent (this.transform);
		Player.instance.changeIdleAnimationOfPlayer ();
		doubleKnife.SetActive (false);
		for (int i = 0; i < singleKnife.Length; i++) {
			singleKnife [i].SetActive (true);
		}
		GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Plays the cutting sound on its own, without changing opacity.
	/// </summary>
	public void playSound(){
		SoundManager.instance.cuttingSound (1);
	}
}
