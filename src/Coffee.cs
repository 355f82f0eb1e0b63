/*
 * A coffee cup that refills itself. Either refill entry point locks the cup, marks it uncooked and
 * runs playAnimation, which unlocks it as cooked item "C" through makeAvailable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Coffee : ShelfItem {

	public Animation coffeeAnimation;
	public Sprite[] cupAnimation;
	public ParticleSystem smoke;
	public ParticleSystem.EmissionModule pe;
	// Use this for initialization
	void Start () {
		pe = smoke.emission;
	}

	public override void doNecessaryThingsOnMakeClone(){
		isCooked = false;
		isLocked = true;
		pe.enabled = true;
		transform.GetChild (0).gameObject.SetActive (false);
		SoundManager.instance.coffeePouringSound (0.5f);
		StartCoroutine (playAnimation ());
	}

	public void makeAvailable(){
		transform.GetComponent<Image> ().sprite = cupAnimation[0];
		transform.GetChild (0).gameObject.SetActive (true);
		nameOfItem = "C";
		isCooked = true;
		pe.enabled = true;
		isLocked = false;
	}

	/// <summary>
	/// Refills the cup without the pouring sound, and is skipped while the cup object is inactive.
	/// </summary>
	public void callFromGameManager(){
		if (gameObject.activeSelf) {
			isCooked = false;
			isLocked = true;
			pe.enabled = true;
			transform.GetChild (0).gameObject.SetActive (false);
			StartCoroutine (playAnimation ());
		}
	}

	/// <summary>
	/// Alternates the two cup frames every 0.3 s. The counter rises once per pair, so after six
	/// pairs, about 3.6 s, the cup becomes available.
	/// </summary>
	IEnumerator playAnimation (){
		int animationCounter = 0;
		while(true) {
			transform.GetComponent<Image> ().sprite = cupAnimation[0];
			animationCounter++;
			yield return new WaitForSeconds (0.3f);

			transform.GetComponent<Image> ().sprite = cupAnimation[1];
			yield return new WaitForSeconds (0.3f);

			if (animationCounter == 6) {
				makeAvailable ();
				break;
			}
		}
	}
}
