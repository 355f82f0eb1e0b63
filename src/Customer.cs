/*
 * Drives one seat's customer through a visit made of chained LeanTween callbacks and coroutines.
 * sendCustomer picks a random look, reads the order from JSON and slides the body to the seat. The
 * order box then fills, pulses and shows thinking dots, and showOrderItems starts the patience
 * countdown. Served items arrive through itemRecieved, which plays eating and calls
 * checkIfAllItemRecieved; either a full order or expired patience leads to disAppearCustomer. That
 * clears the dish and order UI, closes the box and calls sendCustomerBack, which pays and slides
 * the customer out. Children are found by index: body 0 holds the order box (icons, dots), arms,
 * shirt and face; child 2 holds the patience bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
using System;

public class Customer : MonoBehaviour
{
    /// <summary>
    /// Seat index: selects the sit and exit positions and the dish reported to CustomersManager.
    /// </summary>
    public int customerNumber;
    public float customerTime;
    public Animation customerAnimation;
    /// <summary>
    /// Kept so sendCustomerBack can stop the countdown when the customer leaves before it ends.
    /// </summary>
    public Coroutine waitCoroutineOfCustomer;
    /// <summary>
    /// Set when patience runs out or all customers are sent away; it chooses the angry exit and
    /// whether a next customer is requested.
    /// </summary>
    public bool isTimesUp;
    public List<string> itemNames = new List<string>();
    public GameObject[] customersEnterPositions;
    public GameObject[] customersSittingPositions;

    public Sprite[] arms;
    public Sprite[] bodies;
    public Sprite[] shirtLayers;
    public Sprite[] eat;
    public Sprite[] speak;
    public Sprite[] expresrrions;
    /// <summary>
    /// One random index shared by bodies, arms and shirtLayers; values 2 and 4 use the male voice
    /// sounds, all others the female ones.
    /// </summary>
    public int customerAppearanceNumber;
    public CoinsAnimation coinsAnimation;
    /// <summary>
    /// 0 on arrival, 1 below half patience, 2 below a quarter; it indexes expresrrions and divides
    /// the reward.
    /// </summary>
    public int expressionState;
    /// <summary>
    /// Set after an eating animation; a customer who ate gets paid on exit and does not trigger the
    /// next-customer check.
    /// </summary>
    public bool isEatenSomeFood;
    public Coroutine eatingCoroutine;
    void Start()
    {
        
    }

    public void sendCustomer(JsonData data)
    {
        // Per-visit state is reset so nothing carries over from the previous customer at this
        // seat.
        expressionState = 0;
        isEatenSomeFood = false;
        itemNames.Clear();
        transform.GetChild(0).gameObject.SetActive(true);
        // Integer Random.Range excludes the upper bound, giving 0 to bodies.Length-1, so arms and
        // shirtLayers need at least that many entries.
        customerAppearanceNumber = UnityEngine.Random.Range(0, bodies.Length); 
        SoundManager.instance.customerInSound(1.0f);
        transform.GetChild(0).GetComponent<Image>().sprite = bodies[customerAppearanceNumber];
        transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = arms[customerAppearanceNumber];
        transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = shirtLayers[customerAppearanceNumber];
        transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = expresrrions[expressionState];
        // Patience in whole seconds, counted down by runCustomerTime once per second.
        customerTime = (int)data["CustomerTime"];
        for (int i = 0; i < data["Items"].Count; i++)
        {
            itemNames.Add((string)data["Items"][i]);
        }
        // The arrival tween's completion starts the order-box chain, while dishes get the order
        // right away without waiting for arrival.
        LeanTween.move(transform.GetChild(0).gameObject, customersSittingPositions[customerNumber].transform.position, 0.3f).setOnComplete(orderBoxAnimationStart);
        CustomersManager.instance.AssignItemsToDishes(itemNames, customerNumber);

    }

    public void orderBoxAnimationStart()
    {
        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        StartCoroutine(runOrderBoxOpenAnimation(GameConstants.orderBoxAnimationTime));
    }

    public void resetBoxAnimationScaleonCustomerCome()
    {
        LeanTween.scale(transform.GetChild(0).GetChild(0).gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.05f).setOnComplete(startThinkingFunction);
    }

    public void startThinkingFunction()
    {
        StartCoroutine(startThinking(GameConstants.thinkingTimeOfCustomer));
    }

    public void showOrderItems()
    {
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
        for (int i = 0; i < itemNames.Count; i++)
        {
            // Icon i shows item i, so the box needs at least as many icon children as items;
            // itemRecieved matches on the name set here.
            transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(true);
            transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetComponent<OrderItem>().name = itemNames[i];
            transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(itemNames[i]);
        }
        waitCoroutineOfCustomer = StartCoroutine(runCustomerTime(customerTime));
    }

    public void disAppearCustomer()
    {
        CustomersManager.instance.clearDishData(customerNumber);
        // Starts at 1, so the first child of child 1 is kept and every later one is destroyed.
        for (int i = 1; i < transform.GetChild(1).childCount; i++)
        {
            Destroy(transform.GetChild(1).GetChild(i).gameObject);
        }

        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
        // Every icon is hidden, unused ones included, so the next order starts with only its own
        // icons active.
        for (int i = 0; i < transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(false);
        }
        // The box pulses to 1.4 and back to 1.3 before its fill closes, and closing ends in
        // sendCustomerBack.
        LeanTween.scale(transform.GetChild(0).GetChild(0).gameObject, new Vector3(1.4f, 1.4f, 1.4f), 0.05f).setOnComplete(resetBoxAnimationScaleonCustomerGone);
        
       
    }

    public void resetBoxAnimationScaleonCustomerGone()
    {
        LeanTween.scale(transform.GetChild(0).GetChild(0).gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.05f).setOnComplete(closeOrderBox);
    }

    public void closeOrderBox()
    {
        StartCoroutine(runOrderBoxCloseAnimation(GameConstants.orderBoxAnimationTime));
    }
    public void itemRecieved(string itemName)
    {
        for (int i = 0; i < transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            // Hides only the first icon still shown with this name, so one served item clears one
            // matching icon and a second copy of an item clears the next.
            if (transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject.activeSelf && transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetComponent<OrderItem>().name.Equals(itemName))
            {
                transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(false);
                // A meal still being eaten is stopped, so only the last one checks the order and
                // the customer leaves once.
                if (eatingCoroutine != null)
                {
                    StopCoroutine(eatingCoroutine);
                }
                eatingCoroutine = StartCoroutine(eatingFood());
                break;
            }
        }
        if (customerAppearanceNumber == 2 || customerAppearanceNumber == 4)
        {
            SoundManager.instance.maleHappySound(0.5f);
        }
        else
        {
            SoundManager.instance.femaleHappySound(0.5f);
        }
    }


    public void checkIfAllItemRecieved()
    {
        bool isOrderComplete = true;
        for (int i = 0; i < transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            // Any active icon means something is still unserved.
            if(transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject.activeSelf == true)
            {
                isOrderComplete = false;
                break;
            }
        }
        if(isOrderComplete == true)
        {
            // Leaves one second after the last item is eaten.
            StartCoroutine(customerHasEatenAll(1));
        }
    }

    public void sendCustomerBack()
    {
        
        if(isTimesUp == true)
        {
            if (customerAppearanceNumber == 2 || customerAppearanceNumber == 4)
            {
                SoundManager.instance.maleAngrySound(0.5f);
            }
            else
            {
                SoundManager.instance.femaleAngrySound(0.5f);
            }
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = expresrrions[expressionState];
        }
        if(isEatenSomeFood == true && GameManager.instance.isTimeOut == false)
        {

            // State 0 pays 15, state 1 pays 7.5 truncated to 7, and state 2 pays 5; payment needs
            // some food eaten and the game not timed out.
            float reward = 15.0f / (expressionState + 1);
            coinsAnimation.customerReward = (int)reward;
            coinsAnimation.transform.parent.gameObject.SetActive(true);
            coinsAnimation.coinsAnimation.Play();
                
        }
        // If the countdown ended on its own, or was stopped when the level time ran out, it has
        // already finished; otherwise it is still running and is stopped here.
        if(isTimesUp == false)
        {
            StopCoroutine(waitCoroutineOfCustomer);
        }
        SoundManager.instance.customerOutSound(1.0f);
        LeanTween.move(transform.GetChild(0).gameObject, customersEnterPositions[customerNumber].transform.position, 0.3f).setOnComplete(sendOtherCustomer);
    }
    public void sendOtherCustomer()
    {
        // Only a customer who ate nothing schedules the next-customer check.
        if (!isEatenSomeFood)
        {
            StartCoroutine(waitForSomeTimeForEnterOtherCustomer());
        }
    }
    public void sendAllCustomersBackTimesUp()
    {
        // Only a visible customer is affected; its running countdown and other steps are stopped
        // so they cannot send it away again, isTimesUp makes the exit angry, and a zero-second
        // wait closes the order on the next frame.
        if(transform.GetChild(0).gameObject.activeSelf == true)
        {
            StopAllCoroutines();
            isTimesUp = true;
            StartCoroutine(customerHasEatenAll(0));
        }
    }
    IEnumerator customerHasEatenAll(int time)
    {
        yield return new WaitForSeconds(time);
        disAppearCustomer();
    }

    IEnumerator runOrderBoxOpenAnimation(float animTime)
    {
        float time = animTime;
        float boxAnimRatio = 0.0f;
        while (true)
        {
            // With a 0.5 s box time the remaining time drops by 0.1 per step, so the fill grows
            // 0.2, 0.4, 0.6, 0.8 and then 1.
            animTime -= 0.1f;
            boxAnimRatio = animTime / time;
            
            float increaseRatio = 1.0f - boxAnimRatio;
            transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = increaseRatio;
            if(animTime <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        LeanTween.scale(transform.GetChild(0).GetChild(0).gameObject, new Vector3(1.4f, 1.4f, 1.4f), 0.05f).setOnComplete(resetBoxAnimationScaleonCustomerCome);
    }

    IEnumerator startThinking(float time)
    {
        transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        while (true)
        {
            SoundManager.instance.customerThinkingSound(1.0f);
            transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = ".";
            yield return new WaitForSeconds(0.1f);
            transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = "..";
            yield return new WaitForSeconds(0.1f);
            transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = "...";
            yield return new WaitForSeconds(0.1f);
            transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = "....";
            yield return new WaitForSeconds(0.1f);
            transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
            // Each cycle shows four dot frames over 0.4 s, so a 1.2 s thinking time gives three
            // cycles before the order appears.
            time -= 0.4f;
            if(time <= 0)
            {
                break;
            }
        }
        showOrderItems();
        transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
    }


    IEnumerator runCustomerTime(float cTime)
    {
        float time = cTime;
        float halfTime = cTime / 2;
        // Thresholds are half and a quarter of total patience; 40 s gives 20 and 10, so 19 to 11
        // remaining shows face 1, below 10 face 2, and exactly 20 or 10 keeps the previous face.
        float quarterTime = halfTime / 2;
        float patienceBarRatio = 0.0f;
        isTimesUp = false;
        int voiceCounter = 0;
        while (true)
        {
            // The decrement comes before the first wait, so the bar starts at (T-1)/T, for example
            // 39/40.
            cTime--;
            voiceCounter++;
            patienceBarRatio = cTime / time;
            transform.GetChild(2).GetChild(0).GetComponent<Image>().fillAmount = patienceBarRatio;

            // A waiting voice is due every 15 ticks but is skipped when another sound is playing.
            if(voiceCounter == 15)
            {
                if (SoundManager.instance.soundSource.isPlaying == false)
                {
                    if (customerAppearanceNumber == 2 || customerAppearanceNumber == 4)
                    {
                        SoundManager.instance.maleWaitingSound(0.5f);
                    }
                    else
                    {
                        SoundManager.instance.femaleWaitingSound(0.5f);
                    }
                }
                voiceCounter = 0;
            }
            if(cTime < halfTime && cTime > quarterTime)
            {
                expressionState = 1;
                transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = expresrrions[expressionState];
            }
            else if (cTime < quarterTime)
            {
                expressionState = 2;
                transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = expresrrions[expressionState];
            }
            // Expiry takes the same close path as a fully served order.
            if (cTime <= 0)
            {
                isTimesUp = true;
                break;
            }
            yield return new WaitForSeconds(1.0f);
        }
        disAppearCustomer();
    }

    IEnumerator runOrderBoxCloseAnimation(float animTime)
    {
        float time = animTime;
        float boxAnimRatio = 0.0f;
        while (true)
        {
            animTime -= 0.1f;
            boxAnimRatio = animTime / time;
            // Fill shrinks as remaining over total, mirroring the open animation.
            transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = boxAnimRatio;
            if (animTime <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        sendCustomerBack();
    }

    IEnumerator waitForSomeTimeForEnterOtherCustomer()
    {
        // The integer range excludes 5, so the wait is 2, 3 or 4 seconds; a next customer is
        // requested only after a timeout and while the level clock runs.
        int randomTime = UnityEngine.Random.Range(2,5);
        yield return new WaitForSeconds(randomTime);
        if(isTimesUp == true && UiManager.instance.clock.isTimeRunning == true)
        {
            CustomersManager.instance.customerTimesUpSendNextIfAvailable(customerNumber);
        }
    }
    IEnumerator eatingFood()
    {
        // Four cycles of the two eat frames take 0.8 s, after which the face returns to its
        // patience expression and completion is checked.
        int counter = 0;
        SoundManager.instance.eatingSound(1.0f);
        while(true)
        {
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = eat[0];
            yield return new WaitForSeconds(0.1f);
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = eat[1];
            yield return new WaitForSeconds(0.1f);
            counter++;
            if(counter == 4)
            {
                isEatenSomeFood = true;
                break;
            }

        }
        transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = expresrrions[expressionState];
        checkIfAllItemRecieved();
    }

}
