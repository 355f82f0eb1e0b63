/*
 * Represents one locked item: unlockItem passes its name and price to UnlockItemManager,
 * doItemsUnlock saves and plays the unlock, and unlockItemAfterUnlocked reapplies a saved unlock
 * on load.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnlockItems : MonoBehaviour {
	public GameObject itemToUnlock ;
	public GameObject buttonOfItems ;
	public int priceOfItem;

	public void unlockItem()
	{
		Debug.Log ("Yes");
		UnlockItemManager.instance.selectedItemName = itemToUnlock.name;
		UnlockItemManager.instance.showDialogueOfUnlockItem (priceOfItem);
	}
	public void doItemsUnlock()
	{
		// The key is the item's GameObject name plus "isUnlocked", so items sharing a name share
		// one flag.
		PlayerPrefs.SetInt (itemToUnlock.name + "isUnlocked", 1);
		SoundManager.instance.itemUnlockSound (1);
		itemToUnlock.SetActive (true);
		if (itemToUnlock.GetComponent<ShelfItem> () != null) {
			if (itemToUnlock.GetComponent<ShelfItem> ().nameOfItem == "C") {
				SoundManager.instance.coffeePouringSound (1.0f);
				itemToUnlock.GetComponent<Coffee> ().callFromGameManager ();
			}
		}
	
		commonThings ();
		// Pops the item to 1.1 scale over 0.3 seconds, then back to 1 over another 0.3.
		LeanTween.scale (itemToUnlock, new Vector3 (1.1f, 1.1f, 1.1f), 0.3f).setOnComplete (() => {
			LeanTween.scale (itemToUnlock, new Vector3 (1, 1, 1), 0.3f);
		});
	}

	public void unlockItemAfterUnlocked()
	{
		if (PlayerPrefs.GetInt (itemToUnlock.name + "isUnlocked", 0) == 1) {
			commonThings ();
		}
	}

	public void commonThings()
	{
		// A Machine takes precedence; only an item without one is treated as a ShelfItem and
		// tinted opaque white.
		if (itemToUnlock.GetComponent<Machine> () != null) {
			itemToUnlock.GetComponent<Machine> ().isLocked = false;
		} else if (itemToUnlock.GetComponent<ShelfItem> () != null) {
			itemToUnlock.GetComponent<ShelfItem> ().isLocked = false;
			itemToUnlock.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
		if (buttonOfItems != null) {
			buttonOfItems.GetComponent<Button> ().enabled = true;
			buttonOfItems.GetComponent<Image> ().raycastTarget = true;
		}
		itemToUnlock.SetActive (true);

		// Hides the object carrying this component once its item is live.
		gameObject.SetActive(false);



	}

}
