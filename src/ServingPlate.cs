/*
 * A holding spot for one cooked item. When empty and free it takes a cooked item from the right
 * hand, or else the left. When occupied, a visit gives the item back to a free hand. Unlike the
 * rolling pan, pickup needs no readiness check.
 */
using UnityEngine;

public class ServingPlate : Machine{

    public override void onReachedDestination()
    {
        if(itemOnMachine == null)
        {
            if(isFree)
            {
                // Only cooked items are accepted; the left hand is tried only if the right does
                // not hold one.
                if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<ShelfItem>().isCooked == true)
                {
                    isFree = false;
                    itemOnMachine = Player.instance.objectInRightHand;
                    Player.instance.isRightHandFree = true;
                    Player.instance.objectInRightHand = null;
                    itemOnMachine.transform.position = transform.position;
                    Player.instance.changeIdleAnimationOfPlayer();
                    itemOnMachine.transform.SetParent(transform);
                    SoundManager.instance.itemPlacementSound(1.0f);
                }
                else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<ShelfItem>().isCooked == true)
                {
                    isFree = false;
                    itemOnMachine = Player.instance.objectInLeftHand;
                    Player.instance.isLeftHandFree = true;
                    Player.instance.objectInLeftHand = null;
                    itemOnMachine.transform.position = transform.position;
                    Player.instance.changeIdleAnimationOfPlayer();
                    itemOnMachine.transform.SetParent(transform);
                    SoundManager.instance.itemPlacementSound(1.0f);
                }
            }
        }
        else
        {
            assignObjToPlayer();
        }
    }

    public void assignObjToPlayer()
    {
            // 1 fills the left hand, 2 the right; any other value keeps the item on the plate.
            int handValue = Player.instance.playerHandFree();


            if (handValue == 1)
            {
                Player.instance.objectInLeftHand = itemOnMachine;
                Player.instance.isLeftHandFree = false;
                commonThing();
            }
            else if (handValue == 2)
            {
                Player.instance.objectInRightHand = itemOnMachine;
                Player.instance.isRightHandFree = false;
                commonThing();
            }
    }
    public void commonThing()
    {
        SoundManager.instance.itemPickSound(1.0f);
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        // Clearing both together lets the next visit place a new item.
        isFree = true;
        itemOnMachine = null;
    }
}
