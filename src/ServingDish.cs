/*
 * Holds the dish names that one seated customer still expects, identified by servingDishNumber. A
 * visit checks the player's right hand and then the left, each independently. A cooked item
 * matching an entry is served: the entry is marked used, CustomersManager is told, and the item is
 * parented to the dish and destroyed a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ServingDish : Machine
{
    /// <summary>
    /// Entries that have been served become "Garbadge", so a second identical item cannot match the
    /// same entry.
    /// </summary>
    public List<string> itemsName = new List<string>();
    public int servingDishNumber;
    public GameObject item;

    public void assignItemsName(List<string> itemNames)
    {
        // Stores the caller's list itself, not a copy, so marking entries and Clear here act on
        // that same list.
        itemsName = itemNames;
    }
    public void clearItemsNameList()
    {
        itemsName.Clear();
    }
    public override void onReachedDestination()
    {
       
        // The two hand checks are separate ifs, so one visit can serve two items; only items
        // flagged cooked are considered.
        if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<ShelfItem>().isCooked == true)
        {
            //first object
            for (int i = 0; i < itemsName.Count; i++)
            {
                if(itemsName[i].Equals(Player.instance.objectInRightHand.GetComponent<ShelfItem>().nameOfItem))
                {
                    // The first matching entry is marked before reporting, so two identical dishes
                    // need two entries.
                    itemsName[i] = "Garbadge";
                    CustomersManager.instance.itemRecievedOnCustomer(servingDishNumber, Player.instance.objectInRightHand.GetComponent<ShelfItem>().nameOfItem);
                    // The right-hand item goes in itemOnMachine and the left in item, so each
                    // delete coroutine gets its own object.
                    itemOnMachine = Player.instance.objectInRightHand;
                    Player.instance.isRightHandFree = true;
                    Player.instance.objectInRightHand = null;
                    // Shown at the dish's first child until deleteObject destroys it.
                    itemOnMachine.transform.position = transform.GetChild(0).position;
                    Player.instance.changeIdleAnimationOfPlayer();
                    itemOnMachine.transform.SetParent(transform);
                    StartCoroutine(deleteObject(itemOnMachine));
                    SoundManager.instance.itemPlacementSound(1.0f);
                    SoundManager.instance.taskFinishSound(1.0f);
                    break;
                }
            }
        }

        if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<ShelfItem>().isCooked == true)
        {
            //second object
            for (int i = 0; i < itemsName.Count; i++)
            {
                if (itemsName[i].Equals(Player.instance.objectInLeftHand.GetComponent<ShelfItem>().nameOfItem))
                {
                    itemsName[i] = "Garbadge";
                    CustomersManager.instance.itemRecievedOnCustomer(servingDishNumber, Player.instance.objectInLeftHand.GetComponent<ShelfItem>().nameOfItem);
                    item = Player.instance.objectInLeftHand;
                    Player.instance.isLeftHandFree = true;
                    Player.instance.objectInLeftHand = null;
                    item.transform.position = transform.GetChild(0).position;
                    Player.instance.changeIdleAnimationOfPlayer();
                    item.transform.SetParent(transform);
                    StartCoroutine(deleteObject(item));
                    SoundManager.instance.itemPlacementSound(1.0f);
                    SoundManager.instance.taskFinishSound(1.0f);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Empties the same list as clearItemsNameList.
    /// </summary>
    public void clearData()
    {
        itemsName.Clear();
    }

    IEnumerator deleteObject(GameObject item)
    {
        // PlayerPrefs flags persist, so each step fires once: the first serve on level 1 shows
        // tutorial 5, and the first on level 2 turns tutorials off.
        if (PlayerPrefs.GetInt("isItemServeToturialRun", 0) == 0 && GameManager.instance.levelNumber == 1)
        {
            PlayerPrefs.SetInt("isItemServeToturialRun", 1);
            GameManager.instance.onTutorialBgs(5);
        }
        else if (PlayerPrefs.GetInt("isItemServeToturialRun2", 0) == 0 && GameManager.instance.levelNumber == 2)
        {
            PlayerPrefs.SetInt("isItemServeToturialRun2", 1);
            GameManager.instance.doOffTutotials();
        }
        yield return new WaitForSeconds(1.0f);
        Destroy(item);
    }
}
