// Scene 0 jobs (menu, level selection, shop) and sound flags.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuStartsWithBannerMusicAndPlayOpensLevelSelection()
    {
        Kit.Start();
        Assert.Contains("[ad] banner shown", Kit.Log.ToString());
        Assert.Equal("mainMenu", SoundManager.instance.musicSource.clip.name);
        Assert.True(SoundManager.instance.musicSource.isPlaying);
        // The one-second waits let each menu change finish before activeSelf is read; the Back
        // click must bring the menu back and hide level selection again.
        Kit.Run("click Play", "wait 1");
        Assert.True(Kit.Find("LevelSelection").activeSelf);
        Kit.Run("click Back", "wait 1");
        Assert.True(Kit.Find("Menu").activeSelf);
        Assert.False(Kit.Find("LevelSelection").activeSelf);
    }

    [Fact]
    public void SavedProgressShowsStarsAndLocksAndALockedLevelCannotBeOpened()
    {
        // The two saved pairs set the key LevelNumber + 2 to 1 and levelStar + 1 to 2, and from
        // them level 1 must show two of three stars, level 2 its new mark and level 3 its lock.
        Kit.Start((GameConstants.LevelNumber + 2, 1), (GameConstants.levelStar + 1, 2));
        Kit.Run("click Play", "wait 1");
        Assert.True(Kit.Find("Level1 Star2").activeSelf);
        Assert.False(Kit.Find("Level1 Star3").activeSelf);
        Assert.True(Kit.Find("Level2 New").activeSelf);
        Assert.True(Kit.Find("Level3 Lock").activeSelf);
        // A click on a locked level must leave scene 0 loaded.
        Kit.Run("click Level3", "wait 1");
        Assert.Equal(0, Engine.loadedScene);
        // The instance is kept so the load below can be checked to reuse the same SoundManager
        // rather than a new one.
        var sound = SoundManager.instance;
        Kit.Run("click Level2", "wait 1");
        Assert.Equal(1, Engine.loadedScene);
        Assert.Same(sound, SoundManager.instance);
        Assert.Equal("gamePlay", SoundManager.instance.musicSource.clip.name);
        // The clicked Level2 is stored as 1, so the saved selected level number counts from zero
        // here.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.selectedLevelNumber));
    }

    [Fact]
    public void SidePanelsTogglesAndLinks()
    {
        Kit.Start();
        // The position is read before Options so the move of the side panel can be seen.
        Vector3 home = Kit.Find("Setting").transform.position;
        Kit.Run("click Options", "wait 1");
        Assert.NotEqual(home, Kit.Find("Setting").transform.position);
        // Sound and Music are each clicked once from their starting state, which leaves the saved
        // sound status at 0, the sound button on its soundOff sprite and the music stopped; the
        // three link buttons only add "[open url]" lines to the log.
        Kit.Run("click Setting", "click Sound", "click Music", "click Privacy", "click facebook", "click MoreApps");
        Assert.True(Kit.Find("SettingPanel").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.soundStatus));
        Assert.Equal("soundOff", Kit.Sprite("Sound"));
        Assert.False(SoundManager.instance.musicSource.isPlaying);
        string log = Kit.Log.ToString();
        Assert.Contains("[open url] http://studio.example/privacy-policy", log);
        Assert.Contains("[open url] https://social.example/facebook/studio", log);
        Assert.Contains("[open url] https://apps.example/more-apps", log);
        // After the wait, buttonSound must not start the sound source while sound is off.
        Kit.Run("wait 3");
        SoundManager.instance.buttonSound(1);
        Assert.False(SoundManager.instance.soundSource.isPlaying);
        // Escape is pressed after the settings panel closes, and it must write the exit ad line.
        Kit.Run("click CloseSetting", "key Escape");
        Assert.False(Kit.Find("SettingPanel").activeSelf);
        Assert.Contains("[ad] exit ad", Kit.Log.ToString());
    }

    [Fact]
    public void ShopPurchasesAnswerUnpaidAndAVideoAddsTwentyCoins()
    {
        Kit.Start();
        Kit.Run("click Store", "wait 3");
        // Three seconds after Store, the shop has slid to y 0.
        Assert.Equal(0f, Kit.Find("Shop").transform.position.y);
        // Each paid button must log "not paid" and leave isUnlockAll at 0, so of these clicks only
        // WatchVideo changes the saved coins, from 0 to 20.
        Kit.Run("click BuySmall", "click UnlockAll", "click RemoveAds", "click WatchVideo", "click ShopRight");
        Assert.Contains(": not paid", Kit.Log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isUnlockAll));
        Assert.Equal(20, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.Equal("20", Kit.Text("ShopCoins"));
        // After one ShopRight click the scrollbar must read 0.2, compared to three decimal places.
        Assert.Equal(0.2f, Kit.Get<Scrollbar>("ShopScroll").value, 3);
        Kit.Run("click ShopClose", "wait 2");
        Assert.False(Kit.Find("ShopParent").activeSelf);
    }

    [Fact]
    public void PaidRemoveAdsStopsBannersAndInterstitials()
    {
        Kit.Start();
        // PurchaseSuccessful is called directly as a paid remove-ads purchase, and the log is
        // cleared after it so only ads shown later can match.
        Kit.Get<Shop>("Shop").PurchaseSuccessful(GameConstants.removeAds);
        Kit.Log.GetStringBuilder().Clear();
        Kit.Run("click Play", "click Back", "key Escape");
        Assert.DoesNotContain("[ad] banner shown", Kit.Log.ToString());
        Assert.DoesNotContain("[ad] interstitial", Kit.Log.ToString());
        Assert.DoesNotContain("[ad] exit ad", Kit.Log.ToString());
    }
}
