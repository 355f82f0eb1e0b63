/*
 * Throws away one held item per visit, any kind, trying the right hand first. The item is moved to
 * the trash spot and parented to the bin, and the first dustbin sprite is shown. After 0.3 s
 * trashItem charges 5 coins, destroys the item and switches to the second sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dustbin : Machine
{
    public Sprite[] dustbinImages;
    /// <summary>
    /// The left-hand item is tracked apart from itemOnMachine, though the else-if empties only one
    /// hand per visit.
    /// </summary>
    public GameObject secondItemOnMachine;
    public GameObject trashedImagePosition;
    public override void onReachedDestination()
    {
        if (Player.instance.objectInRightHand != null)
        {
            //first hand
            GetComponent<Image>().sprite = dustbinImages[0];
            itemOnMachine = Player.instance.objectInRightHand ;
            Player.instance.isRightHandFree = true;
            Player.instance.objectInRightHand = null;
            Player.instance.changeIdleAnimationOfPlayer();
            itemOnMachine.transform.position = trashedImagePosition.transform.position;
            itemOnMachine.transform.SetParent(transform);
            StartCoroutine(trashItem(itemOnMachine));
        }
        else if (Player.instance.objectInLeftHand != null)
        {
            //second hand
            GetComponent<Image>().sprite = dustbinImages[0];
            secondItemOnMachine =  Player.instance.objectInLeftHand;
            Player.instance.isLeftHandFree = true;
            Player.instance.objectInLeftHand = null;
            Player.instance.changeIdleAnimationOfPlayer();
            secondItemOnMachine.transform.position = trashedImagePosition.transform.position;
            secondItemOnMachine.transform.SetParent(transform);
            StartCoroutine(trashItem(secondItemOnMachine));

        }
    }
    IEnumerator trashItem(GameObject itemToDeleted)
    {
        SoundManager.instance.dustBinSound(1.0f);
        yield return new WaitForSeconds(0.3f);
        // The 5-coin penalty is charged when the item is destroyed, not when it is thrown.
        UiManager.instance.coins.subtractCoins(5);
        Destroy(itemToDeleted);
        GetComponent<Image>().sprite = dustbinImages[1];
    }
}
