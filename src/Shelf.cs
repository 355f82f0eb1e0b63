/*
 * Handles the cook arriving at a shelf. If a hand is free and the shelf's item isn't locked, it
 * runs the item's opening hook and waits waitForNecessaryThingsDone seconds. It then clones the
 * item into the free hand as a child of the cook and may show a one-time hint on levels 1 and 2.
 * Finally it waits again and runs the item's closing hook.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Shelf : Machine, IPointerClickHandler
{
    
    public Sprite tickMark;
    public Sprite originalImage;
    public GameObject itemClone;
    public GameObject parent;
    public GameObject baseObject;
    public float waitForNecessaryThingsDone;


    void Start()
    {
    }
    public override void onReachedDestination()
    {
        StartCoroutine(makeCloneIfPlayerHandsFree(waitForNecessaryThingsDone));
     
    }
    IEnumerator makeCloneIfPlayerHandsFree(float wait)
    {
        // Nothing happens when both hands are full or the item is locked.
        if (Player.instance.isPlayerAvailable()  && !baseObject.GetComponent<ShelfItem>().isLocked)
        {

            Tutorial.instance.doOffTutorial();
            baseObject.GetComponent<ShelfItem>().doNecessaryThingsBeforeMakeClone();
            yield return new WaitForSeconds(wait);
            itemClone = Instantiate(baseObject, baseObject.transform.position, Quaternion.identity);
            // Parented to the cook so the clone travels with it.
            itemClone.transform.SetParent(Player.instance.transform);
            // The left hand is filled first (1), then the right (2); the hand's object and free
            // flag are set here directly, not through Player's fill methods.
            int freeHandNumber = Player.instance.playerHandFree();
            if (freeHandNumber == 1)
            {
                Player.instance.objectInLeftHand = itemClone;
                itemClone.transform.position = Player.instance.leftHAndObjectPosition.transform.position;
                Player.instance.isLeftHandFree = false;
            }
            else if (freeHandNumber == 2)
            {
                Player.instance.objectInRightHand = itemClone;
                itemClone.transform.position = Player.instance.rightHandObjectPosition.transform.position;
                Player.instance.isRightHandFree = false;
            }
            // Each hint has its own PlayerPrefs flag, so it shows only once and only on its own
            // level.
            if (PlayerPrefs.GetInt("isItemPlaceOnCutterToturialRun",0) == 0 && GameManager.instance.levelNumber == 1)
            {
                PlayerPrefs.SetInt("isItemPlaceOnCutterToturialRun",1);
                GameManager.instance.onTutorialBgs(2);
            }
            else if (PlayerPrefs.GetInt("isItemPlaceOnCutterToturialRun2", 0) == 0 && GameManager.instance.levelNumber == 2)
            {
                PlayerPrefs.SetInt("isItemPlaceOnCutterToturialRun2", 1);
                GameManager.instance.onTutorialBgs2(2);
            }



            SoundManager.instance.itemPickSound(1f);
            Player.instance.deleteChildMoreThanLimmit();
            itemClone.GetComponent<Image>().SetNativeSize();
            // Native pixel size and unit local scale replace whatever size the shelf's copy had.
            itemClone.transform.localScale = new Vector3(1, 1, 1);

            Player.instance.changeIdleAnimationOfPlayer();
            // The second wait delays the closing hook until after the pickup.
            yield return new WaitForSeconds(wait);
            baseObject.GetComponent<ShelfItem>().doNecessaryThingsOnMakeClone();

        }
        
    }


    

}
