// Scene 1 dialogs and buttons: pause, recipe book, unlocking, game-play ad, Escape, rate dialogue,
// tutorials and decor.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test begins with Kit.Level, which resets the engine, gives it a new log writer and reseeds
/// Random with 7, so prefs and log lines seen here come only from that test's own commands.
/// </summary>
public class DialogTests
{
    [Fact]
    public void PauseStopsTimeAndItsButtonsResumeToggleAndGoHome()
    {
        Kit.Level(1);
        Kit.Run("click PauseButton", "wait 1");
        Assert.Equal(0, Time.timeScale);
        // Kit.Log collects every engine output line since the level was started, so Contains
        // passes if the line appeared at any earlier point.
        Assert.Contains("[ad] interstitial 3", Kit.Log.ToString());
        // The asserts below expect the music toggle to write the pref, swap the icon, stop the
        // music source, restore time scale and close the pause panel, all in one click.
        Kit.Run("click PauseMusic", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // GetInt falls back to 1 when the key is missing, so reading 0 proves the toggle actually
        // saved music as off.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.musicStatus, 1));
        Assert.Equal("musicOff", Kit.Sprite("PauseMusicIcon"));
        Assert.False(SoundManager.instance.musicSource.isPlaying);
        Assert.False(Kit.Find("PauseParent").activeSelf);
        // Pause has to be opened again because the music toggle closed it.
        Kit.Run("click PauseButton", "wait 1", "click PauseSound", "wait 1");
        Assert.Equal("soundOff", Kit.Sprite("PauseSoundIcon"));
        Kit.Run("click PauseButton", "wait 1", "click Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // Resume is clicked 0.1 s after pausing instead of a full second, which checks that
        // resuming during the panel's opening still restores time scale and hides the panel.
        Kit.Run("click PauseButton", "wait 0.1", "click Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Kit.Find("PauseParent").activeSelf);
        // The home button is expected to load scene 0 with Menu active.
        Kit.Run("click PauseButton", "wait 1", "click PauseHome", "wait 1");
        Assert.Equal(0, Engine.loadedScene);
        Assert.True(Kit.Find("Menu").activeSelf);
    }

    [Fact]
    public void RecipeBookPausesUntilClosed()
    {
        Kit.Level(1);
        Kit.Run("click BookButton", "wait 1");
        Assert.Equal(0, Time.timeScale);
        // A y of 0 is the position these tests check for a shown panel; the rate dialog test
        // checks 12 once that dialog is dismissed.
        Assert.Equal(0f, Kit.Find("Recipe").transform.position.y);
        Kit.Run("click RecipeClose", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Kit.Find("RecipeParent").activeSelf);
        Kit.Run("click BookButton", "wait 0.1", "click RecipeClose", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Kit.Find("RecipeParent").activeSelf);
        // The book is reopened 0.1 s after closing, and the panel must still be active a second
        // later.
        Kit.Run("click BookButton", "wait 1", "click RecipeClose", "wait 0.1", "click BookButton", "wait 1");
        Assert.True(Kit.Find("RecipeParent").activeSelf);
    }

    [Fact]
    public void LockedItemIsBoughtWithCoinsOrTooFewCoinsOpenTheShop()
    {
        // 35 coins is below the 50-coin price checked later, so the first unlock attempt must
        // fail.
        Kit.Level(1, (GameConstants.totalCoins, 35));
        Kit.Run("click BreadShelf", "wait 2");
        Assert.Null(Player.instance.objectInLeftHand);
        Kit.Run("click CoffeeShelf", "wait 3");
        Assert.Null(Player.instance.objectInLeftHand);
        Kit.Run("click LockBread", "wait 1");
        Assert.Contains("You don't have enough coins", Kit.Text("UnlockInfo"));
        Kit.Run("click UnlockOk", "wait 3");
        Assert.Equal(0f, Kit.Find("GameShop").transform.position.y);
        // Watching the video and closing the shop raises the total from 35 to 55, which is enough
        // for the 50-coin unlock.
        Kit.Run("click WatchVideo", "wait 1", "click GameShopClose", "wait 2");
        Assert.False(Kit.Find("GameShopParent").activeSelf);
        Assert.Equal(55, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Kit.Run("click LockBread", "wait 1");
        Assert.Contains("50 coins", Kit.Text("UnlockInfo"));
        Kit.Run("click UnlockOk", "wait 1");
        // 55 − 50 = 5 coins remain after the purchase.
        Assert.Equal(5, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.Equal(1, PlayerPrefs.GetInt("BreadisUnlocked"));
        Assert.False(Kit.Find("LockBread").activeSelf);
        Kit.Run("click BreadShelf", "wait 2");
        Assert.NotNull(Player.instance.objectInLeftHand);
    }

    [Fact]
    public void LevelUnlocksItsOwnItemAndSavedUnlocksStay()
    {
        // The saved CoffeeisUnlocked keeps Coffee active, level 2 unlocks Noodles and saves its
        // key, and Bread, which has neither a saved pref nor this level, stays locked.
        Kit.Level(2, ("CoffeeisUnlocked", 1));
        Assert.True(Kit.Find("Coffee").activeSelf);
        Assert.False(Kit.Get<ShelfItem>("Noodles").isLocked);
        Assert.Equal(1, PlayerPrefs.GetInt("NoodlesisUnlocked"));
        Assert.True(Kit.Get<ShelfItem>("Bread").isLocked);
    }

    [Fact]
    public void GamePlayAdButtonFromLevelThreeAndEscapeShowAds()
    {
        Kit.Level(2);
        Assert.False(Kit.Get<Button>("AdButton").enabled);
        Kit.Level(3);
        // Escape is pressed straight after the click with no wait, and both ad lines are expected
        // in the log.
        Kit.Run("click AdButton", "key Escape");
        Assert.Contains("[ad] interstitial 5", Kit.Log.ToString());
        Assert.Contains("[ad] exit ad", Kit.Log.ToString());
        Kit.Run("wait 2.5");
        Assert.True(Kit.Get<Animator>("AdIcon").enabled);
    }

    [Fact]
    public void RateDialogueAfterFourResultsSendsMailOrOpensTheStore()
    {
        // With AdsCounter already at 3, the forced failure is the fourth result, which is the
        // point where the rate dialog is expected.
        Kit.Level(1, ("AdsCounter", 3));
        GameManager.instance.gameComplete.levelFailed();
        Kit.Run("wait 2");
        Assert.Equal(0f, Kit.Find("RateDialog").transform.position.y);
        Kit.Run("click DontLike", "wait 1");
        Assert.Contains("[open url] mailto:", Kit.Log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("isGameRate"));
        Assert.Equal(12f, Kit.Find("RateDialog").transform.position.y);
    }

    [Fact]
    public void LevelOneTutorialTypesItsLinesAndPointsTheHand()
    {
        Kit.Level(1);
        // Six seconds on top of Kit.Level's four lets the first tutorial line finish typing, since
        // the full string is compared.
        Kit.Run("wait 6");
        Assert.Equal("A customer! Tap the potatoes on the shelf.", Kit.Text("TutorialText"));
        Assert.Equal(Kit.Find("PotatoShelf").transform.position, Kit.Find("TutorialHand").transform.position);
        Kit.Run("click PotatoShelf", "wait 4");
        Assert.Equal("Take the potatoes to the cutter.", Kit.Text("TutorialText"));
        Kit.Run("click Cutter", "wait 0.4");
        Assert.False(Kit.Find("TutorialBg2").activeSelf);
        Assert.False(Kit.Find("TutorialHand").activeSelf);
        // The hand sprite must stay the same over six 0.1 s steps, showing that the hand no longer
        // animates while hidden.
        string hand = Kit.Sprite("TutorialHand");
        for (int i = 0; i < 6; i++)
        {
            Kit.Run("wait 0.1");
            Assert.Equal(hand, Kit.Sprite("TutorialHand"));
        }
    }

    [Fact]
    public void DucksSwimAndTheGlowPulses()
    {
        Kit.Level(1);
        Vector3 before = Kit.Find("Duck").transform.position;
        Kit.Run("wait 1");
        Assert.NotEqual(before, Kit.Find("Duck").transform.position);
        float alpha = Kit.Get<Image>("Glow").color.a;
        Kit.Run("wait 0.5");
        Assert.NotEqual(alpha, Kit.Get<Image>("Glow").color.a);
    }
}
