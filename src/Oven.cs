/*
 * Runs an oven station. An empty oven takes one eligible item (roasted Chicken, mixed
 * MilkAndFlour, rolled Dough), trying the right hand before the left, tags it with a digit that
 * indexes bakedImages, and starts ovenFood. ovenFood fades the raw item out while
 * objectUseForOpacity fades the baked look in and fills the clock. At the end, ovenTimesUp marks
 * the item cooked and starts burnFood, which refills the clock and swaps in burntImage when time
 * runs out. When the oven holds a cooked or burnt item, the same entry point gives it to a free
 * hand and stops a started burn countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Oven : Machine {

    public GameObject ovenLid;
    /// <summary>
    /// Set when burnFood starts and cleared by commonThing; it guards the StopCoroutine call on
    /// pickup.
    /// </summary>
    public bool isBurningTimeStart;
    /// <summary>
    /// Handle of the burnFood coroutine, kept so commonThing can stop it when the item is taken
    /// before it burns.
    /// </summary>
    public Coroutine burnFoodCoroutine;
    /// <summary>
    /// Indexed by the item's tag: 0 Chicken, 1 MilkAndFlour without isKitchupPlaced, 2 MilkAndFlour
    /// with it, 3 Dough, so it needs at least four sprites in that order.
    /// </summary>
    public Sprite[] bakedImages;
    public Sprite burntImage;
    /// <summary>
    /// Index 0 is set when an item goes in and when cooking ends; index 1 is set one second into
    /// cooking and on pickup.
    /// </summary>
    public Sprite[] ovenDoorToggle;
    /// <summary>
    /// Overlay showing the baked sprite; it fades in while the item itself fades out.
    /// </summary>
    public GameObject objectUseForOpacity;

    public override void onReachedDestination()
    {
        // An empty oven tries to accept an item; an occupied one only tries to hand its item back.
        if(itemOnMachine == null)
        {
            // A matching right-hand item ends this chain even when isFree is false, so the left
            // hand is then not tried.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Chicken>() != null 
                && Player.instance.objectInRightHand.GetComponent<Chicken>().isRoastedChicken && !Player.instance.objectInRightHand.GetComponent<Chicken>().isChickenInOven)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "0";
                    Player.instance.objectInRightHand.GetComponent<Chicken>().isChickenInOven = true;
                    Player.instance.objectInRightHand.GetComponent<Chicken>().nameOfItem = "GC";
                    rightItemOfPlayerAssignToOven();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<MilkAndFlour>() != null
                && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isInOven && Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isMixtured)
            {
                if(isFree)
                {
                    // The isKitchupPlaced state picks tag 1 or 2, which later selects a different
                    // bakedImages sprite.
                    if (!Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isKitchupPlaced)
                    {
                        Player.instance.objectInRightHand.tag = "1";
                        Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().nameOfItem = "CCB";
                    }
                    else
                    {
                        Player.instance.objectInRightHand.tag = "2";
                        Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().nameOfItem = "CCN";
                    }
                    Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isInOven = true;
                    rightItemOfPlayerAssignToOven();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Dough>() != null &&
                Player.instance.objectInRightHand.GetComponent<Dough>().isRoulled && !Player.instance.objectInRightHand.GetComponent<Dough>().isInOven)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "3";
                    Player.instance.objectInRightHand.GetComponent<Dough>().isInOven = true;
                    Player.instance.objectInRightHand.GetComponent<Dough>().nameOfItem = "P";
                    rightItemOfPlayerAssignToOven();
                }
                
            }




            //placing left item

            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Chicken>() != null && 
                Player.instance.objectInLeftHand.GetComponent<Chicken>().isRoastedChicken && !Player.instance.objectInLeftHand.GetComponent<Chicken>().isChickenInOven)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "0";
                    Player.instance.objectInLeftHand.GetComponent<Chicken>().isChickenInOven = true;
                    Player.instance.objectInLeftHand.GetComponent<Chicken>().nameOfItem = "GC";
                    leftItemOfPlayerAssignToOven();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>() != null
                && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isInOven && Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isMixtured)
            {
                if (isFree)
                {
                    if (!Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isKitchupPlaced)
                    {
                        Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().nameOfItem = "CCB";
                        Player.instance.objectInLeftHand.tag = "1";
                    }
                    else
                    {
                        Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().nameOfItem = "CCN";
                        Player.instance.objectInLeftHand.tag = "2";
                    }
                    Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isInOven = true;
                    leftItemOfPlayerAssignToOven();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Dough>() != null &&
                Player.instance.objectInLeftHand.GetComponent<Dough>().isRoulled && !Player.instance.objectInLeftHand.GetComponent<Dough>().isInOven && isFree)
            {
                Player.instance.objectInLeftHand.tag = "3";
                Player.instance.objectInLeftHand.GetComponent<Dough>().isInOven = true;
                Player.instance.objectInLeftHand.GetComponent<Dough>().nameOfItem = "P";
                leftItemOfPlayerAssignToOven();
            }
        }
        else
        {
            assignObjToPlayer();
        }
    }

    /// <summary>
    /// isFree is cleared first so the oven refuses further items. itemOnMachine must be set before
    /// the hand is nulled and before its tag is parsed for the overlay sprite.
    /// </summary>
    public void rightItemOfPlayerAssignToOven()
    {
        isFree = false;
        ovenLid.GetComponent<Image>().sprite = ovenDoorToggle[0];
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        Player.instance.objectInRightHand = null;
        itemOnMachine.transform.position = transform.position;
        objectUseForOpacity.GetComponent<Image>().sprite = bakedImages[int.Parse(itemOnMachine.tag)];
        objectUseForOpacity.GetComponent<Image>().SetNativeSize();
        startAnimationOfOven();
    }

    public void leftItemOfPlayerAssignToOven()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInLeftHand;
        ovenLid.GetComponent<Image>().sprite = ovenDoorToggle[0];
        Player.instance.isLeftHandFree = true;
        Player.instance.objectInLeftHand = null;
        itemOnMachine.transform.position = transform.position;
        objectUseForOpacity.GetComponent<Image>().sprite = bakedImages[int.Parse(itemOnMachine.tag)];
        objectUseForOpacity.GetComponent<Image>().SetNativeSize();
        startAnimationOfOven();
    }

    /// <summary>
    /// Only a cooked or burnt item is handed back, and both states are set after ovenFood has
    /// finished, which is why commonThing stops only the burn coroutine. The item must carry a
    /// ShelfItem.
    /// </summary>
    public void assignObjToPlayer()
    {
        if(itemOnMachine.GetComponent<ShelfItem>().isCooked || itemOnMachine.GetComponent<ShelfItem>().isBurnt)
        {
            // A result of 1 fills the left hand and 2 the right; any other value leaves the item
            // in the oven.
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

    /// <summary>
    /// Shared pickup tail: reparents the item under the player, frees the slot and hides the clock.
    /// A started burn countdown is stopped here; otherwise it would keep running and later act on
    /// the cleared itemOnMachine.
    /// </summary>
    public void commonThing()
    {
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        
        ovenLid.GetComponent<Image>().sprite = ovenDoorToggle[1];

        isFree = true;
        itemOnMachine = null;
        clock.SetActive(false);

        if (isBurningTimeStart)
        {
            isBurningTimeStart = false;
            StopCoroutine(burnFoodCoroutine);
        }
    }

    /// <summary>
    /// Sibling index 1 fixes the item's draw order among the oven's UI children. The clock's fill
    /// image is reset to the cooking sprite at zero fill before cooking runs for
    /// GameConstants.grillCookingTime seconds.
    /// </summary>
    public void startAnimationOfOven()
    {
        itemOnMachine.transform.SetParent(this.transform);
        itemOnMachine.transform.SetSiblingIndex(1);
        Player.instance.changeIdleAnimationOfPlayer();
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = clockCirculerImages[0];
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0.0f;
        StartCoroutine(ovenFood(GameConstants.grillCookingTime));
    }

    /// <summary>
    /// Hands the look over from the overlay to the item: the overlay alpha goes to 0, and the item
    /// turns opaque with the baked sprite. isCooked makes the item pickable.
    /// </summary>
    public void ovenTimesUp()
    {
        ovenLid.GetComponent<Image>().sprite = ovenDoorToggle[0];
        objectUseForOpacity.GetComponent<Image>().color= new Color(1, 1, 1, 0);
        itemOnMachine.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        itemOnMachine.GetComponent<Image>().sprite = bakedImages[int.Parse(itemOnMachine.tag)];
        itemOnMachine.SetActive(true);
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isCooked = true;
        burnFoodCoroutine = StartCoroutine(burnFood(GameConstants.grillBurntTime));
        SoundManager.instance.cookSound(1);
    }

    /// <summary>
    /// isCooked is reset while isBurnt is set; assignObjToPlayer accepts either state, so a burnt
    /// item can still be taken.
    /// </summary>
    public void burntFood()
    {
        itemOnMachine.GetComponent<Image>().sprite = burntImage;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
        itemOnMachine.GetComponent<ShelfItem>().isBurnt = true;
        SoundManager.instance.burntSound(1);
    }

    /// <summary>
    /// The first second only shows and animates the clock. After that, each 0.1 s tick lowers
    /// timing by 0.1 and sets ratio = timing/timer, used for the item's alpha, while 1 - ratio
    /// drives the overlay alpha and the clock fill. With a time of 5, the first tick gives ratio
    /// 0.98 and overlay 0.02, and about 50 ticks later timing reaches 0 and ovenTimesUp runs.
    /// </summary>
    IEnumerator ovenFood(float timing)
    {
        clock.SetActive(true);
        clockAnimation.Play();
        float timer = timing;
        yield return new WaitForSeconds(1);
        ovenLid.GetComponent<Image>().sprite = ovenDoorToggle[1];
        while (true)
        {
            SoundManager.instance.ovenSound(0.5f);
            timing -= 0.1f;
            float ratioOfOpacity = timing / timer;
            float ratioOpacityOfTransparentObject = 1 - ratioOfOpacity;
            objectUseForOpacity.GetComponent<Image>().color = new Color(1, 1, 1, ratioOpacityOfTransparentObject);
            itemOnMachine.GetComponent<Image>().color = new Color(1, 1, 1, ratioOfOpacity);
            clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = ratioOpacityOfTransparentObject;
            if (timing <= 0)
            {
                ovenTimesUp();
                // ovenTimesUp has already run the burn countdown's first tick, which set a small
                // fill; this reset to 0 holds until that countdown's next tick 0.1 s later.
                clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0.0f;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Starts with no initial wait and swaps the clock to its burn sprite. The fill then rises from
    /// 0 to 1 in 0.1 s steps, for example 30 ticks for a burn time of 3, after which the clock is
    /// hidden and burntFood runs. isBurningTimeStart stays true after that.
    /// </summary>
    IEnumerator burnFood(float timing)
    {
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = clockCirculerImages[1];
        isBurningTimeStart = true;
        float timer = timing;
        while (true)
        {
            timing -= 0.1f;
            float remainingRatio = timing / timer;
            float clockFillAmount = 1 - remainingRatio;
            clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = clockFillAmount;
            if (timing <= 0)
            {
                clock.SetActive(false);
                burntFood();
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
