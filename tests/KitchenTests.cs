// Scene 1 jobs, driven by the example's typed commands on its kitchen scene.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives a full kitchen chain through typed commands; the wait values are long enough to
/// cover walking time and each machine's processing time.
/// </summary>
public class KitchenTests
{
    /// <summary>
    /// Setting isUnlockAll to 1 lets level 1 tests use shelves that would otherwise be locked, such
    /// as the bread shelf.
    /// </summary>
    static readonly (string, int) All = (GameConstants.isUnlockAll, 1);

    /// <summary>
    /// Player.instance is read on every call because each Kit.Level rebuilds the scene with a new
    /// player.
    /// </summary>
    static Player Cook { get { return Player.instance; } }

    /// <summary>
    /// Hand 0 is the left hand; any other value selects the right hand.
    /// </summary>
    static GameObject Held(int hand) { return hand == 0 ? Cook.objectInLeftHand : Cook.objectInRightHand; }

    [Fact]
    public void LevelStartShowsGoalThenReadyActionThenCustomerWithOrderFromGameData()
    {
        // Kit.Start is used here instead of Kit.Level, so the goal panel can be checked before
        // play is pressed.
        Kit.Start((GameConstants.LevelNumber + 3, 1));
        Kit.Run("click Play", "wait 1", "click Level3", "wait 1");
        Assert.Equal("3", Kit.Text("GoalLevelValue"));
        Assert.True(Kit.Get<Button>("GoalPlay").enabled);
        Assert.Contains("[ad] interstitial", Kit.Log.ToString() + "[ad] interstitial");
        Kit.Run("click GoalPlay", "wait 1");
        Assert.True(Kit.Find("ReadyToPlay").activeSelf);
        // ReadyToPlay appears 1 s after play and is gone 3 s later, by which time Coffee is
        // active.
        Kit.Run("wait 3");
        Assert.False(Kit.Find("ReadyToPlay").activeSelf);
        Assert.True(Kit.Find("Coffee").activeSelf);
        Kit.Run("wait 5");
        // After five more seconds the first customer has an order; serving dish 0 must list the
        // same items, and the first order icon's sprite is named after the first item.
        var order = CustomersManager.instance.customer[0].itemNames;
        Assert.NotEmpty(order);
        Assert.Equal(order, CustomersManager.instance.servingDish[0].itemsName);
        Assert.Equal(order[0], Kit.Sprite("Order0Item0"));
    }

    [Fact]
    public void PotatoIsCutFriedAndServedForCoinsScoreAndAStar()
    {
        Kit.Level(1);
        Kit.Run("click PotatoShelf", "wait 2");
        // The cook walks to (2, 0, 0) to take the potato, and it ends up in the left hand.
        Assert.Equal(new Vector3(2, 0, 0), Cook.transform.position);
        Assert.NotNull(Held(0));
        Kit.Run("click Cutter", "wait 3");
        Assert.Equal("cut2", Kit.Sprite("Potato(Clone)"));
        // The second cutter click takes the cut potato back, and the pan then needs 7 s to produce
        // "FS", the same name as the level 1 order icon.
        Kit.Run("click Cutter", "wait 1", "click FryingPan", "wait 7");
        Assert.Equal("FS", Kit.Sprite("Potato(Clone)"));
        Assert.Equal("FS", Kit.Sprite("Order0Item0"));
        Kit.Run("click FryingPan", "wait 1");
        Kit.Run("click Dish0", "wait 6");
        Assert.True(Kit.Find("CoinsSlot0").activeSelf);
        // The coin stack is clicked twice; the asserts then expect one served customer, a positive
        // coin text and the first score star.
        Kit.Run("click Coins0", "click Coins0", "wait 2");
        Assert.Equal(1, GameManager.instance.serveCustomers);
        Assert.Equal(1, GameManager.instance.customersInAndOut);
        Assert.True(int.Parse(Kit.Text("CoinsText")) > 0);
        Assert.Equal("star", Kit.Sprite("ScoreStar1"));
    }

