/*
 * Rolls unrolled dough that the player brings and hands it back once it is rolled. When the pan is
 * empty and free, onReachedDestination takes matching dough from the right hand first, then the
 * left. It parents the dough to the pan and starts the rolling coroutine. That coroutine runs five
 * passes of sprite frames and then calls pizzaDoughReady, which marks the dough rolled. A later
 * visit hands the dough to a free hand through assignObjToPlayer and commonThing. The inherited
 * isFree and itemOnMachine change together: placing dough makes the pan busy, and handing it over
 * frees it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RoulingPan : Machine
{
    /// <summary>
    /// Frames for one rolling pass; pizzaDoughReady also shows the last frame as the finished dough
    /// on the pan.
    /// </summary>
    public Sprite[] doughAnimationImages;
    /// <summary>
    /// Indexed by the same counter as the dough frames, so it needs at least as many entries; entry
    /// 0 is the pose restored when rolling ends.
    /// </summary>
    public Sprite[] roulingStickAnimationImages;
    public GameObject roulingStick;
    /// <summary>
    /// Frame index within the current pass; it is back at 0 when a roll finishes, which the next
    /// dough relies on because the coroutine never resets it at start.
    /// </summary>
    public int animationCounter;
    public Sprite pizzaInPlayerHand;
    public ParticleSystem dust;
    /// <summary>
    /// ParticleSystem modules act as handles, so toggling enabled here switches emission on the
    /// dust system.
    /// </summary>
    public ParticleSystem.EmissionModule pe;
    void Start()
    {
        // Dust stays off until a roll reaches its final frames.
        pe = dust.emission;
        pe.enabled = false;
    }

    public override void onReachedDestination()
    {
       
        // With dough already on the pan this routes to pickup, which does nothing until the roll
        // has finished.
        if (itemOnMachine == null)
        {
            // The right hand wins; the left is checked only when the right does not hold dough
            // that is neither on a pan nor already rolled.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Dough>() != null && !Player.instance.objectInRightHand.GetComponent<Dough>().isOnRoullingPan && !Player.instance.objectInRightHand.GetComponent<Dough>().isRoulled)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "0";
                    Player.instance.objectInRightHand.GetComponent<Dough>().isOnRoullingPan = true;
                    rightItemOfPlayerAssignToRoulingPan();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Dough>() != null && !Player.instance.objectInLeftHand.GetComponent<Dough>().isOnRoullingPan && !Player.instance.objectInLeftHand.GetComponent<Dough>().isRoulled)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "0";
                    Player.instance.objectInLeftHand.GetComponent<Dough>().isOnRoullingPan = true;
                    leftItemOfPlayerAssignToRoulingPan();
                }
            }

        }
        else
        {
            assignObjToPlayer();
        }
    }

    public void rightItemOfPlayerAssignToRoulingPan()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        Player.instance.objectInRightHand = null;
        itemOnMachine.transform.position = transform.position;
        startAnimationOfPizza();
    }


    public void leftItemOfPlayerAssignToRoulingPan()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInLeftHand ;
        Player.instance.isLeftHandFree = true;
        Player.instance.objectInLeftHand = null;
        itemOnMachine.transform.position = transform.position;
        startAnimationOfPizza();
    }

    public void assignObjToPlayer()
    {

        if (itemOnMachine.GetComponent<Dough>().isRoulled == true)
        {
            // 1 fills the left hand, 2 the right; any other value leaves the rolled dough on the
            // pan.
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
    }

    public void commonThing()
    {
        // The carry sprite replaces the rolled frame, and the pan is freed so the next dough can
        // be placed.
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        itemOnMachine.GetComponent<Image>().sprite = pizzaInPlayerHand;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        isFree = true;
        itemOnMachine = null;
    }

    public void startAnimationOfPizza()
    {
        itemOnMachine.transform.SetParent(transform);
        // As the first sibling the dough renders beneath the rolling stick and the pan's other UI
        // children.
        itemOnMachine.transform.SetSiblingIndex(0);
        Player.instance.changeIdleAnimationOfPlayer();
        StartCoroutine(roulingDough());
    }

    public void pizzaDoughReady()
    {
        itemOnMachine.GetComponent<Image>().sprite = doughAnimationImages[doughAnimationImages.Length - 1];
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        roulingStick.GetComponent<Image>().sprite = roulingStickAnimationImages[0];
        itemOnMachine.GetComponent<Dough>().isRoulled = true;
        pe.enabled = false;
    }

    IEnumerator roulingDough()
    {
        // Counts finished passes: five passes of N frames at 0.2 s each, so 6 frames give 30
        // frames and 6 seconds.
        int roulingCounter = 0;
        while (true)
        {
            if (roulingCounter < 5)
            {
                if (doughAnimationImages.Length != animationCounter)
                {
                    // Starts the rolling sound only when the shared source is idle, so it is not
                    // restarted on every frame.
                    if (!SoundManager.instance.soundSource.isPlaying)
                    {
                        SoundManager.instance.pizzaDoughRoulingSound(1.0f);
                    }
                    roulingStick.GetComponent<Image>().sprite = roulingStickAnimationImages[animationCounter];
                    itemOnMachine.GetComponent<Image>().sprite = doughAnimationImages[animationCounter];
                    itemOnMachine.GetComponent<Image>().SetNativeSize();
                    animationCounter++;
                    // True right after the second-to-last frame is shown; emission then stays on
                    // through the later passes until pizzaDoughReady turns it off.
                    if (doughAnimationImages.Length - 1 == animationCounter)
                    {
                        pe.enabled = true;
                    }
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    // A pass has ended: it is counted and the frames restart without a yield, and
                    // after the fifth pass the next loop finishes the dough.
                    roulingCounter++;
                    animationCounter = 0; 
                }
            }
            else
            {
                pizzaDoughReady();
                break;
            }
        }
    }
} 
