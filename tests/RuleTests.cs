// Rules the jobs rest on: the cook's route, order matching, rewards, stars, the clock and sauces.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a level through Kit.Level, sometimes with saved PlayerPrefs pairs, and often
/// calls game methods or sets fields directly to check one rule.
/// </summary>
public class RuleTests
{
    [Fact]
    public void CookTakesTheShorterWayRoundTheRingAndTiesGoBackwards()
    {
        Kit.Level(1);
        var cook = Player.instance;
        // From node 1 on the ring of nodes 0 to 7, node 6 is three steps backward (0, 7, 6)
        // against five forward, and node 3 is two steps forward (2, 3).
        cook.sourceIndex = 1;
        Assert.Equal(new List<int> { 0, 7, 6 }, cook.shortestPathAlgorithm(6));
        Assert.Equal(new List<int> { 2, 3 }, cook.shortestPathAlgorithm(3));
        cook.sourceIndex = 0;
        // From node 0, node 4 is four steps either way, and the tie goes backward: 7, 6, 5, 4.
        Assert.Equal(new List<int> { 7, 6, 5, 4 }, cook.shortestPathAlgorithm(4));
        Kit.Run("click Cutter", "wait 0.5");
        // Half a second into the walk to the cutter the cook is in the turn-right state, and one
        // second later he stands idle at node 2.
        Assert.Equal(GameConstants.turnRight, cook.playerAnimation.GetInteger(GameConstants.stateOfPlayer));
        Kit.Run("wait 1");
        Assert.Equal(2, cook.sourceIndex);
        Assert.Equal(GameConstants.IdleFront, cook.playerAnimation.GetInteger(GameConstants.stateOfPlayer));
        // FryingPan is clicked 0.1 seconds after Oven, and one second later the cook stands at
        // node 3.
        Kit.Run("click Oven", "wait 0.1", "click FryingPan", "wait 1");
        Assert.Equal(cook.nodeObjects[3].transform.position, cook.transform.position);
    }

    [Fact]
    public void DishMarksOnlyTheFirstMatchingEntrySoTwinDishesNeedTwoEntries()
    {
        Kit.Level(1, (GameConstants.isUnlockAll, 1));
        var dish = CustomersManager.instance.servingDish[0];
        Kit.Run("wait 8");
        // The dish asks for two coffees; one serving changes only the first "C" to "Garbadge", so
        // a second coffee still finds the other "C".
        dish.assignItemsName(new List<string> { "C", "C" });
        Kit.Run("click CoffeeShelf", "wait 2", "click Dish0", "wait 2");
        Assert.Equal(new List<string> { "Garbadge", "C" }, dish.itemsName);
        Assert.Null(Player.instance.objectInLeftHand);
    }

    [Fact]
    public void EachServedCopyClearsItsOwnIconAndTheCustomerLeavesAndPaysOnce()
    {
        Kit.Level(1);
        var customer = CustomersManager.instance.customer[0];
        Kit.Run("wait 0.5");
        // The order is replaced with two coffees, and the coin wait is set to 0.2 seconds so the
        // coin pile can appear during the clicks below.
        customer.itemNames.Clear();
        customer.itemNames.AddRange(new[] { "C", "C" });
        customer.coinsAnimation.waitTime = 0.2f;
        Kit.Run("wait 4");
        CustomersManager.instance.itemRecievedOnCustomer(0, "C");
        Kit.Run("wait 0.5");
        CustomersManager.instance.itemRecievedOnCustomer(0, "C");
        // The second coffee must hide the second order icon, Order0Item1.
        Assert.False(Kit.Find("Order0Item1").activeSelf);
        // Forty rounds of a 0.1-second wait and a click on the coin pile must still count one
        // customer in and out, one served and 15 coins earned.
        for (int i = 0; i < 40; i++) Kit.Run("wait 0.1", "click Coins0");
        Assert.Equal(1, GameManager.instance.customersInAndOut);
        Assert.Equal(1, GameManager.instance.serveCustomers);
        Assert.Equal(15, UiManager.instance.coins.earnedCoins);
    }

    [Fact]
    public void RewardShrinksWithImpatienceAndStarsFollowTheServedShare()
    {
        Kit.Level(1);
        var customer = CustomersManager.instance.customer[0];
        // A customer who ate some food, with expression state 2, is sent back and must be rewarded
        // 5 coins.
        customer.isEatenSomeFood = true;
        customer.expressionState = 2;
        customer.sendCustomerBack();
        Assert.Equal(5, customer.coinsAnimation.customerReward);
        var score = UiManager.instance.score;
        // A score of 10 with 1 passed gives one star, and a second score of 10 with 3 passed gives
        // three stars and a full fill bar.
        score.addScore(10, 1);
        Kit.Run("wait 2");
        Assert.Equal(1, score.starCounter);
        score.addScore(10, 3);
        Kit.Run("wait 2");
        Assert.Equal(3, score.starCounter);
        Assert.Equal(1f, score.fillBarImage.fillAmount);
    }

    [Fact]
    public void StoppingTheClockCostsCoinsOnceAndNeedsEnoughOfThem()
    {
        Kit.Level(1, (GameConstants.totalCoins, 60));
        // Starting from 60 coins, the two clicks must charge only once, leaving 10, and the clock
        // fill must then stay frozen.
        Kit.Run("click StopClock", "click StopClock");
        Assert.Equal(10, PlayerPrefs.GetInt(GameConstants.totalCoins));
        float fill = Kit.Get<UnityEngine.UI.Image>("ClockFill1").fillAmount;
        Kit.Run("wait 2");
        Assert.Equal(fill, Kit.Get<UnityEngine.UI.Image>("ClockFill1").fillAmount);
        // With only 40 coins the click charges nothing and the clock is not stopped.
        Kit.Level(1, (GameConstants.totalCoins, 40));
        Kit.Run("click StopClock", "wait 2");
        Assert.Equal(40, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.False(UiManager.instance.clock.isStopTimePressed);
    }

    [Fact]
    public void SauceGoesOnlyOnCookedBaconAndNamesItWithMustard()
    {
        Kit.Level(1, (GameConstants.isUnlockAll, 1));
        // Mustard on raw bacon must not be taken, so the bacon stays in the left hand.
        Kit.Run("click BaconShelf", "wait 2", "click Mustard", "wait 2");
        Assert.NotNull(Player.instance.objectInLeftHand);
        // Once the bacon is cut, fried and then given mustard at SauceHolder1, it must be marked
        // as mustarded and named "BWS".
        Kit.Run("click Cutter", "wait 3", "click Cutter", "wait 1", "click FryingPan", "wait 7", "click FryingPan", "wait 1",
            "click Mustard", "wait 5", "click SauceHolder1", "wait 2");
        var bacon = Player.instance.objectInLeftHand.GetComponent<Bacon>();
        Assert.True(bacon.isMusturedPlaced);
        Assert.Equal("BWS", bacon.nameOfItem);
    }

    [Fact]
    public void LevelTwoOrdersNoodlesAndFriesAndRunsItsNoodleTutorial()
    {
        Kit.Level(2);
        Kit.Run("wait 6");
        // At level 2 the first customer must order "FS" and "N", and the tutorial must move on
        // from the shelf step to the boiling pan step after the noodles are taken.
        Assert.Equal(new List<string> { "FS", "N" }, CustomersManager.instance.customer[0].itemNames);
        Assert.Equal("Tap the noodles on the shelf.", Kit.Text("TutorialText"));
        Kit.Run("click NoodlesShelf", "wait 4");
        Assert.Equal("Put the noodles in the boiling pan.", Kit.Text("TutorialText"));
    }
}
