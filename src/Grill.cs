/*
 * Runs a grill station that takes cut chicken or cut bread from the player's hands and cross-fades
 * it into its grilled form over GameConstants.grillCookingTime. The item's own image fades out
 * while the GrilledObjectUseForOpacity overlay, showing the grilled sprite, fades in. When the
 * fade ends, the item takes the overlay's sprite and a burn countdown always starts, which ends
 * with the burnt sprite unless the item is picked up first. onReachedDestination loads the grill
 * or returns its item. The item's tag (0 chicken, 1 plain bread, 2 bread flagged isNuttelaBread)
 * indexes newFormOfGrilledObjects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Grill : Machine
{
    public Sprite[] newFormOfGrilledObjects;
    public Sprite burntImage;
    /// <summary>
    /// Overlay Image that carries the grilled sprite during the cross-fade. Its alpha rises as the
    /// item's falls, and it is made fully transparent once the item itself shows the result.
    /// </summary>
    public GameObject GrilledObjectUseForOpacity;
    public bool isBurningTimeStart;
    /// <summary>
    /// Handle of the burn countdown started by GrillingComplete, stopped by commonThing when the
    /// item is picked up.
    /// </summary>
    public Coroutine burnFoodCoroutine;
    public ParticleSystem smoke;
    /// <summary>
    /// Stored copy of the smoke's EmissionModule struct, which still forwards to the particle
    /// system, so enabling it here starts the smoke.
    /// </summary>
    public ParticleSystem.EmissionModule pe;

    // Use this for initialization
    void Start()
    {
        pe = smoke.emission;
        pe.enabled = false;
    }
    public override void onReachedDestination()
    {
        if (itemOnMachine == null)
        {
            // Right-hand checks come first in one else-if chain, so a qualifying right-hand item
            // blocks the left-hand checks even when isFree is false. The isBBQChicken and
            // isGrilledBread flags keep an item from being grilled twice.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Chicken>() != null && Player.instance.objectInRightHand.GetComponent<Chicken>().isChickenCutted && !Player.instance.objectInRightHand.GetComponent<Chicken>().isBBQChicken)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "0";
                    Player.instance.objectInRightHand.GetComponent<Chicken>().isBBQChicken = true;
                    Player.instance.objectInRightHand.GetComponent<Chicken>().nameOfItem = "BBQ";
                    rightItemOfPlayerAssignToGrill();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bread>() != null && Player.instance.objectInRightHand.GetComponent<Bread>().isBreadCutted && !Player.instance.objectInRightHand.GetComponent<Bread>().isGrilledBread)
            {
                if (isFree)
                {
                    // Bread splits on isNuttelaBread: tag 1 with name SR when the flag is false,
                    // and tag 2 with name SWN when it is true, which selects a different grilled
                    // sprite.
                    if (!Player.instance.objectInRightHand.GetComponent<Bread>().isNuttelaBread)
                    {
                        Player.instance.objectInRightHand.tag = "1";
                        Player.instance.objectInRightHand.GetComponent<Bread>().nameOfItem = "SR";
                    }
                    else
                    {
                        Player.instance.objectInRightHand.tag = "2";
                        Player.instance.objectInRightHand.GetComponent<Bread>().nameOfItem = "SWN";
                    }
                    Player.instance.objectInRightHand.GetComponent<Bread>().isGrilledBread = true;
                    rightItemOfPlayerAssignToGrill();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Chicken>() != null && Player.instance.objectInLeftHand.GetComponent<Chicken>().isChickenCutted && !Player.instance.objectInLeftHand.GetComponent<Chicken>().isBBQChicken)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "0";
                    Player.instance.objectInLeftHand.GetComponent<Chicken>().isBBQChicken = true;
                    Player.instance.objectInLeftHand.GetComponent<Chicken>().nameOfItem = "BBQ";
                    leftItemOfPlayerAssignToGrill();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bread>() != null && Player.instance.objectInLeftHand.GetComponent<Bread>().isBreadCutted && !Player.instance.objectInLeftHand.GetComponent<Bread>().isGrilledBread && isFree)
            {
                if (!Player.instance.objectInLeftHand.GetComponent<Bread>().isNuttelaBread) {
                    Player.instance.objectInLeftHand.GetComponent<Bread>().nameOfItem = "SR";
                    Player.instance.objectInLeftHand.tag = "1";
                } else {
                    Player.instance.objectInLeftHand.GetComponent<Bread>().nameOfItem = "SWN";
                    Player.instance.objectInLeftHand.tag = "2";
                }
                Player.instance.objectInLeftHand.GetComponent<Bread>().isGrilledBread = true;
                leftItemOfPlayerAssignToGrill();
            }
        }
        else
        {
            assignObjToPlayer();
        }
    }
    /// <summary>
    /// Hands the right-hand item to the grill. Unlike the frying pan, the item stays visible so
    /// that it can fade. The overlay sprite has to be chosen from the tag before
    /// startAnimationOfGrill, which sizes the overlay to that sprite.
    /// </summary>
    public void rightItemOfPlayerAssignToGrill()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        GrilledObjectUseForOpacity.GetComponent<Image>().sprite = newFormOfGrilledObjects[int.Parse(itemOnMachine.tag)];
        Player.instance.objectInRightHand = null;
        itemOnMachine.transform.position = this.transform.position;
        startAnimationOfGrill();
    }
    /// <summary>
    /// Same hand-off as the right-hand version, using the left hand's fields.
    /// </summary>
    public void leftItemOfPlayerAssignToGrill()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInLeftHand;
        Player.instance.isLeftHandFree = true;
        GrilledObjectUseForOpacity.GetComponent<Image>().sprite = newFormOfGrilledObjects[int.Parse(itemOnMachine.tag)];
        Player.instance.objectInLeftHand = null;
        itemOnMachine.transform.position = this.transform.position;
        startAnimationOfGrill();
    }
    /// <summary>
    /// Returns the item only when it is cooked or burnt; 1 from playerHandFree fills the left hand,
    /// 2 the right, and any other value keeps it on the grill.
    /// </summary>
    public void assignObjToPlayer()
    {
        if (itemOnMachine.GetComponent<ShelfItem>().isCooked || itemOnMachine.GetComponent<ShelfItem>().isBurnt)
        {
            switch (Player.instance.playerHandFree())
            {
                case 1:
                    Player.instance.objectInLeftHand = itemOnMachine;
                    Player.instance.isLeftHandFree = false;
                    commonThing();
                    break;
                case 2:
                    Player.instance.objectInRightHand = itemOnMachine;
                    Player.instance.isRightHandFree = false;
                    commonThing();
                    break;
            }
        }
    }
    /// <summary>
    /// Pick-up clean-up: reparents the item to the player, frees the grill, hides the clock and
    /// smoke, and stops any running burn countdown so the cooked item cannot burn after it is
    /// taken.
    /// </summary>
    public void commonThing()
    {
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        isFree = true;
        itemOnMachine = null;
        clock.SetActive(false);
        pe.enabled = false;
        if (isBurningTimeStart)
        {
            isBurningTimeStart = false;
            StopCoroutine(burnFoodCoroutine);
        }
    }
    //--------------------Animation Of Grill------------------------------
    public void startAnimationOfGrill()
    {
        // The item is reparented under the grill, and the ring is reset to the cooking sprite at
        // empty before grillFood starts the fade.
        SoundManager.instance.grillSound(1f);
        itemOnMachine.transform.SetParent(this.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        GrilledObjectUseForOpacity.GetComponent<Image>().SetNativeSize();
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = clockCirculerImages[0];
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0;
        StartCoroutine(grillFood(GameConstants.grillCookingTime));
    }
    /// <summary>
    /// Ends the cross-fade on the item itself: the overlay is hidden, and the item becomes fully
    /// opaque with the grilled sprite copied from the overlay and is marked cooked. The burn
    /// countdown starts here every time.
    /// </summary>
    public void GrillingComplete()
    {
        GrilledObjectUseForOpacity.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        itemOnMachine.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        itemOnMachine.GetComponent<Image>().sprite = GrilledObjectUseForOpacity.GetComponent<Image>().sprite;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isCooked = true;
        burnFoodCoroutine = StartCoroutine(burnFood(GameConstants.grillBurntTime));
        SoundManager.instance.cookSound(1f);
    }
    /// <summary>
    /// Shows the burnt sprite on a fully opaque item with the overlay hidden, and swaps isCooked
    /// for isBurnt so assignObjToPlayer still lets the item be picked up.
    /// </summary>
    public void burntFood()
    {
        GrilledObjectUseForOpacity.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        itemOnMachine.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        itemOnMachine.GetComponent<Image>().sprite = burntImage;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isBurnt = true;
        itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
        SoundManager.instance.burntSound(1f);
    }
    /// <summary>
    /// Each 0.1-second tick sets the item's alpha to remaining/total, and the overlay alpha and
    /// ring fill to 1 minus that, so the two images always add up to full opacity. With 4 seconds,
    /// the first tick gives the item 3.9/4 = 0.975 alpha and the overlay and ring 0.025.
    /// </summary>
    IEnumerator grillFood(float timing)
    {
        clock.SetActive(true);
        clockAnimation.Play();
        float timer = timing;
        pe.enabled = true;
        while (true)
        {
            timing -= 0.1f;
            float ratioOfOpacity = timing / timer;
            float ratioOpacityOfTransparentObject = 1f - ratioOfOpacity;
            GrilledObjectUseForOpacity.GetComponent<Image>().color = new Color(1f, 1f, 1f, ratioOpacityOfTransparentObject);
            itemOnMachine.GetComponent<Image>().color = new Color(1f, 1f, 1f, ratioOfOpacity);
            clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = ratioOpacityOfTransparentObject;
            if (timing <= 0)
            {
                // GrillingComplete runs first, and its StartCoroutine executes burnFood's first
                // tick at once, writing a small fill. The next line then empties the ring, so the
                // burn ring starts empty and resumes on its next tick.
                GrillingComplete();
                clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    //---------------------Burnt Food----------------------------
    IEnumerator burnFood(float timing)
    {
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = clockCirculerImages[1];
        isBurningTimeStart = true;
        float timer = timing;
        while (true)
        {
            timing -= 0.1f;
            float remainingRatio = timing / timer;
            float clockFillAmount = 1f - remainingRatio;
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