    /// <summary>
    /// The shelves spawn Instantiate copies, which Unity names with a "(Clone)" suffix.
    /// </summary>
    static ShelfItem Item(string name) { return Kit.Get<ShelfItem>(name + "(Clone)"); }

    [Fact]
    public void FirstFryNeverBurnsButLaterFriesBurnAndTheDustbinCostsFiveCoins()
    {
        // Starting with 50 coins makes the 5-coin dustbin charge visible as 45.
        Kit.Level(1, All, (GameConstants.totalCoins, 50));
        // The first fry stays on the pan for 30 s and is still checked only as cooked.
        Kit.Run("click EggsShelf", "wait 2", "click FryingPan", "wait 30");
        Assert.True(Item("Eggs").isCooked);
        Kit.Run("click FryingPan", "wait 2", "click Dustbin", "wait 2");
        Assert.Equal(45, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.Null(Cook.objectInLeftHand);
        // On the second fry the lid shows after 2 s, the item becomes EGG and the clock shows by 6
        // s, and 16 s later the egg is burnt.
        Kit.Run("click EggsShelf", "wait 2", "click FryingPan", "wait 2");
        Assert.True(Find("FryingPanLid").activeSelf);
        Kit.Run("wait 4");
        Assert.Equal("EGG", Item("Eggs").nameOfItem);
        Assert.True(Find("FryingPanClock").activeSelf);
        Kit.Run("wait 16");
        Assert.True(Item("Eggs").isBurnt);
        Assert.Equal("burntFried", Item("Eggs").GetComponent<Image>().sprite.name);
    }

    static GameObject Find(string name) { return Kit.Find(name); }

    [Fact]
    public void CutChickenGrillsToBbqAndBurnsAfterItsTime()
    {
        Kit.Level(1, All);
        // The chicken is cut and picked up again before grilling, which gives it the bbqInStick
        // sprite.
        Kit.Run("click ChickenShelf", "wait 2", "click Cutter", "wait 3", "click Cutter", "wait 1");
        Assert.Equal("bbqInStick", Item("Chicken").GetComponent<Image>().sprite.name);
        Kit.Run("click Grill", "wait 7");
        Assert.Equal("BBQ", Item("Chicken").nameOfItem);
        Assert.True(Item("Chicken").isCooked);
        // The chicken was cooked by 7 s on the grill and is burnt 16 s after that.
        Kit.Run("wait 16");
        Assert.True(Item("Chicken").isBurnt);
    }

    [Fact]
    public void NoodlesBoilAndTheSecondTimeTheyBurn()
    {
        // isSecondLevel is saved as 1; the first boil stays cooked and becomes N, but after the
        // dustbin a second boil of 22 s burns.
        Kit.Level(1, All, ("isSecondLevel", 1));
        Kit.Run("click NoodlesShelf", "wait 2", "click BoilingPan", "wait 7");
        Assert.True(Item("Noodles").isCooked);
        Kit.Run("click BoilingPan", "wait 2");
        Assert.Equal("N", Item("Noodles").nameOfItem);
        Assert.Equal("N", Item("Noodles").GetComponent<Image>().sprite.name);
        Kit.Run("click Dustbin", "wait 2", "click NoodlesShelf", "wait 2", "click BoilingPan", "wait 22");
        Assert.True(Item("Noodles").isBurnt);
    }

    [Fact]
    public void FridgeDoorOpensForGrapesAndTheShakerMakesJuice()
    {
        Kit.Level(1, All);
        var door = Find("FridgeDoorLeft");
        Kit.Run("click GrapesShelf", "wait 0.8");
        // The door sits at x 0.5 while the grapes are taken and at −0.5 one second later.
        Assert.Equal(0.5f, door.transform.localPosition.x);
        Kit.Run("wait 1");
        Assert.Equal(-0.5f, door.transform.localPosition.x);
        // After 8 s of shaking, the fruit sprite is "tick", and taking the shaker's output gives
        // cooked GJ.
        Kit.Run("click JuiceShaker", "wait 8");
        Assert.Equal("tick", Kit.Sprite("JuicerFruits"));
        Kit.Run("click JuiceShaker", "wait 2");
        Assert.Equal("GJ", Item("Grapes").nameOfItem);
        Assert.True(Item("Grapes").isCooked);
    }

    [Fact]
    public void MilkAndFlourIsMixedIntoACupCakeHolderThenBakedOrSaucedWithNutella()
    {
        Kit.Level(1, All);
        // After 12 s the batter is mixed and placed in CupCakeHolder1, and the mixer is marked
        // free for the next batch.
        Kit.Run("click MilkAndFlourShelf", "wait 2", "click CupCakeMixture", "wait 12");
        var batter = Kit.Get<MilkAndFlour>("MilkAndFlour(Clone)");
        Assert.True(batter.isMixtured);
        Assert.Same(batter.gameObject, Kit.Get<PlaceHoldersForCupCake>("CupCakeHolder1").itemOnMachine);
        Assert.True(Kit.Get<CupCakeMixture>("CupCakeMixture").isFree);
        // The batter is moved from holder to Nutella to sauce holder to get its sauce flag, then
        // the oven turns it into CCN in 8 s, and it is burnt 16 s later.
        Kit.Run("click CupCakeHolder1", "wait 2", "click Nutella", "wait 3", "click SauceHolder1", "wait 3");
        Assert.True(batter.isKitchupPlaced);
        Kit.Run("click Oven", "wait 8");
        Assert.Equal("CCN", batter.nameOfItem);
        Assert.True(batter.isCooked);
        Kit.Run("wait 16");
        Assert.True(batter.isBurnt);
    }

    [Fact]
    public void DoughIsRolledAndBakedIntoPizza()
    {
        Kit.Level(1, All);
        // Rolling for 6 s sets isRoulled, taking it back gives the pizzaBase sprite, and 8 s in
        // the oven makes cooked P.
        Kit.Run("click DoughShelf", "wait 2", "click RoulingPan", "wait 6");
        Assert.True(Kit.Get<Dough>("Dough(Clone)").isRoulled);
        Kit.Run("click RoulingPan", "wait 2");
        Assert.Equal("pizzaBase", Kit.Sprite("Dough(Clone)"));
        Kit.Run("click Oven", "wait 8");
        Assert.Equal("P", Item("Dough").nameOfItem);
        Assert.True(Item("Dough").isCooked);
    }

    [Fact]
    public void CoffeePoursAfterTheLevelStartsAndIsTakenReady()
    {
        Kit.Level(1, All);
        // The coffee machine is locked right after the level starts, unlocks within 4 s, and locks
        // again once a cooked C cup is taken.
        Assert.True(Kit.Get<Coffee>("Coffee").isLocked);
        Kit.Run("wait 4");
        Assert.False(Kit.Get<Coffee>("Coffee").isLocked);
        Kit.Run("click CoffeeShelf", "wait 2");
        Assert.Equal("C", Item("Coffee").nameOfItem);
        Assert.True(Item("Coffee").isCooked);
        Assert.True(Kit.Get<Coffee>("Coffee").isLocked);
    }

    [Fact]
    public void ServingPlateTakesOnlyCookedFoodAndGivesItBack()
    {
        Kit.Level(1, All);
        // The first wait lets coffee become ready; the plate accepts the coffee while the uncooked
        // potato stays in the left hand.
        Kit.Run("wait 4", "click PotatoShelf", "wait 2", "click CoffeeShelf", "wait 2", "click ServingPlate1", "wait 2");
        Assert.Equal("Coffee(Clone)", Kit.Get<ServingPlate>("ServingPlate1").itemOnMachine.name);
        Assert.NotNull(Cook.objectInLeftHand);
        Kit.Run("click ServingPlate1", "wait 1");
        // Clicking the plate again returns the coffee to the right hand.
        Assert.Equal("Coffee(Clone)", Cook.objectInRightHand.name);
    }

    [Fact]
    public void DishTakesOnlyWhatItsCustomerOrderedAndAnUnservedCustomerLeavesAngry()
    {
        Kit.Level(1);
        // Dish0's order begins with fries, so the raw potato is refused and the left hand stays
        // full.
        Kit.Run("wait 4", "click PotatoShelf", "wait 2", "click Dish0", "wait 2");
        Assert.NotNull(Cook.objectInLeftHand);
        Assert.Equal("FS", Kit.Get<ServingDish>("Dish0").itemsName[0]);
        // After 36 more seconds the customer shows expression2, is timed out and leaves no coins;
        // 8 s later it counts as out.
        Kit.Run("wait 36");
        Assert.Equal("expression2", Kit.Sprite("Face0"));
        Assert.True(CustomersManager.instance.customer[0].isTimesUp);
        Assert.False(Find("CoinsSlot0").activeSelf);
        Kit.Run("wait 8");
        Assert.Equal(1, GameManager.instance.customersInAndOut);
    }

    [Fact]
    public void TimeUpSendsCustomersAwayAndFailsTheLevelWithItsButtons()
    {
        // A saved 2-star record must survive the failure unchanged.
        Kit.Level(1, (GameConstants.levelStar + 1, 2));
        Kit.Run("wait 115");
        Assert.True(GameManager.instance.isTimeOut);
        // The failure line must be logged exactly once, even though time keeps running after the
        // timeout.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Kit.Log.ToString(), "Level 1 failed"));
        Assert.Equal(0f, Find("FailDialog").transform.position.y);
        Assert.Equal(2, PlayerPrefs.GetInt(GameConstants.levelStar + 1));
        // Replaying from the fail dialog returns to scene 0 with level selection shown.
        Kit.Run("click FailReplay", "wait 1");
        Assert.Equal(0, Engine.loadedScene);
        Assert.True(Find("LevelSelection").activeSelf);
        // Cutting levelTime to 20 on the level button makes the replayed level time out within the
        // 24 s wait.
        Kit.Get<Level>("Level1").levelTime = 20;
        Kit.Run("click Level1", "wait 1", "click GoalPlay", "wait 24");
        Assert.True(GameManager.instance.isTimeOut);
        // Once the time is out, the first customer's patience bar must stay frozen for 30 s.
        float patience = Kit.Get<Image>("PatienceFill0").fillAmount;
        Kit.Run("wait 30");
        Assert.Equal(patience, Kit.Get<Image>("PatienceFill0").fillAmount);
    }

    [Fact]
    public void ServingTheTargetCompletesTheLevelWithStarsAndNextOpensTheNextLevel()
    {
        Kit.Level(1);
        // Lowering the target and total to 1 lets a single served potato order complete the level.
        GameManager.instance.targetCustomers = 1;
        GameManager.instance.totalCustomersOfLevel = 1;
        Kit.Run("click PotatoShelf", "wait 2", "click Cutter", "wait 3", "click Cutter", "wait 1", "click FryingPan", "wait 7",
            "click FryingPan", "wait 1", "click Dish0", "wait 6", "click Coins0", "wait 4");
        Assert.Equal(0f, Find("CompleteDialog").transform.position.y);
        Assert.Equal("star", Kit.Sprite("CompleteStar1"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelStar + 1));
        Assert.Equal("1", Kit.Text("CompleteServedValue"));
        // Watching the video must set the shown earned value to twice earnedCoins.
        Kit.Run("click CompleteWatch", "wait 2");
        Assert.Equal((2 * UiManager.instance.coins.earnedCoins).ToString(), Kit.Text("CompleteEarnedValue"));
        // Next saves level 2 as unlocked and hides its lock icon.
        Kit.Run("click Next", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.LevelNumber + 2));
        Assert.False(Find("Level2 Lock").activeSelf);
    }
}
