/*
 * Holds one item on a cup cake spot. placeItemOnPosition parks an item here if the spot is free
 * and releases the mixture machine a MilkAndFlour item came from. onReachedDestination gives the
 * held item to a free hand, then has PlaceHolderManager recheck the cups.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaceHoldersForCupCake : Machine {

    public void placeItemOnPosition(GameObject item)
    {
        // An occupied spot ignores the call and leaves the item untouched.
        if (isFree)
        {
            SoundManager.instance.itemPlacementSound(1);
            item.transform.position = transform.position;
            itemOnMachine = item;
            itemOnMachine.SetActive(true);
            if(itemOnMachine.GetComponent<MilkAndFlour>() != null)
            {
                // The linked cupCakeMixture machine is marked free, its item reference cleared and
                // its powder hidden, so it is empty again.
                itemOnMachine.GetComponent<MilkAndFlour>().cupCakeMixture.isFree = true;
                itemOnMachine.GetComponent<MilkAndFlour>().cupCakeMixture.itemOnMachine = null;
                itemOnMachine.GetComponent<MilkAndFlour>().cupCakeMixture.powder.SetActive(false);
            }
            isFree = false;
        }

    }

    public override void onReachedDestination()
    {
        if (itemOnMachine != null)
        {
            int emptyHand = Player.instance.playerHandFree();
            if (emptyHand == 1)
            {
                Player.instance.objectInLeftHand = itemOnMachine;
                Player.instance.isLeftHandFree = false;

                commonThing();
            }
            else if (emptyHand == 2)
            {
                Player.instance.objectInRightHand = itemOnMachine;
                Player.instance.isRightHandFree = false;

                commonThing();
            }

        }
    }

    public void commonThing()
    {
        SoundManager.instance.itemPickSound(1);
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();

        isFree = true;
        itemOnMachine = null;
        // Runs after isFree and itemOnMachine are reset, so the check runs against the cleared
        // spot.
        PlaceHolderManager.instance.checkIfAnyCupHasMixture();
    }
}
