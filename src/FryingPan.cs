/*
 * Runs a frying station that takes a cut potato, cut bacon or an egg from the player's hands and
 * hides it under the lid while a coroutine fills the clock ring. When cooking ends it shows the
 * cooked sprite and, once a stored first-level flag is set, starts a burn countdown.
 * onReachedDestination either loads the pan or, when something is already on it, hands the result
 * back through assignObjToPlayer and commonThing. The item's tag holds an index of 0, 1 or 2 into
 * cookedImagesOfFryingItems. isFree, itemOnMachine and burnFoodCoroutine are shared by every step,
 * so a pick-up must stop the burn countdown before the pan is reused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FryingPan : Machine
{
    public Sprite[] cookedImagesOfFryingItems;
    public Sprite burntImage;
    public GameObject FryingPanLid;
    public bool isBurningTimeStart;
    public Animation fryingPanAnimation;
    /// <summary>
    /// Handle of the running burn countdown, kept so commonThing can stop it; it is assigned only
    /// when GrillingComplete starts burnFood.
    /// </summary>
    public Coroutine burnFoodCoroutine;
    public ParticleSystem smoke;
    /// <summary>
    /// EmissionModule is a struct that forwards to its particle system, so toggling enabled on this
    /// stored copy turns the smoke itself on and off.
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
        // An empty pan accepts an item, and a loaded pan instead tries to give its item back, so
        // the pan holds at most one item at a time.
        if (itemOnMachine == null)
        {
            // All right-hand checks come before the left-hand ones. Because they form one else-if
            // chain, a qualifying right-hand item stops the left hand from being checked even when
            // isFree is false. Each branch also requires the item not to be flagged as frying
            // already, so the same item cannot go in twice.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Potata>() != null && Player.instance.objectInRightHand.GetComponent<Potata>().isPotatoCutted && !Player.instance.objectInRightHand.GetComponent<Potata>().isFryingPotato)
            {
                if (isFree)
                {
                    // The tag carries the index that GrillingComplete later parses to pick the
                    // cooked sprite: 0 for potato, 1 for bacon, 2 for egg.
                    Player.instance.objectInRightHand.tag = "0";
                    Player.instance.objectInRightHand.GetComponent<Potata>().isFryingPotato = true;
                    Player.instance.objectInRightHand.GetComponent<Potata>().nameOfItem = "FS";
                    rightItemOfPlayerAssignToFryingPan();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bacon>() != null && Player.instance.objectInRightHand.GetComponent<Bacon>().isBaconCutted && !Player.instance.objectInRightHand.GetComponent<Bacon>().isBaconFrying)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "1";
                    // Only bacon gets a lowered pivot, so its position at the lid point is
                    // measured from 30 percent up its height rather than from its centre.
                    Player.instance.objectInRightHand.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.3f);
                    Player.instance.objectInRightHand.GetComponent<Bacon>().isBaconFrying = true;
                    Player.instance.objectInRightHand.GetComponent<Bacon>().nameOfItem = "BS";
                    rightItemOfPlayerAssignToFryingPan();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Eggs>() != null && !Player.instance.objectInRightHand.GetComponent<Eggs>().isEggsFrying)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "2";
                    Player.instance.objectInRightHand.GetComponent<Eggs>().isEggsFrying = true;
                    Player.instance.objectInRightHand.GetComponent<Eggs>().nameOfItem = "EGG";
                    rightItemOfPlayerAssignToFryingPan();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Potata>() != null && Player.instance.objectInLeftHand.GetComponent<Potata>().isPotatoCutted && !Player.instance.objectInLeftHand.GetComponent<Potata>().isFryingPotato)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "0";
                    Player.instance.objectInLeftHand.GetComponent<Potata>().isFryingPotato = true;
                    Player.instance.objectInLeftHand.GetComponent<Potata>().nameOfItem = "FS";
                    leftItemOfPlayerAssignToFryingPan();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bacon>() != null && Player.instance.objectInLeftHand.GetComponent<Bacon>().isBaconCutted && !Player.instance.objectInLeftHand.GetComponent<Bacon>().isBaconFrying)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "1";
                    Player.instance.objectInLeftHand.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.3f);
                    Player.instance.objectInLeftHand.GetComponent<Bacon>().isBaconFrying = true;
                    Player.instance.objectInLeftHand.GetComponent<Bacon>().nameOfItem = "BS";
                    leftItemOfPlayerAssignToFryingPan();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Eggs>() != null && !Player.instance.objectInLeftHand.GetComponent<Eggs>().isEggsFrying && isFree)
            {
                Player.instance.objectInLeftHand.tag = "2";
                Player.instance.objectInLeftHand.GetComponent<Eggs>().isEggsFrying = true;
                Player.instance.objectInLeftHand.GetComponent<Eggs>().nameOfItem = "EGG";
                leftItemOfPlayerAssignToFryingPan();
            }
        }
        else
        {
            assignObjToPlayer();
        }
    }
    /// <summary>
    /// Moves the right-hand item onto the pan: the hand is marked free and cleared, and the item is
    /// hidden until cooking ends and parked at the lid's position. itemOnMachine has to be set
    /// first, because startAnimationOfGrill reparents and cooks whatever that field holds.
    /// </summary>
    public void rightItemOfPlayerAssignToFryingPan()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        Player.instance.objectInRightHand = null;
        itemOnMachine.SetActive(false);
        itemOnMachine.transform.position = FryingPanLid.transform.position;
        startAnimationOfGrill();
    }
    /// <summary>
    /// Same hand-off as the right-hand version, using the left hand's fields.
    /// </summary>
    public void leftItemOfPlayerAssignToFryingPan()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInLeftHand;
        Player.instance.isLeftHandFree = true;
        Player.instance.objectInLeftHand = null;
        itemOnMachine.SetActive(false);
        itemOnMachine.transform.position = FryingPanLid.transform.position;
        startAnimationOfGrill();
    }
    /// <summary>
    /// Returns the item only once it is cooked or burnt, so a visit while frying does nothing.
    /// playerHandFree picks the hand: 1 fills the left, 2 the right, and any other value leaves the
    /// item on the pan.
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
    /// Finishes a pick-up: the item is reparented under the player, the pan is marked free, and the
    /// clock and smoke are switched off.
    /// </summary>
    public void commonThing()
    {
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        isFree = true;
        itemOnMachine = null;
        clock.SetActive(false);
        pe.enabled = false;
        // The pick-up tutorial runs once per device, because the stored key is set to 1 before it
        // is shown.
        if (PlayerPrefs.GetInt("isItemPickFromFryingPanToturialRun", 0) == 0)
        {
            PlayerPrefs.SetInt("isItemPickFromFryingPanToturialRun", 1);
            GameManager.instance.onTutorialBgs(4);
        }
        // Stopping the burn countdown here keeps a picked-up cooked item from turning burnt in the
        // player's hand. The flag becomes true only after burnFood has started, so
        // burnFoodCoroutine holds a handle whenever it is stopped here.
        if (isBurningTimeStart)
        {
            isBurningTimeStart = false;
            StopCoroutine(burnFoodCoroutine);
        }
    }
    //--------------------Animation Of FryingPan------------------------------
    public void startAnimationOfGrill()
    {
        itemOnMachine.transform.SetParent(this.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        // The second child of the clock's first child holds the progress Image;
        // clockCirculerImages[0] is set for cooking, and burnFood swaps in [1].
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = clockCirculerImages[0];
        clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0;
        StartCoroutine(fryingFood(GameConstants.fryingCookingTime));
        // The lid hidden at the end of the last fry is shown again for this one.
        FryingPanLid.SetActive(true);
        fryingPanAnimation.Play();
		SoundManager.instance.fryingSound (1f);
    }
    /// <summary>
    /// Called by fryingFood when its time runs out.
    /// </summary>
    public void GrillingComplete()
    {
        // The frying tutorial step is shown once, the first time any fry completes on this device.
        if (PlayerPrefs.GetInt("isItemFryingToturialRun", 0) == 0)
        {
            PlayerPrefs.SetInt("isItemFryingToturialRun", 1);
            GameManager.instance.tutorialOfPickCookedPotatoes();
            Tutorial.instance.setHandOnPosition(gameObject);
        }
        // int.Parse turns the tag set in onReachedDestination back into an array index, so
        // cookedImagesOfFryingItems must hold the potato, bacon and egg sprites at 0, 1 and 2.
        itemOnMachine.GetComponent<Image>().sprite = cookedImagesOfFryingItems[int.Parse(itemOnMachine.tag)];
        itemOnMachine.SetActive(true);
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isCooked = true;
        // While the stored isFirstLevel flag is 0, this cook skips the burn countdown, hides the
        // clock and sets the flag to 1. After that, each completed fry starts burnFood.
        if (PlayerPrefs.GetInt("isFirstLevel", 0) == 1)
        {
            burnFoodCoroutine = StartCoroutine(burnFood(GameConstants.fryingBurntTime));
        }
        else
        {
            clock.SetActive(false);
            PlayerPrefs.SetInt("isFirstLevel", 1);
        }
		SoundManager.instance.cookSound (1f);
    }
    /// <summary>
    /// Swaps to the shared burnt sprite and flips isCooked off and isBurnt on; assignObjToPlayer
    /// accepts either flag, so a burnt item can still be picked up.
    /// </summary>
    public void burntFood()
    {
        itemOnMachine.GetComponent<Image>().sprite = burntImage;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isBurnt = true;
        itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
		SoundManager.instance.burntSound (1f);
    }
    /// <summary>
    /// Each tick takes 0.1 off the remaining time, fills the ring with 1 minus remaining/total,
    /// then waits 0.1 seconds. With a time of 3, the first tick gives 2.9/3 ≈ 0.97, so the fill is
    /// about 0.03, and the loop ends after about thirty ticks. A time of zero or less ends on the
    /// first tick.
    /// </summary>
    IEnumerator fryingFood(float timing)
    {
        clock.SetActive(true);
        clockAnimation.Play();
        float timer = timing;
        // Smoke stays on through the burn countdown as well and is only switched off by
        // commonThing at pick-up.
        pe.enabled = true;
        while (true)
        {
            timing -= 0.1f;
            float remainingRatio = timing / timer;
            float clockFillAmount = 1f - remainingRatio;
            clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = clockFillAmount;
            if (timing <= 0)
            {
                // On finishing, the ring is emptied and the lid is turned back toward zero
                // rotation and hidden before GrillingComplete reveals the cooked item.
                clock.transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 0;
                fryingPanAnimation.Stop();
                LeanTween.rotate(FryingPanLid, Vector3.zero, 0.1f);
                FryingPanLid.SetActive(false);
                GrillingComplete();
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
