/*
 * Drives a single level from load to result. Start reads the chosen level's settings from
 * PlayerPrefs, fills in the goal panel, slides it in and subscribes to machine clicks. The panel's
 * play button hands off to readyToPlayAction, and startGame starts the clock and staggers up to
 * three customers. Each customer leaving, whether served or timed out, refills its slot with a
 * random order from OrderData until the level's total has come, and triggers an end check. Each
 * serve and the level timer running out trigger the same check, which ends the level once, as
 * completed or failed. Levels 1 and 2 also run one-time tutorials with typed speech, and the rate
 * dialogue, ad button and Escape key log through ConsoliAds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameManager to wake; later instances leave it unchanged.
    /// </summary>
    public static GameManager instance;
    public BoilingPanManager boilingPanManager;
    public CoffeeManager coffeeManager;
    public CupCakeMixtureManager cupCakeMixtureManager;
    public CutterManager cutterManager;
    public FryingPanManager fryingPanManager;
    public GrillManager grillManager;
    public JuiceShakerManager juiceShakerManager;
    public KitchupManager kitchupManager;
    public OvenManager ovenManager;
    public RoulingPan roulingPan;
    public ServingPlateManager servingPlateManager;
    public PlaceHolderManager placeHolderManager;
    public UiManager uiManager;
    public GameComplete gameComplete;
    public CustomersManager customerManager;
    public ReadyToPlayAction readyToPlayAction;
    public UnlockItemManager unlockItemManager;
    public GameObject targetScreen;
    /// <summary>
    /// Index 0 is where the goal panel and rate dialogue slide in to, and index 1 is where they
    /// start and slide back to.
    /// </summary>
    public GameObject[] targetScreenPositions;
    /// <summary>
    /// Indexed by levelNumber - 2 for levels 2 to 11, so entry 0 belongs to level 2 and ten entries
    /// are read.
    /// </summary>
    public GameObject[] itemsUnlockByLevels;
    public GameObject characterForTutorial;
    /// <summary>
    /// Lines for level 1 tutorials, picked by index in commonThingsForTutorialText; sequenceOfText2
    /// serves every other level.
    /// </summary>
    public string[] sequenceOfText;
    public string[] sequenceOfText2;
    public Text textOfCharecter;
    public Coroutine textCorutine;
    public bool isTextTyped, isCoroutineStarted;
    public bool isTimeOut;
    public bool isLevelEnded;
    /// <summary>
    /// customerCounter and customersInAndOut both count customer departures. serveCustomers counts
    /// successful serves and is compared with targetCustomers at the end.
    /// </summary>
    public int levelTime, levelReward, levelNumber, totalCustomersOfLevel, serveCustomers, customerCounter, targetCustomers, customersInAndOut;
    public int activeTutorialBaseNumber;
    /// <summary>
    /// Exclusive upper bound for the random index into the Levels order list, so a value of 5 picks
    /// entries 0 to 4.
    /// </summary>
    public int dataNumberForChossen;
    //tutorial / free level
    public GameObject[] tutorialBGs, tutorialBGs2;
    public GameObject[] machinesForTutorial, machinesForTutorial2;
    /// <summary>
    /// Entries 0 and 1 are where the tutorial character goes when dismissed, chosen at random;
    /// entry 2 is where it stands while talking.
    /// </summary>
    public GameObject[] characterForTutorialPositions;
    /// rate
    public GameObject rateDialogue;
    /// <summary>
    /// Removes the static click subscription so the event does not keep calling this destroyed
    /// manager.
    /// </summary>
    private void OnDestroy()
    {
        Machine.onMachineClicked -= onMachine_Clicked;
    }
    private void Awake()
    {
        if(instance==null)
            instance = this;
    }
    private void Start()
    {
        // Unlocks either every item or only those already recorded as unlocked, depending on the
        // stored unlock-all flag.
        if(PlayerPrefs.GetInt(GameConstants.isUnlockAll,0)== 1)
        {
            Debug.Log("Everything all");
            unlockItemManager.unlockAllItems();
        }
        else
        {
            Debug.Log("not Everything all");
            unlockItemManager.unlockItemsWhichAreUnlocked();
        }
        // update level
        levelNumber = PlayerPrefs.GetInt(GameConstants.selectedLevelNumber, 0) + 1;
        SoundManager.instance.changeTrack(SoundManager.instance.gamePlay);
        //update all level datas when level load
        levelTime = PlayerPrefs.GetInt(GameConstants.selectedLevelTime, 0);
        totalCustomersOfLevel = PlayerPrefs.GetInt(GameConstants.selectedLevelTotalCustomers, 0);
        targetCustomers = PlayerPrefs.GetInt(GameConstants.selectedLevelTargetCustomers, 0);
        dataNumberForChossen = PlayerPrefs.GetInt(GameConstants.numberForGiveDataToGP, 0);
        // Subscribed here and removed in OnDestroy; each machine click is routed to
        // onMachine_Clicked.
        Machine.onMachineClicked += onMachine_Clicked;
        //update ui
        targetScreen.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = levelNumber.ToString();
        targetScreen.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = totalCustomersOfLevel.ToString();
        targetScreen.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = targetCustomers.ToString();
        targetScreen.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = levelTime+" sec";
        targetScreen.transform.position = targetScreenPositions[1].transform.position;
        targetScreen.transform.parent.gameObject.SetActive(true);
        SoundManager.instance.popDownDialogueSound(1);
        // The play button is enabled only once the slide-in ends, so it cannot be pressed
        // mid-animation.
        LeanTween.move(targetScreen,targetScreenPositions[0].transform.position, 0.3f).setOnComplete(()=>
        {
            targetScreen.transform.GetChild(5).GetComponent<Button>().enabled = true;
        });
        if (levelNumber > 2)
        {
            GamePlayAd.instance.playAdAnimation();
        }
    }
    public void clickOnPlayButtonOfTargetScreen()
    {
        SoundManager.instance.buttonSound(1);
        // Slides the panel back, then disables its button and hides its parent before
        // readyToPlayAction takes over.
        LeanTween.moveY(targetScreen, targetScreenPositions[1].transform.position.y, 0.3f).setOnComplete(()=>
        {
            targetScreen.transform.GetChild(5).GetComponent<Button>().enabled = false;
            targetScreen.transform.parent.gameObject.SetActive(false);
            readyToPlayAction.playAction();
        });
    }
    public void startGame()
    {
        // Levels 2 to 11 each unlock their own item group; level 1 and later levels unlock nothing
        // here.
        if (levelNumber > 1 && levelNumber<12)
        {
            unlockItemManager.unlockActivesWhichAreBasedOnLevels(itemsUnlockByLevels[levelNumber - 2]);
        }
        coffeeManager.playCoffeAnimations();
        uiManager.startClock(levelTime);
        uiManager.setLevelText(levelNumber);
        uiManager.score.updateTotalCustomers(totalCustomersOfLevel);
        // Up to three customer slots open at 1, 8 and 16 seconds; a level with 2 customers fills
        // only slots 0 and 1.
        StartCoroutine(sendCustomer(0, 1));
        if (totalCustomersOfLevel > 1)
        {
            StartCoroutine(sendCustomer(1, 8));
        }
        if(totalCustomersOfLevel> 2)
        {
            StartCoroutine(sendCustomer(2, 16));
        }
    }
    /// <summary>
    /// Served and timed-out customers take the same path.
    /// </summary>
    public void customerServedSendNextIfAvailable(int customerNumber)
    {
        commonthingsOnCustomerSending(customerNumber);
    }
    public void customerTimesUpSendNextIfAvailable(int customerNumber)
    {
        commonthingsOnCustomerSending(customerNumber);
    }
    /// <summary>
    /// Counts the departure and refills the freed slot with a random order while the departures
    /// plus the seats filled at the start have not passed totalCustomersOfLevel, so the level sends
    /// no more customers than its total. It then runs the end-of-level check.
    /// </summary>
    public void commonthingsOnCustomerSending(int customerNumber)
    {
        customerCounter++;
        customersInAndOut++;
        Debug.Log(customersInAndOut + " are customers in out");
        if (customerCounter + customerManager.customer.Length <= totalCustomersOfLevel)
        {
            int random = Random.Range(0, dataNumberForChossen);
            customerManager.sendCustomerWithOrder(customerNumber,OrderData.instance.jsonObject["Levels"][random]);
        }
        StartCoroutine(commonThingsOnGameComplete());
    }
    public void onMachine_Clicked(GameObject instanceOfMachine,int destinitionIndex)
    {
        // Any click on a machine dismisses tutorial overlays before the player walks to that
        // machine.
        doOffTutotials();
        Player.instance.moveTowards(instanceOfMachine, destinitionIndex);
    }
    public void doOffTutotials()
    {
        // Only levels 1 and 2 show tutorials, so other levels skip this.
        if (levelNumber == 1 || levelNumber == 2)
        {
            for (int i = 0; i < tutorialBGs.Length; i++)
            {
                tutorialBGs[i].SetActive(false);
            }
            for (int i = 0; i < tutorialBGs2.Length; i++)
            {
                tutorialBGs2[i].SetActive(false);
            }
            // Stops the typing only if it was started and has not yet finished.
            if (!isTextTyped && isCoroutineStarted)
            {
                StopCoroutine(textCorutine);
            }
            characterForTutorial.SetActive(false);
            characterForTutorial.transform.GetChild(0).gameObject.SetActive(false);
            // Range(0, 2) yields 0 or 1, picking one of the two resting spots.
            int random = Random.Range(0, 2);
            LeanTween.move(characterForTutorial, characterForTutorialPositions[random].transform.position, 0.1f);
            Tutorial.instance.doOffTutorial();
        }
    }
    /// <summary>
    /// Forwards the player's arrival to the Machine component on the destination object.
    /// </summary>
    public void playerReachedOnDestinition(GameObject destinitionOfPlayer)
    {
        destinitionOfPlayer.GetComponent<Machine>().onReachedDestination();
    }
    public void placeItemOnPlaceHolderIfSpaceAvailableForCupCake(GameObject item)
    {
        placeHolderManager.placeItemOnPlaceHoldersForCupCake(item);
    }
    /// <summary>
    /// Returns 0 or 1 for the first free sauce holder, or 2 when neither of those is free.
    /// </summary>
    public int freeSpaceForSauce()
    {
        return placeHolderManager.emptySpaceForSaucePlaced();
    }
    public void placeItemOnPlaceHolderIfSpaceAvailableForSauces(GameObject item,int number, int sauceNumber)
    {
        placeHolderManager.placeItemOnPlaceHoldersforSauces(item,number,sauceNumber);
    }
    public void checkIfAnyCupHasMixture()
    {
        cupCakeMixtureManager.checkIfAnyCupHasMixture();
    }
    /// <summary>
    /// Called per serve: raises the served count, shows it in the score and checks for the end of
    /// the level.
    /// </summary>
    public void updateUI()
    {
        serveCustomers++;
        uiManager.addScore(serveCustomers);
        StartCoroutine(commonThingsOnGameComplete());
    }
    /// <summary>
    /// Acts only once departures reach the customer total or time has run out. After a 1 second
    /// pause, 4 served against a target of 3 completes with the current stars, while 2 against 3
    /// fails. The level ends once: a later check, from another departure, a serve or the clock
    /// running out after the result, does nothing.
    /// </summary>
    IEnumerator commonThingsOnGameComplete()
    {
        if (totalCustomersOfLevel <= customersInAndOut||isTimeOut)
        {
            yield return new WaitForSeconds(1);
            if (isLevelEnded)
            {
                yield break;
            }
            isLevelEnded = true;
            if (serveCustomers >= targetCustomers)
            {
                gameComplete.levelCompleted(uiManager.score.starCounter);
            }
            else
            {
                gameComplete.levelFailed();
            }
        }
    }
    /// <summary>
    /// Sends all customers away, then waits GameConstants.timeForUpdateThings seconds before the
    /// end check.
    /// </summary>
    public void timeUpOfLevel()
    {
        isTimeOut = true;
        customerManager.sendAllCustomersBackTimesUp();
        StartCoroutine(waitForUpdateThings(GameConstants.timeForUpdateThings));
    }
    IEnumerator waitForUpdateThings(float time)
    {
        yield return new WaitForSeconds(time);
        isTimeOut = true;
        StartCoroutine(commonThingsOnGameComplete());
    }
    IEnumerator sendCustomer(int customerNumber, int wait)
    {
        yield return new WaitForSeconds(wait);
        // send customer
        int random = Random.Range(0, dataNumberForChossen);
        // On level 2 the first customers get order entry 20 instead of a random one; replacement
        // customers still get random orders.
        if (levelNumber != 2)
        {
            customerManager.sendCustomerWithOrder(customerNumber, OrderData.instance.jsonObject["Levels"][random]);
        }
        else
        {
            // for 5 stars condtion
            customerManager.sendCustomerWithOrder(customerNumber, OrderData.instance.jsonObject["Levels"][20]);
        }
        // on tutorial after 2.5 sec
        yield return new WaitForSeconds(2.5f);
        // Every customer coroutine reaches this check, but the flag is stored before the tutorial
        // shows, so each level's tutorial runs once and stays off in later sessions.
        if (PlayerPrefs.GetInt("isItemPickToturialRun", 0)== 0 && levelNumber == 1)
        {
            // on tutorial
            PlayerPrefs.SetInt("isItemPickToturialRun", 1);
            onTutorialBgs(1);
        }else if(PlayerPrefs.GetInt("isItemPickToturialRun2", 0) == 0 && levelNumber == 2)
        {
            PlayerPrefs.SetInt("isItemPickToturialRun2", 1);
            onTutorialBgs2(1);
        }
    }
    #region Tutorials
    /// <summary>
    /// Shows the background and hand for this step and types the line with the same index.
    /// </summary>
    public void onTutorialBgs(int number)
    {
        tutorialBGs[number].SetActive(true);
        commonThingsForTutorialText(number);
        Tutorial.instance.setHandOnPosition(machinesForTutorial[number]);
    }
    public void onTutorialBgs2(int number)
    {
        tutorialBGs2[number].SetActive(true);
        commonThingsForTutorialText(number);
        Tutorial.instance.setHandOnPosition(machinesForTutorial2[number]);
    }
    public void tutorialOfPickPotatoes()
    {
        tutorialBGs[2].SetActive(true);
        commonThingsForTutorialText(6);
    }
    public void tutorialOfPickNoodles()
    {
        tutorialBGs2[2].SetActive(true);
        commonThingsForTutorialText(4);
    }
    public void tutorialOfPickCookedPotatoes()
    {
        tutorialBGs[3].SetActive(true);
        commonThingsForTutorialText(7);
    }
    public void tutorialOfPickCoins()
    {
        tutorialBGs[4].SetActive(true);
        Tutorial.instance.setHandOnPosition(machinesForTutorial[4]);
        commonThingsForTutorialText(8);
    }
    public void clickOnAdButtonFromGamePlay()
    {
        ConsoliAds.Instance.LogScreen("Ad button click from GamePlay");
        ConsoliGSSUtills.showAd(5);
    }
    #endregion
    ///tetxLagana
    public void commonThingsForTutorialText(int number)
    {
        // Hides the text and slides the character to its talking spot. Only after that does it
        // show the bubble and start typing, from sequenceOfText on level 1 and sequenceOfText2
        // otherwise.
        textOfCharecter.enabled = false;
        characterForTutorial.SetActive(true);
        LeanTween.move(characterForTutorial, characterForTutorialPositions[2].transform.position, 0.3f).setOnComplete(()=>
        {
            characterForTutorial.transform.GetChild(0).gameObject.SetActive(true);
            isCoroutineStarted = true;
            if (levelNumber == 1)
            {
                textCorutine = StartCoroutine(typeText(sequenceOfText[number]));
            }
            else
            {
                textCorutine = StartCoroutine(typeText(sequenceOfText2[number]));
            }
        });
    }

    /// <summary>
    /// Reveals one character every 0.05 seconds with a typing sound, so a 40-character line takes
    /// about 2 seconds; isTextTyped turns true only at the end.
    /// </summary>
    IEnumerator typeText(string textOfCharacter)
    {
        textOfCharecter.enabled = true;
        string typedText = string.Empty;
        textOfCharecter.text = string.Empty;
        isTextTyped = false;
        char[] textToType = textOfCharacter.ToCharArray();
        for (int i=0;i< textToType.Length; i++)
        {
            SoundManager.instance.typingSound(0.5f);
            typedText += textToType[i];
            textOfCharecter.text = typedText;
            yield return new WaitForSeconds(.05f);
        }
        isTextTyped = true;
    }
    /// rate
    public void callRateDialogue()
    {
        // Shows only while isGameRate is 0. Like and Don't Like set it to 1, while Not Now leaves
        // it at 0, so the dialogue can appear again.
        if (PlayerPrefs.GetInt("isGameRate", 0) == 0)
        {
            SoundManager.instance.buttonSound(1);
            rateDialogue.transform.parent.gameObject.SetActive(true);
            ConsoliAds.Instance.LogScreen("Rate dialogue shown");
            LeanTween.move(rateDialogue, targetScreenPositions[0].transform.position, .3f);
        }
    }
    //rate on rate dialogue
    public void clickOnLikeButton()
    {
        commonThingsOnRateGame("Click On Like Button From Rate Dialogue");
        PlayerPrefs.SetInt("isGameRate", 1);
        // Marks the game rated and opens its store page.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cookinggame");
    }
    public void clickOnDontLikeButton()
    {
        commonThingsOnRateGame("Click Don't Like Button From Rate Dialogue");
        PlayerPrefs.SetInt("isGameRate", 1);
        // Marks the game rated and starts an email through ConsoliGSSUtills.
        ConsoliGSSUtills.SendEmail("High School Girl Cooking Chef_V1.0");
    }
    public void clickNotNowButton()
    {
        commonThingsOnRateGame("Click Not Now Button From Rate Dialogue");
    }
    /// <summary>
    /// Shared by all three rate buttons: click sound, event log and a slide back to
    /// targetScreenPositions[1].
    /// </summary>
    public void commonThingsOnRateGame(string text)
    {
        SoundManager.instance.buttonSound(1);
        ConsoliAds.Instance.LogScreen(text);
        LeanTween.move(rateDialogue, targetScreenPositions[1].transform.position, 0.3f);
    }
    #region escapeButton
    private void Update()
    {
        // Unity reports the Android back button as Escape; pressing it logs the exit and shows the
        // exit ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ConsoliAds.Instance.LogScreen("User exit from Game");
            ConsoliGSSUtills.showExitAd();
        }
    }
    #endregion
}
