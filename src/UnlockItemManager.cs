/*
 * Runs the coin purchase flow for locked kitchen items. An UnlockItems component records the
 * chosen item name and opens the confirmation dialogue. OK then spends coins and unlocks the
 * matching entry, or opens the sliding shop when the balance was short. Purchased and level-based
 * unlocks both go through commonThingsToUnlockItems, which plays particles while UnlockItems saves
 * and applies the unlock. The coinsFinished flag set when the dialogue opens decides what OK does,
 * so showDialogueOfUnlockItem must run before clickOnOkButton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using FyberPlugin;
using System.Collections.Generic;
public class UnlockItemManager : MonoBehaviour {
	public GameObject[] unlockItems;
	public GameObject dialogueOfUnlockItems;
	public GameObject[] positionsOfDialogue;
	public static UnlockItemManager instance;
	public string selectedItemName;
	public ParticleSystem particles;
	public Text priceText;
	public Text inforText;
	public bool coinsFinished;
	public GameObject shopDialogue;
	public GameObject[] positionObjects;
	public Animator[] wheelAnimation;
	void Awake()
	{
		// Only the first instance becomes the shared singleton; later copies leave it unchanged.
		if (instance == null) {
			instance = this;
		}
	}

	public void showDialogueOfUnlockItem(int price)
	{
		SoundManager.instance.popUpDialogueSound (1.0f);
		int totalCoinsGet = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		priceText.text = "" + totalCoinsGet;
		// With a balance of 500, a price of 200 sets coinsFinished false, while a price of 600
		// sets it true and offers coins instead.
		if (price <= totalCoinsGet) {
			inforText.text = "You can unlock This item by <color=red> " + price + " coins,</color> Do you want to unlock this?";
			coinsFinished = false;
		} else {
			coinsFinished = true;
			inforText.text = "You don't have enough coins to unlock this, Do you want to get coins?";
		}
		dialogueOfUnlockItems.transform.parent.gameObject.SetActive (true);
		LeanTween.moveY (dialogueOfUnlockItems, positionsOfDialogue [0].transform.position.y, 0.3f);
	}

	public void clickOnOkButton()
	{
		if (!coinsFinished) {
				for (int i = 0; i < unlockItems.Length; i++) {
					// Matches by the item's GameObject name, so only the first entry whose
					// itemToUnlock is named selectedItemName is charged and unlocked. The balance
					// is read again here rather than reused from when the dialogue opened.
					if (unlockItems [i].GetComponent<UnlockItems> ().itemToUnlock.name == selectedItemName) {
						int totalCoinsGet = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
						totalCoinsGet -= unlockItems [i].GetComponent<UnlockItems> ().priceOfItem;
						PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoinsGet);
						SoundManager.instance.coinsSubtractSound (1);
						priceText.text = "" + totalCoinsGet;
					    commonThingsToUnlockItems(unlockItems [i]);
						break;
					}
				}
		} else {
			shopDialogue.transform.parent.gameObject.SetActive(true);
			// The wheel animators stay off while the shop is open and are turned back on by
			// clickOnShopCrossButton.
			LeanTween.move(shopDialogue, positionObjects[0].transform.position , 2).setOnComplete(()=>{
				wheelAnimation[0].enabled = false;
				wheelAnimation[1].enabled = false;
			});
		}
		// Runs on both branches, so the unlock dialogue always slides away after OK.
		clickOnNotNowButton ();
	
	}

	public void clickOnNotNowButton()
	{
		SoundManager.instance.popDownDialogueSound (1.0f);
		LeanTween.moveY (dialogueOfUnlockItems, positionsOfDialogue [1].transform.position.y, 0.3f).setOnComplete (() => {
			dialogueOfUnlockItems.transform.parent.gameObject.SetActive (false);
		});
	}

	public void unlockItemsWhichAreUnlocked()
	{
		for (int i = 0; i < unlockItems.Length; i++) {
			unlockItems [i].GetComponent<UnlockItems> ().unlockItemAfterUnlocked ();
		}
	}

	public void unlockActivesWhichAreBasedOnLevels(GameObject itemsToUnlock)
	{
		// Skips items whose saved flag is already 1, and charges no coins for level-based unlocks.
		if (PlayerPrefs.GetInt (itemsToUnlock.GetComponent<UnlockItems> ().itemToUnlock.name + "isUnlocked", 0) == 0) {
			commonThingsToUnlockItems (itemsToUnlock);
		}
	}

	public void commonThingsToUnlockItems(GameObject itemToUnlock)
	{
		particles.transform.position = itemToUnlock.GetComponent<UnlockItems> ().itemToUnlock.transform.position;
		particles.gameObject.SetActive (true);
		itemToUnlock.GetComponent<UnlockItems> ().doItemsUnlock ();
		StartCoroutine (doOffParticles ());
	}

	public void unlockAllItems()
	{
		for (int i = 0; i < unlockItems.Length; i++) {
			Debug.Log("Everything all in managers");
			PlayerPrefs.SetInt (unlockItems [i].GetComponent<UnlockItems> ().itemToUnlock.name + "isUnlocked", 1);
			unlockItems[i].GetComponent<UnlockItems> ().unlockItemAfterUnlocked ();
		}
	}

	public void clickOnShopCrossButton()
	{
		SoundManager.instance.buttonSound (1f);
		wheelAnimation[0].enabled = true;
		wheelAnimation[1].enabled = true;
		// After sliding out over one second, the shop is hidden and then snapped to
		// positionObjects[2], so the next opening starts from there.
		LeanTween.move(shopDialogue, positionObjects[1].transform.position, 1).setOnComplete(()=>{

			shopDialogue.transform.parent.gameObject.SetActive(false);
			LeanTween.move(shopDialogue, positionObjects[2].transform.position, 0.1f);
		});
	}
	IEnumerator doOffParticles()
	{

		yield return new WaitForSeconds (4);
		particles.gameObject.SetActive (false);
	}
}
