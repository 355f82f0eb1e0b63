// The host's part of the two scenes: the objects, child order, components, inspector fields and
// button listeners that the scripts expect, built in code in place of Unity's scene files.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Clicks, keys and waits all advance time in frames of this length, 1/30 s.
    /// </summary>
    public const float FrameLength = 1f / 30;

    public static void Register()
    {
        // Scene 0 is the menu and scene 1 the kitchen.
        Engine.RegisterScene(0, BuildMenu);
        Engine.RegisterScene(1, BuildKitchen);
    }

    // ---- helpers ----

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        // SetParent with false keeps local values, so x and y below are always relative to the
        // parent, or world coordinates when there is none.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        // Set last, so an inactive object is still fully placed and parented; children added later
        // stay hidden in the hierarchy while it is inactive.
        go.SetActive(active);
        return go;
    }

    static Image Img(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var image = Make(name, parent, x, y, active).AddComponent<Image>();
        // The sprite is named after the object, which is the name Show reports for it.
        image.sprite = new Sprite(name);
        return image;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component, new()
    {
        // Every component made through Add sits on an object that also has an Image.
        return Img(name, parent, x, y, active).gameObject.AddComponent<T>();
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        var button = Img(name, parent, 0, 0, active).gameObject.AddComponent<Button>();
        // A null listener leaves the button without one, as Lock and the level buttons use.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Text Txt(string name, GameObject parent, bool active = true)
    {
        // Text objects get no Image.
        return Make(name, parent, 0, 0, active).AddComponent<Text>();
    }

    static Sprite[] Sprites(string name, int count)
    {
        // Names are suffixed from 0, e.g. Sprites("dough", 3) gives dough0, dough1 and dough2.
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();
    }

    static GameObject[] Points(string name, GameObject parent, params float[] xy)
    {
        // Values are read as x,y pairs and the objects suffixed from 0; integer division drops an
        // unpaired last value, so seven values give three points.
        return Enumerable.Range(0, xy.Length / 2).Select(i => Make(name + i, parent, xy[2 * i], xy[2 * i + 1])).ToArray();
    }

    /// <summary>The sound manager of both scenes; the copy built with a later scene destroys itself.</summary>
    static void BuildSoundManager()
    {
        var root = Make("SoundManager");
        var manager = root.AddComponent<SoundManager>();
        manager.soundSource = Make("SoundSource", root).AddComponent<AudioSource>();
        manager.musicSource = Make("MusicSource", root).AddComponent<AudioSource>();
        // Each public AudioClip field is filled with the resource whose name equals the field's
        // name; fields of other types are untouched.
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(manager, Resources.Load<AudioClip>(field.Name));
    }

    // ---- scene 0: menu, level selection, shop ----

    static void BuildMenu()
    {
        BuildSoundManager();
        var menu = Make("MenuScript").AddComponent<Menu>();

        var canvas = Make("Canvas");
        menu.canvas = canvas;
        // The five place transforms are spaced two units apart along x = -8.
        menu.buttonPlaces = Make("ButtonPlaces", canvas, -8, -4).transform;
        menu.storePlace = Make("StorePlace", canvas, -8, -2).transform;
        menu.settingPlace = Make("SettingPlace", canvas, -8, 0).transform;
        menu.aboutPlace = Make("AboutPlace", canvas, -8, 2).transform;
        menu.moreAppsPlace = Make("MoreAppsPlace", canvas, -8, 4).transform;
        Btn("Options", canvas, menu.OpenButtons);
        // The shop's parent starts hidden and the panel sits at y 12 inside it.
        var shop = Make("ShopParent", null, 0, 0, false);
        var shopPanel = Make("Shop", shop, 0, 12).AddComponent<Shop>();
        menu.store = Btn("Store", canvas, shopPanel.clickOnShopButton).gameObject;
        menu.moreApps = Btn("MoreApps", canvas, menu.MoreApps).gameObject;
        menu.setting = Btn("Setting", canvas, () => menu.OpenPanel(0)).gameObject;
        menu.about = Btn("About", canvas, () => menu.OpenPanel(1)).gameObject;
        // All four side buttons start stacked at the world position of ButtonPlaces.
        foreach (var side in new[] { menu.store, menu.moreApps, menu.setting, menu.about }) side.transform.position = menu.buttonPlaces.position;
        // Each loop iteration captures its own media value, so each button passes its own name.
        foreach (var media in new[] { "facebook", "twitter", "youtube", "google+" }) Btn(media, canvas, () => menu.Social(media));
        var setting = Img("SettingPanel", canvas, 0, 0, false).gameObject;
        menu.sound = Btn("Sound", setting, menu.SoundToggle).gameObject;
        menu.music = Btn("Music", setting, menu.MusicToggle).gameObject;
        Btn("Privacy", setting, menu.PrivacyPolicy);
        Btn("CloseSetting", setting, () => menu.ClosePanel(0));
        var about = Img("AboutPanel", canvas, 0, 0, false).gameObject;
        Btn("CloseAbout", about, () => menu.ClosePanel(1));
        // Index 0 is the setting panel and 1 the about panel, matching the OpenPanel and
        // ClosePanel arguments above.
        menu.panels = new[] { setting, about };
        menu.soundOn = new Sprite("soundOn"); menu.soundOff = new Sprite("soundOff");
        menu.musicOn = new Sprite("musicOn"); menu.musicOff = new Sprite("musicOff");

        menu.menu = Img("Menu").gameObject;
        Btn("Play", menu.menu, menu.Play);
        menu.tomato1 = Img("Tomato1", menu.menu).gameObject;
        menu.tomato2 = Img("Tomato2", menu.menu).gameObject;
        foreach (var tomato in new[] { menu.tomato1, menu.tomato2 }) tomato.AddComponent<Animator>().enabled = false;
        // The two light images are also tagged with their own names.
        Img("Light1", menu.menu).tag = "Light1";
        Img("Light2", menu.menu).tag = "Light2";
        menu.particle = Make("MenuParticles", menu.menu);
        menu.particle.AddComponent<ParticleSystem>();

        var selection = Img("LevelSelection", null, 0, 0, false).gameObject;
        var screen = selection.AddComponent<SelectionScreen>();
        menu.levelSelection = screen.levelSelection = selection;
        screen.menu = menu.menu; screen.canvas = canvas;
        screen.scrolBarValue = Make("LevelScroll", selection).AddComponent<Scrollbar>();
        Btn("Back", selection, screen.Back);
        // One entry per level, read as dataNumbers[n - 1].
        int[] dataNumbers = { 2, 4, 6, 7, 9, 10, 12, 14, 16, 18, 20, 20 };
        for (int n = 1; n <= 12; n++)
        {
            // Level buttons get no listener here.
            var levelObject = Btn("Level" + n, selection, null).gameObject;
            levelObject.AddComponent<Animator>();
            var level = levelObject.AddComponent<Level>();
            // Integer division gives, e.g., level 1: time 110, 3 customers, target 2; level 12:
            // time 220, 7 customers, target 6; the target is always one less than the total.
            level.levelNumber = n; level.levelTime = 100 + 10 * n; level.totalCustomers = 3 + n / 3;
            level.targetCustomers = 2 + n / 3; level.numberForGiveData = dataNumbers[n - 1];
            // Children in order: number text, frame, bar, hidden New image, stars, hidden lock.
            Txt("Level" + n + " Number", levelObject).text = n.ToString();
            Img("Level" + n + " Frame", levelObject);
            Img("Level" + n + " Bar", levelObject);
            Img("Level" + n + " New", levelObject, 0, 0, false);
            var stars = Make("Level" + n + " Stars", levelObject);
            for (int s = 1; s <= 3; s++) Img("Level" + n + " Star" + s, stars, 0, 0, false);
            Img("Level" + n + " Lock", levelObject, 0, 0, false);
        }

        shopPanel.menu = menu;
        // Three positions at y 0, -12 and 12.
        shopPanel.positonObjects = Points("ShopPosition", shop, 0, 0, 0, -12, 0, 12);
        shopPanel.coinsText = Txt("ShopCoins", shopPanel.gameObject);
        shopPanel.wheelAnimation = new[] { Img("ShopWheel1", shopPanel.gameObject).gameObject.AddComponent<Animator>(), Img("ShopWheel2", shopPanel.gameObject).gameObject.AddComponent<Animator>() };
        shopPanel.scrollOfShop = Make("ShopScroll", shopPanel.gameObject).AddComponent<Scrollbar>();
        ShopButtons(shopPanel);
        Btn("ShopClose", shopPanel.gameObject, shopPanel.clickOnCrossButton);
    }

    static void ShopButtons(Shop shop)
    {
        // Used by both scenes, so the button names here are the same in the menu's shop and the
        // kitchen's shop.
        GameObject panel = shop.gameObject;
        Btn("BuySmall", panel, shop.clickOnSmallPackOfCoins);
        Btn("BuyMedium", panel, shop.clickOnMediumPackOfCoins);
        Btn("BuyLarge", panel, shop.clickOnLargePAckOfCoins);
        // Only these two buttons are stored on the shop.
        shop.unlockAllButton = Btn("UnlockAll", panel, shop.clickOnUnlockEverything).gameObject;
        shop.removeAdsButton = Btn("RemoveAds", panel, shop.clickOnRemoveAds).gameObject;
        Btn("WatchVideo", panel, shop.clickOnWatchVedio);
        Btn("ShopLeft", panel, shop.clickOnLeftButton);
        Btn("ShopRight", panel, shop.clickOnRightButton);
    }

    // ---- the host's commands ----

    /// <summary>A click as a pointer gives it: to an IPointerClickHandler (a Button fires its onClick).</summary>
    public static bool Click(string name)
    {
        return ExecuteEvents.Click(Engine.Find(name));
    }

    public static string Show(string name)
    {
        // A null result is reported as "name: none".
        GameObject go = Engine.Find(name);
        if (go == null) return name + ": none";
        // Always starts with the active state and world position; each later part is added only
        // when that component is present, in a fixed order.
        var s = new StringBuilder(name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
        var image = go.GetComponent<Image>();
        if (image != null) s.Append(" sprite " + (image.sprite == null ? "none" : image.sprite.name) + " fill " + image.fillAmount + " alpha " + image.color.a + (image.enabled ? "" : " (hidden)"));
        var text = go.GetComponent<Text>();
        if (text != null) s.Append(" text \"" + text.text + "\"");
        var button = go.GetComponent<Button>();
        // A button counts as clickable only when it is both enabled and interactable.
        if (button != null) s.Append(button.enabled && button.interactable ? " clickable" : " not clickable");
        var animator = go.GetComponent<Animator>();
        if (animator != null) s.Append(animator.enabled ? " animating" : " still");
        var scroll = go.GetComponent<Scrollbar>();
        if (scroll != null) s.Append(" scroll " + scroll.value);
        var audio = go.GetComponent<AudioSource>();
        if (audio != null) s.Append(" last " + (audio.lastPlayed == null ? "none" : audio.lastPlayed.name) + (audio.isPlaying ? " playing" : " silent"));
        return s.ToString();
    }
}
