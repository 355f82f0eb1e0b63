/*
 * Turns a milk-and-flour item into cupcake batter. onReachedDestination takes an unmixed item, and
 * startAnimationOfMixture hides it and runs preparingMixture. That coroutine plays a pouring
 * phase, then shakes the bowl frames until its countdown ends and calls mixtureComplete. One
 * second later placeItemOnPlaceHolder passes the batter, with a reference to this mixer, to
 * GameManager. The bowl stays busy, with isFree false, until commonThing clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CupCakeMixture : Machine {


	public Sprite cupCakeImage;

	public Sprite[] mixtureSteels;
	public Sprite[] milkNFlour;
	public Sprite[] powderImage;
	public Sprite[] bowlImages;
	public GameObject powder;
	public GameObject mixtureSteelObject;
	public GameObject milkNPowder;
	public ParticleSystem dust;
	public ParticleSystem.EmissionModule pe;



	// Use this for initialization
	void Start () {
		pe = dust.emission;
		pe.enabled = false;
	}

	public override void onReachedDestination() {
		if (itemOnMachine == null) {

			// Takes only a MilkAndFlour item that is neither in the bowl nor mixed, checking the
			// right hand first. isInMixtureBowl is set before the transfer so the item cannot be
			// placed again. When the bowl already holds an item, a visit does nothing.
			if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<MilkAndFlour> () != null && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isInMixtureBowl && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isMixtured) {
			
				if (isFree) {
					Player.instance.objectInRightHand.tag = "0";
					Player.instance.objectInRightHand.GetComponent<MilkAndFlour> ().isInMixtureBowl = true;
					rightItemOfPlayerAssignToBowl ();
				}

			} else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<MilkAndFlour> () != null && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isInMixtureBowl && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isMixtured) {

				if (isFree) {
					Player.instance.objectInLeftHand.tag = "0";
					Player.instance.objectInLeftHand.GetComponent<MilkAndFlour> ().isInMixtureBowl = true;
					leftItemOfPlayerAssignToBowl ();
				}
			}
		} else {
			
		}
	}

	// Assigning item to machine Here

	public void rightItemOfPlayerAssignToBowl(){
		// Frees the hand and moves the item onto the bowl; startAnimationOfMixture then hides it.
		isFree = false;
		itemOnMachine = Player.instance.objectInRightHand;
		Player.instance.isRightHandFree = true;
		Player.instance.objectInRightHand = null;
		itemOnMachine.transform.position = this.transform.position;
		startAnimationOfMixture ();
	}
	public void leftItemOfPlayerAssignToBowl(){
		isFree = false;
		itemOnMachine = Player.instance.objectInLeftHand;
		Player.instance.isLeftHandFree = true;
		Player.instance.objectInLeftHand = null;
		itemOnMachine.transform.position = this.transform.position;
		startAnimationOfMixture ();
	}

	// Assigning item to palayer Here
	public void assignObjToPlayer(){
		// Hands over only mixed batter. Here a playerHandFree result of 1 fills the right hand and
		// 2 fills the left.
		if (itemOnMachine.GetComponent<MilkAndFlour> ().isMixtured) {
			int emptyHand = Player.instance.playerHandFree ();
			if (emptyHand == 1) {
				Player.instance.objectInRightHand = itemOnMachine;
				Player.instance.isRightHandFree = false;
				commonThing ();
			} else if (emptyHand == 2) {
				Player.instance.objectInLeftHand = itemOnMachine;
				Player.instance.isLeftHandFree = false;
				commonThing();
			}
		}
	}

	/// <summary>
	/// Clears the bowl for the next item by hiding the powder, showing the item again and freeing
	/// the machine.
	/// </summary>
	public void commonThing(){
		powder.SetActive (false);
		itemOnMachine.SetActive (true);
		isFree = true;
		itemOnMachine = null;
	}

	// Machine Animation Here
	public void startAnimationOfMixture(){

		// Resets the clock to sprite 0 at zero fill but leaves it hidden; preparingMixture shows
		// it only after pouring.
		itemOnMachine.transform.SetParent (this.transform);
		Player.instance.changeIdleAnimationOfPlayer ();
		clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().sprite = clockCirculerImages [GameConstants.ZERO];
		clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = GameConstants.ZERO;
		itemOnMachine.SetActive (false);
		SoundManager.instance.grinderSound (GameConstants.ONE);
		StartCoroutine (preparingMixture(GameConstants.preparingMixtureTime));
	}

	// when everything completes here
	public void mixtureComplete(){
		// Sets the finished bowl frame and the third powder frame, so powderImage needs at least
		// three sprites. Setting isMixtured makes the item ready both for pickup and for the
		// delayed placement.
		transform.GetChild (0).GetComponent <Image> ().sprite = bowlImages [GameConstants.ZERO];
		powder.GetComponent <Image> ().sprite = powderImage [2];
		itemOnMachine.GetComponent<MilkAndFlour> ().isMixtured = true;
		Invoke ("placeItemOnPlaceHolder", 1f);
	}

	public void placeItemOnPlaceHolder(){
		// The guard skips placement if, during the second since mixtureComplete, the item was
		// taken or replaced by an unmixed one.
		if (itemOnMachine != null && itemOnMachine.GetComponent<MilkAndFlour> ().isMixtured) {
			pe.enabled = false;
			itemOnMachine.GetComponent<Image> ().sprite = cupCakeImage;
			itemOnMachine.GetComponent<Image> ().SetNativeSize ();
			itemOnMachine.GetComponent<MilkAndFlour> ().cupCakeMixture = this;
			GameManager.instance.placeItemOnPlaceHolderIfSpaceAvailableForCupCake (itemOnMachine);
		}
	}

	/// <summary>
	/// Milk and flour appear at once and, after a 1 s wait, the first tick subtracts 0.1 and runs
	/// the pouring phase. Pouring is ten 0.3 s steps, with odd steps on frame 1 and even steps on
	/// frame 0. The countdown does not advance during those 3 s, and afterwards the powder and
	/// clock appear.
	/// </summary>
	IEnumerator preparingMixture(float timing){
		clockAnimation.Play ();
		milkNPowder.SetActive (true);
		float timer = timing;
		int mixtureCounter = 0;
		bool isMilkPoured = false;
		yield return new WaitForSeconds (1f);
		while (true) {
			timing -= 0.1f;
			float remainingRatio = timing / timer;
			float clockFillAmount = GameConstants.ONE - remainingRatio;
			clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = clockFillAmount;

			if (!isMilkPoured) {
				isMilkPoured = true;
				while (true) {
					if (mixtureCounter < 10) {
						mixtureCounter++;
						if (mixtureCounter % 2 == 0) {
							mixtureSteelObject.GetComponent<Image> ().sprite = mixtureSteels [GameConstants.ZERO];
							milkNPowder.GetComponent<Image> ().sprite = milkNFlour [GameConstants.ZERO];
						} else {
							mixtureSteelObject.GetComponent<Image> ().sprite = mixtureSteels [GameConstants.ONE];
							milkNPowder.GetComponent<Image> ().sprite = milkNFlour [GameConstants.ONE];
						}
						yield return new WaitForSeconds (0.3f);
					} else {
						milkNPowder.SetActive (false);
						powder.SetActive (true);
						clock.SetActive (true);
						break;
					}
				}
			}
			// Random.Range with int bounds excludes 2, so each 0.1 s tick picks frame 0 or 1 for
			// the bowl, powder and mixer together. Each of those arrays therefore needs two
			// entries.
			int randomNumber = Random.Range (0, 2);
			pe.enabled = true;
			transform.GetChild (0).GetComponent <Image> ().sprite = bowlImages [randomNumber];
			powder.GetComponent <Image> ().sprite = powderImage [randomNumber];
			mixtureSteelObject.GetComponent<Image> ().sprite = mixtureSteels [randomNumber];
			// At zero the batter is finished and the clock is hidden and emptied. The whole run
			// takes about 1 s, plus 3 s of pouring, plus preparingMixtureTime.
			if (timing <= GameConstants.ZERO) {
				mixtureComplete ();
				clock.SetActive (false);
				clock.transform.GetChild (0).GetChild (1).GetComponent <Image> ().fillAmount = GameConstants.ZERO;
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}
}
