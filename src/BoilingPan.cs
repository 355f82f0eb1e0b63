/*
 * Boils noodles that the player brings to the pan and hands them back once they are cooked or
 * burnt. onReachedDestination either takes noodles from a hand or tries a pickup. Taking noodles
 * starts boilNoodles, which ends in BoilingComplete, which may start burntNoodles, which ends in
 * burntFood. The pan's state is itemOnMachine plus isFree, and commonThing resets both on pickup.
 * The shared clock shows progress for whichever countdown is running.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BoilingPan : Machine {


	public Sprite boilNoodleImage;
	public Sprite burntNoodlesImage;
	public Sprite itemInPlayerHand;

	public GameObject boilingPanLid;
	public bool isBurningTimeStart;
	public Animation panLidAnimation;
	public Coroutine burnFoodCoroutine;
	public ParticleSystem smoke;
	public ParticleSystem.EmissionModule pe;

	/// <summary>
	/// Caches the smoke emission module and keeps smoke off until noodles are on the pan.
	/// </summary>
	void Start () {
		pe = smoke.emission;
		pe.enabled = false;
	}

	public override void onReachedDestination() {

		// An empty pan takes noodles that are not yet marked as placed, checking the right hand
		// first. isPlacedOnPan is set before the transfer so the same item is never accepted
		// twice.
		if (itemOnMachine == null) {
			
			if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Noodles> () != null && !Player.instance.objectInRightHand.GetComponent<Noodles>().isPlacedOnPan) {

				if (isFree) {
					Player.instance.objectInRightHand.tag = "0";
					Player.instance.objectInRightHand.GetComponent<Noodles> ().isPlacedOnPan = true;
					rightItemOfPlayerAssignToBoilingPan();
				}

			} else if(Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Noodles> () != null && !Player.instance.objectInLeftHand.GetComponent<Noodles>().isPlacedOnPan){

				if (isFree) {
					Player.instance.objectInLeftHand.tag = "0";
					Player.instance.objectInLeftHand.GetComponent<Noodles> ().isPlacedOnPan = true;
					leftItemOfPlayerAssignToBoilingPan();
				}
			} 
		} else {
			// An occupied pan treats the visit as a pickup, which assignObjToPlayer ignores until
			// the noodles are cooked or burnt.
			assignObjToPlayer ();
		}
	}

	// Assigning item to machine Here

	public void rightItemOfPlayerAssignToBoilingPan(){
		// Frees the hand, hides the noodles while they boil (BoilingComplete shows them again) and
		// parks them at the lid.
		isFree = false;
		itemOnMachine = Player.instance.objectInRightHand;
		Player.instance.isRightHandFree = true;
		Player.instance.objectInRightHand = null;
		itemOnMachine.SetActive (false);
		itemOnMachine.transform.position = boilingPanLid.transform.position;

		startAnimationOfBoilingPan ();
	}

	/// <summary>
	/// Left-hand twin of the method above.
	/// </summary>
	public void leftItemOfPlayerAssignToBoilingPan(){
		isFree = false;
		itemOnMachine = Player.instance.objectInLeftHand;
		Player.instance.isLeftHandFree = true;
		Player.instance.objectInLeftHand = null;

		itemOnMachine.SetActive (false);

		itemOnMachine.transform.position = boilingPanLid.transform.position;
	
		startAnimationOfBoilingPan ();
	}

	// Assigning item to palayer Here
	public void assignObjToPlayer(){
		// Raw noodles stay on the pan. A playerHandFree result of 1 fills the left hand and 2
		// fills the right; any other value leaves the item where it is.
		if (itemOnMachine.GetComponent<ShelfItem> ().isCooked || itemOnMachine.GetComponent<ShelfItem> ().isBurnt) {
			int emptyHand = Player.instance.playerHandFree ();
			if (emptyHand == 1) {
				Player.instance.objectInLeftHand = itemOnMachine;
				Player.instance.isLeftHandFree = false;
				commonThing ();
			} else if (emptyHand == 2) {
				Player.instance.objectInRightHand = itemOnMachine;
				Player.instance.isRightHandFree = false;
				commonThing();
			}
		}
	}

	/// <summary>
	/// Cooked noodles are renamed "N" and get the in-hand sprite, while burnt ones keep the burnt
	/// sprite. The first pickup ever shows a tutorial, gated by a PlayerPrefs flag.
	/// </summary>
	public void commonThing(){
		itemOnMachine.transform.SetParent (Player.instance.transform);
		Player.instance.changeIdleAnimationOfPlayer ();
		if (itemOnMachine.GetComponent<ShelfItem> ().isCooked) {
			itemOnMachine.GetComponent<ShelfItem> ().nameOfItem = "N";
			itemOnMachine.GetComponent<Image> ().sprite = itemInPlayerHand;
			itemOnMachine.GetComponent<Image> ().SetNativeSize ();
		}
		if (PlayerPrefs.GetInt ("isItemPickFromTutorialToturialRun", 0) == GameConstants.ZERO) {
			PlayerPrefs.SetInt ("isItemPickFromTutorialToturialRun", GameConstants.ONE);
			GameManager.instance.onTutorialBgs2 (3);
		}
		isFree = true;
		itemOnMachine = null;
		clock.SetActive (false);
		pe.enabled = false;
		// Stopping the burn countdown here keeps collected noodles from turning burnt after they
		// leave the pan. isBurningTimeStart records whether that countdown was started.
		if (isBurningTimeStart) {
			isBurningTimeStart = false;
			StopCoroutine (burnFoodCoroutine);
		}
	}

	// Machine Animation Here
	public void startAnimationOfBoilingPan(){

		itemOnMachine.transform.SetParent (this.transform);
		Player.instance.changeIdleAnimationOfPlayer ();
		SoundManager.instance.boilingPanSound (GameConstants.ONE);
		clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().sprite = clockCirculerImages [GameConstants.ZERO];
		clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = GameConstants.ZERO;
		StartCoroutine (boilNoodles (GameConstants.boiNoodlesTime));

		// rotation Of pot Lid

		boilingPanLid.SetActive (true);
		pe.enabled = true;
		panLidAnimation.Play ();
	}


	// when everything completes here
	public void BoilingComplete(){
		SoundManager.instance.stopSound ();
		SoundManager.instance.boilingCompleteSound (GameConstants.ONE);
		if (PlayerPrefs.GetInt ("isItemBoilingToturialRun", 0) == GameConstants.ZERO) {
			PlayerPrefs.SetInt ("isItemBoilingToturialRun", GameConstants.ONE);
			Tutorial.instance.setHandOnPosition (gameObject);
			GameManager.instance.tutorialOfPickNoodles ();
		}
		itemOnMachine.GetComponent<Image> ().sprite = boilNoodleImage;
		itemOnMachine.SetActive (true);
		itemOnMachine.GetComponent<Image> ().SetNativeSize ();
		itemOnMachine.GetComponent<ShelfItem>().isCooked = true;
		// The burn countdown starts only when isSecondLevel is 1. The first completion with the
		// flag at 0 hides the clock and sets the flag to 1, so that boil never burns. Every later
		// completion starts burntNoodles and keeps its handle for commonThing.
		if(PlayerPrefs.GetInt("isSecondLevel",0) == 1){
			burnFoodCoroutine = StartCoroutine(burntNoodles(GameConstants.noodlesBurntTime));
		} else {
			clock.SetActive (false);
			PlayerPrefs.SetInt ("isSecondLevel", 1);
		}
	}

	/// <summary>
	/// Runs when the burn countdown reaches zero. Clearing isCooked means commonThing hands the
	/// item over without the cooked rename.
	/// </summary>
	public void burntFood (){
		SoundManager.instance.burntSound (GameConstants.ONE);
		itemOnMachine.GetComponent<Image> ().sprite = burntNoodlesImage;
		itemOnMachine.GetComponent<Image> ().SetNativeSize ();
		itemOnMachine.GetComponent<ShelfItem>().isBurnt = true;
		itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
	}

	/// <summary>
	/// Each 0.1 s tick subtracts 0.1 and sets the fill to 1 - remaining/total. With a total of 5,
	/// the first tick gives 4.9/5 = 0.98, so the fill is 0.02. At zero it resets the fill, tweens
	/// the lid back to zero rotation, hides the lid and completes.
	/// </summary>
	IEnumerator boilNoodles(float timing){
		clock.SetActive (true);
		clockAnimation.Play ();
		float timer = timing;
		while (true) {
			timing -= 0.1f;
			float remainingRatio = timing / timer;
			float clockFillAmount = GameConstants.ONE - remainingRatio;
			clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = clockFillAmount;
			if (timing <= GameConstants.ZERO) {
				clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = 0;
				panLidAnimation.Stop ();
				LeanTween.rotate(boilingPanLid,Vector3.zero,0.1f);
				boilingPanLid.SetActive (false);
				BoilingComplete ();
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}

	/// <summary>
	/// Uses the same countdown as boilNoodles but draws it with clock sprite 1. It sets
	/// isBurningTimeStart so that commonThing can stop it.
	/// </summary>
	IEnumerator burntNoodles(float timing){
		clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().sprite = clockCirculerImages [GameConstants.ONE];
		isBurningTimeStart = true;
		float timer = timing;
		while (true) {
			timing -= 0.1f;
			float remainingRatio = timing / timer;
			float clockFillAmount = GameConstants.ONE - remainingRatio;
			clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = clockFillAmount;
			if (timing <= GameConstants.ZERO) {
				clock.SetActive (false);
				burntFood ();
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}

}
