// Scene 1, the kitchen level, built in code (see Scenes.cs). The cook walks a ring of eight nodes:
// 0 serving plates and dustbin, 1 shelves, 2 cutter, 3 frying pan and grill, 4 boiling pan and
// juicer, 5 mixture, oven and cupcake holders, 6 rolling pan, sauces and coffee, 7 dishes and fridge.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Set at the start of BuildKitchen before any listener below reads it, and overwritten each
    /// time the kitchen is built.
    /// </summary>
    static GameManager game;

    /// <summary>A clickable station; with a clock its children are [firstChild,] clock → face → (back, fill).</summary>
    static T Station<T>(string name, GameObject parent, float x, float y, int node, string firstChild = null, bool timed = true) where T : Machine, new()
    {
        // Add<T> puts the component on an object that already has an Image whose sprite is named
        // after the station, so every station is a visible image placed at (x, y) under parent.
        var machine = Add<T>(name, parent, x, y);
        // The ring node the cook walks to for this station, one of the eight indexes set on the
        // cook in BuildKitchen.
        machine.destinitionIndex = node;
        // Made before the clock, so when given it is child 0 and the clock follows it; the sauce
        // holders rely on that index.
        if (firstChild != null) Img(firstChild, machine.gameObject);
        // Untimed stations stop here, so their clock, clockCirculerImages and clockAnimation
        // fields are left unset.
        if (!timed) return machine;
        // The clock object starts inactive, one unit above the station.
        machine.clock = Make(name + "Clock", machine.gameObject, 0, 1, false);
        var face = Make(name + "ClockFace", machine.clock);
        Img(name + "ClockBack", face);
        Img(name + "ClockFill", face);
        // Two ring sprites, clockRing0 and clockRing1, from the Sprites helper.
        machine.clockCirculerImages = Sprites("clockRing", 2);
        // The Animation sits on the clock object itself, not on the station.
        machine.clockAnimation = machine.clock.AddComponent<Animation>();
        return machine;
    }

    static ParticleSystem Particles(string name, GameObject parent, bool active = true)
    {
        // A bare object at the parent's origin with no Image, unlike the stations; active decides
        // whether it starts enabled.
        return Make(name, parent, 0, 0, active).AddComponent<ParticleSystem>();
    }

    /// <summary>A shelf whose base object carries the item script; the cook takes clones of it.</summary>
    static T Shelf<T>(string name, GameObject parent, float x, float y, int node, float wait = 0) where T : ShelfItem, new()
    {
        // The shelf is an untimed station named with a "Shelf" suffix, so Shelf("Potato", ...)
        // yields the object PotatoShelf, the name the tutorial later looks up.
        var shelf = Station<Shelf>(name + "Shelf", parent, x, y, node, null, false);
        shelf.tickMark = new Sprite("tickMark");
        // Read after Station has built the Image, so this is the sprite named after the shelf
        // object itself.
        shelf.originalImage = shelf.GetComponent<Image>().sprite;
        // The fridge items pass 0.3; every other shelf keeps the default 0.
        shelf.waitForNecessaryThingsDone = wait;
        // The item is a child of the shelf at its origin; the caller gets the item, not the shelf,
        // so item.transform.parent is the shelf.
        var item = Add<T>(name, shelf.gameObject);
        shelf.baseObject = item.gameObject;
        return item;
    }

    /// <summary>The lock over an item: a button that asks UnlockItemManager to sell it.</summary>
    static GameObject Lock(GameObject item, int price)
    {
        // Placed under the item's parent (the shelf for shelf items, the kitchen for stations) and
        // built with no listener, so unlockItem added next is its only one.
        var unlock = Btn("Lock" + item.name, item.transform.parent.gameObject, null).gameObject.AddComponent<UnlockItems>();
        unlock.GetComponent<Button>().onClick.AddListener(unlock.unlockItem);
        unlock.itemToUnlock = item;
        unlock.priceOfItem = price;
        // Shelf items are marked locked; non-coffee shelf items stay visible at half alpha, while
        // the coffee and any object without a ShelfItem are deactivated instead.
        var shelfItem = item.GetComponent<ShelfItem>();
        if (shelfItem != null) shelfItem.isLocked = true;
        if (shelfItem != null && shelfItem.GetComponent<Coffee>() == null)
            shelfItem.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        else item.SetActive(false);
        // Returns the lock button object, which BuildKitchen collects in level order.
        return unlock.gameObject;
    }

    static Text Labelled(string name, GameObject parent)
    {
        // The row holds two Text children: a label showing the row's own name and a value left for
        // the game to fill; only the value is returned.
        var row = Make(name, parent);
        Txt(name + "Label", row).text = name;
        return Txt(name + "Value", row);
    }

    static void BuildKitchen()
    {
        // Built before anything else in the scene, as BuildMenu also does.
        BuildSoundManager();
        var root = Make("GameManager");
        game = root.AddComponent<GameManager>();
        // OrderData gets no fields set here.
        root.AddComponent<OrderData>();
        var kitchen = Make("Kitchen");

        // the cook and the ring of nodes
        var player = Img("Player", kitchen).gameObject;
        player.AddComponent<Canvas>();
        var cook = player.AddComponent<Player>();
        cook.playerAnimation = player.AddComponent<Animator>();
        // Both hands start empty.
        cook.isLeftHandFree = cook.isRightHandFree = true;
        // Hand anchors sit half a unit to either side of the player.
        cook.rightHandObjectPosition = Make("RightHand", player, 0.5f, 0);
        cook.leftHAndObjectPosition = Make("LeftHand", player, -0.5f, 0);
        // Eight x,y pairs give Node0 to Node7 at (0,0), (2,0), (4,0), (4,2), (4,4), (2,4), (0,4),
        // (0,2): a square of side 4 walked in order, so node i and node i+1 are always two units
        // apart and node 7 closes back to node 0.
        cook.nodeObjects = Points("Node", kitchen, 0, 0, 2, 0, 4, 0, 4, 2, 4, 4, 2, 4, 0, 4, 0, 2);
        // Indexes 0 to 7, matching each node's position in nodeObjects.
        cook.nodeIndexes = Enumerable.Range(0, 8).ToArray();
        // Two points on the left side at heights 1 and 3, between nodes 0 and 7 and between nodes
        // 7 and 6.
        cook.changeLayerObjects = Points("LayerLine", kitchen, 0, 1, 0, 3);
        // The centre table sits at (2,2), the middle of the node square.
        cook.centerTable = Img("CenterTable", kitchen, 2, 2).gameObject;
        cook.centerTable.AddComponent<Canvas>();

        // node 0: serving plates and dustbin
        var plates = root.AddComponent<ServingPlateManager>();
        // Both plates are untimed stations at node 0, held by the manager in this order.
        plates.servingPlate = new[] { Station<ServingPlate>("ServingPlate1", kitchen, -1, -1, 0, null, false), Station<ServingPlate>("ServingPlate2", kitchen, 0, -1, 0, null, false) };
        var dustbin = Station<Dustbin>("Dustbin", kitchen, 1, -1, 0, null, false);
        // Sprites dustbin0 and dustbin1.
        dustbin.dustbinImages = Sprites("dustbin", 2);
        dustbin.trashedImagePosition = Make("TrashedPosition", dustbin.gameObject);

        // node 1: shelves
        Shelf<Potata>("Potato", kitchen, 1, -2, 1);
        var noodles = Shelf<Noodles>("Noodles", kitchen, 2, -2, 1);
        var bread = Shelf<Bread>("Bread", kitchen, 3, -2, 1);
        var chicken = Shelf<Chicken>("Chicken", kitchen, 1, -3, 1);
        chicken.isRoastedChicken = true;
        var eggs = Shelf<Eggs>("Eggs", kitchen, 2, -3, 1);
        var bacon = Shelf<Bacon>("Bacon", kitchen, 3, -3, 1);
        var milk = Shelf<MilkAndFlour>("MilkAndFlour", kitchen, 1, -4, 1);
        var dough = Shelf<Dough>("Dough", kitchen, 2, -4, 1);

        // node 2: cutter, whose clip fades the item into its cut form and then finishes
        var cutter = Station<Cutter>("Cutter", kitchen, 6, 0, 2, null, false);
        // Like the other machine managers below, the cutter manager holds a one-element array.
        root.AddComponent<CutterManager>().cutter = new[] { cutter };
        // Sprites cut0 to cut3.
        cutter.newFormOfCuttingObjects = Sprites("cut", 4);
        cutter.bbqInStick = new Sprite("bbqInStick");
        // Both single knives start inactive, while the double knife starts shown.
        cutter.singleKnife = new[] { Img("SingleKnife1", cutter.gameObject, 0, 0, false).gameObject, Img("SingleKnife2", cutter.gameObject, 0, 0, false).gameObject };
        cutter.doubleKnife = Img("DoubleKnife", cutter.gameObject).gameObject;
        cutter.CuttingObjectUseForOpacity = Img("CuttingOverlay", cutter.gameObject).gameObject;
        // The overlay starts fully transparent, at alpha 0.
        cutter.CuttingObjectUseForOpacity.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        var cutting = new AnimationClip { length = 1 };
        // Nine events at 0.1, 0.2, ... 0.9 s call changeOpacityOfCuttingObject, then one at 1 s,
        // the clip's full length, calls animationCompleted: ten events in all.
        for (int i = 1; i <= 9; i++) cutting.AddEvent(new AnimationEvent { time = i / 10f, functionName = "changeOpacityOfCuttingObject" });
        cutting.AddEvent(new AnimationEvent { time = 1, functionName = "animationCompleted" });
        // The clip is set on an Animation added to the cutter object itself.
        cutter.gameObject.AddComponent<Animation>().clip = cutting;

        // node 3: frying pan and grill
        var pan = Station<FryingPan>("FryingPan", kitchen, 6, 1, 3);
        root.AddComponent<FryingPanManager>().fryingPan = new[] { pan };
        pan.cookedImagesOfFryingItems = new[] { new Sprite("FS"), new Sprite("BS"), new Sprite("EGG") };
        pan.burntImage = new Sprite("burntFried");
        pan.FryingPanLid = Img("FryingPanLid", pan.gameObject).gameObject;
        // The lid animation is on the lid object, not on the pan.
        pan.fryingPanAnimation = pan.FryingPanLid.AddComponent<Animation>();
        pan.smoke = Particles("FryingPanSmoke", pan.gameObject);
        // The grill shares node 3 with the pan and is timed too.
        var grill = Station<Grill>("Grill", kitchen, 6, 2, 3);
        root.AddComponent<GrillManager>().grill = new[] { grill };
        grill.newFormOfGrilledObjects = new[] { new Sprite("BBQ"), new Sprite("SR"), new Sprite("SWN") };
        grill.burntImage = new Sprite("burntGrilled");
        grill.GrilledObjectUseForOpacity = Img("GrillOverlay", grill.gameObject).gameObject;
        grill.smoke = Particles("GrillSmoke", grill.gameObject);

        // node 4: boiling pan and juice shaker (locked until level 8)
        var boiling = Station<BoilingPan>("BoilingPan", kitchen, 6, 4, 4);
        root.AddComponent<BoilingPanManager>().boilingPan = new[] { boiling };
        boiling.boilNoodleImage = new Sprite("boiledNoodles");
        boiling.burntNoodlesImage = new Sprite("burntNoodles");
        boiling.itemInPlayerHand = new Sprite("N");
        // The lid starts hidden.
        boiling.boilingPanLid = Img("BoilingPanLid", boiling.gameObject, 0, 0, false).gameObject;
        boiling.panLidAnimation = boiling.boilingPanLid.AddComponent<Animation>();
        boiling.smoke = Particles("BoilingPanSmoke", boiling.gameObject);
        // The juicer has no clock and stands at node 4 beside the boiling pan.
        var juicer = Station<JuiceShaker>("JuiceShaker", kitchen, 5, 5, 4, null, false);
        root.AddComponent<JuiceShakerManager>().juiceShaker = new[] { juicer };
        // Fruits start hidden; the glass is shown and takes the juice layer image as its child.
        juicer.fruits = Img("JuicerFruits", juicer.gameObject, 0, 0, false).gameObject;
        juicer.glass = Img("JuicerGlass", juicer.gameObject).gameObject;
        Img("JuicerJuiceLayer", juicer.glass);
        juicer.glassImage = new Sprite("glass");
        // fruit0 to fruit2 and juiceLayer0 to juiceLayer2 give three entries each, the same count
        // as glassWithJuice.
        juicer.fruitsImages = Sprites("fruit", 3);
        juicer.glassWithJuice = new[] { new Sprite("GJ"), new Sprite("OJ"), new Sprite("SJ") };
        juicer.juiceLayerForMakeJuice = Sprites("juiceLayer", 3);
        juicer.tick = new Sprite("tick");
        // Three particle systems, JuicerDrops1 to JuicerDrops3, all children of the juicer.
        juicer.drops = Enumerable.Range(1, 3).Select(i => Particles("JuicerDrops" + i, juicer.gameObject)).ToArray();

        // node 5: cupcake mixture, oven and cupcake holders
        var mixture = Station<CupCakeMixture>("CupCakeMixture", kitchen, 4, 6, 5, "MixtureBowl");
        root.AddComponent<CupCakeMixtureManager>().cupCakeMixture = new[] { mixture };
        mixture.cupCakeImage = new Sprite("cupCakeBatter");
        mixture.mixtureSteels = Sprites("mixtureSteel", 2);
        mixture.milkNFlour = Sprites("milkNFlour", 2);
        mixture.powderImage = Sprites("powder", 3);
        mixture.bowlImages = Sprites("bowl", 2);
        // The powder and milkNPowder images start hidden; the steel is shown.
        mixture.powder = Img("MixturePowder", mixture.gameObject, 0, 0, false).gameObject;
        mixture.mixtureSteelObject = Img("MixtureSteel", mixture.gameObject).gameObject;
        mixture.milkNPowder = Img("MilkNPowder", mixture.gameObject, 0, 0, false).gameObject;
        mixture.dust = Particles("MixtureDust", mixture.gameObject);
        // Gives the milk-and-flour shelf item a direct reference to the mixture station.
        milk.cupCakeMixture = mixture;
        // The oven is timed and belongs to node 5.
        var oven = Station<Oven>("Oven", kitchen, 3, 6, 5);
        root.AddComponent<OvenManager>().oven = new[] { oven };
        oven.ovenLid = Img("OvenLid", oven.gameObject).gameObject;
        oven.bakedImages = new[] { new Sprite("GC"), new Sprite("CCB"), new Sprite("CCN"), new Sprite("P") };
        oven.burntImage = new Sprite("burntBaked");
        // Sprites ovenDoor0 and ovenDoor1.
        oven.ovenDoorToggle = Sprites("ovenDoor", 2);
        oven.objectUseForOpacity = Img("OvenOverlay", oven.gameObject).gameObject;
        // The same holder manager also receives the sauce holders below.
        var holders = root.AddComponent<PlaceHolderManager>();
        // Two untimed cupcake holders at node 5, one above the other.
        holders.placeHoldersForCupCakes = new[] { Station<PlaceHoldersForCupCake>("CupCakeHolder1", kitchen, 5, 6, 5, null, false), Station<PlaceHoldersForCupCake>("CupCakeHolder2", kitchen, 5, 7, 5, null, false) };

        // node 6: rolling pan, the three sauces (nutella locked until level 11), sauce holders, coffee
        var rolling = Station<RoulingPan>("RoulingPan", kitchen, 0, 6, 6, null, false);
        rolling.doughAnimationImages = Sprites("dough", 3);
        rolling.roulingStickAnimationImages = Sprites("roulingStick", 3);
        rolling.roulingStick = Img("RoulingStick", rolling.gameObject).gameObject;
        rolling.pizzaInPlayerHand = new Sprite("pizzaBase");
        rolling.dust = Particles("RoulingDust", rolling.gameObject);
        // Select's index places the sauces at (-2, 4), (-2, 5) and (-2, 6) in the order Ketchup,
        // Mustard, Nutella, all as untimed Kitchup stations at node 6.
        var sauces = new[] { "Ketchup", "Mustard", "Nutella" }.Select((s, i) => Station<Kitchup>(s, kitchen, -2, 4 + i, 6, null, false)).ToArray();
        // Each flag is set on the station at the matching index, so sauces[2] is the Nutella
        // station locked later.
        sauces[0].isKitchup = true; sauces[1].isMustured = true; sauces[2].isNuttela = true;
        root.AddComponent<KitchupManager>().kitchup = sauces;
        // Same three coordinates and same parent as the sauces, so these points mark where each
        // sauce station starts.
        var sauceOriginals = Points("SauceOriginal", kitchen, -2, 4, -2, 5, -2, 6);
        holders.placeHolderForSauces = Enumerable.Range(1, 2).Select(i =>
        {
            // For i = 1 and 2 this gives holders at (-1, 5) and (-1, 7), each with its
            // SauceOverlay image made first so it is child 0.
            var holder = Station<PlaceHoldersForSauces>("SauceHolder" + i, kitchen, -1, 3 + 2 * i, 6, "SauceOverlay" + i, false);
            // Hides the overlay just made, the holder's child 0.
            holder.transform.GetChild(0).gameObject.SetActive(false);
            // Each holder gets its own array of the three sauce objects, in sauce order.
            holder.sauces = sauces.Select(s => s.gameObject).ToArray();
            holder.saucesPosition = Make("SaucePouring" + i, holder.gameObject, 0, 1);
            // Both holders share the one sauceOriginals array.
            holder.sauceOriginalPositions = sauceOriginals;
            holder.cupCakePlace = Make("SauceCupCakePlace" + i, holder.gameObject, 0, -0.2f);
            // Four item sprites per holder, made anew for each.
            holder.itemImages = new[] { new Sprite("CCN"), new Sprite("SWN"), new Sprite("FWS"), new Sprite("BWS") };
            return holder;
        }).ToArray();
        // The coffee is built as a shelf at node 6 with no wait.
        var coffee = Shelf<Coffee>("Coffee", kitchen, -1, 2, 6);
        // Marked cooked from the start.
        coffee.nameOfItem = "C"; coffee.isCooked = true;
        coffee.cupAnimation = Sprites("coffeeCup", 2);
        coffee.coffeeAnimation = coffee.gameObject.AddComponent<Animation>();
        coffee.smoke = Particles("CoffeeSmoke", coffee.gameObject);
        root.AddComponent<CoffeeManager>().coffee = new[] { coffee };

        // node 7: the fridge with its sliding doors and door items
        var fridge = Img("Fridge", kitchen, -3, 0).gameObject;
        // The doors start half a unit to either side of the fridge centre.
        var doors = new[] { Img("FridgeDoorLeft", fridge, -0.5f, 0).gameObject, Img("FridgeDoorRight", fridge, 0.5f, 0).gameObject };
        // Two points at the doors' starting spots.
        var doorsPositions = Points("FridgeDoorPosition", fridge, -0.5f, 0, 0.5f, 0);
        // Every fridge item is a node 7 shelf with a 0.3 wait and gets the same doors and
        // doorsPositions arrays, so all seven share the two door objects.
        var grapes = Shelf<Grapes>("Grapes", fridge, -1, 1, 7, 0.3f); grapes.doors = doors; grapes.doorsPositions = doorsPositions;
        var orange = Shelf<Orange>("Orange", fridge, 1, 1, 7, 0.3f); orange.doors = doors; orange.doorsPositions = doorsPositions;
        var strawbery = Shelf<Strawbery>("Strawbery", fridge, 1, 0, 7, 0.3f); strawbery.doors = doors; strawbery.doorsPositions = doorsPositions;
        var banana = Shelf<Banana>("Banana", fridge, -1, 0, 7, 0.3f); banana.doors = doors; banana.doorsPositions = doorsPositions;
        var blue = Shelf<BlueBottle>("BlueBottle", fridge, -1, -1, 7, 0.3f); blue.doors = doors; blue.doorsPositions = doorsPositions;
        var yellow = Shelf<YellowBottle>("YellowBottle", fridge, -1, -2, 7, 0.3f); yellow.doors = doors; yellow.doorsPositions = doorsPositions;
        var green = Shelf<GreenBottle>("GreenBottle", fridge, 1, -1, 7, 0.3f); green.doors = doors; green.doorsPositions = doorsPositions;

        // customers with their dishes and coins
        var customers = root.AddComponent<CustomersManager>();
        // Three enter points, the first two both at (-12, 9) and the third at (12, 9); with no
        // parent these are world positions.
        var enter = Points("CustomerEnter", null, -12, 9, -12, 9, 12, 9);
        // Seats at x = -2, 2 and 6, all at y 9.
        var sitting = Points("CustomerSeat", null, -2, 9, 2, 9, 6, 9);
        // Both arrays have three slots filled by the loop's index, so customer i and dish i share
        // an index.
        customers.customer = new Customer[3];
        customers.servingDish = new ServingDish[3];
        for (int i = 0; i < 3; i++)
        {
            // Each customer is a plain object with no parent and no Image.
            var seat = Make("Customer" + i).AddComponent<Customer>();
            seat.customerNumber = i;
            seat.customersEnterPositions = enter; seat.customersSittingPositions = sitting;
            // Five sprites each for body, arms and shirt, e.g. body0 to body4.
            seat.bodies = Sprites("body", 5); seat.arms = Sprites("arms", 5); seat.shirtLayers = Sprites("shirt", 5);
            seat.eat = Sprites("eat", 2); seat.speak = Sprites("speak", 2); seat.expresrrions = Sprites("expression", 3);
            // The body starts hidden at its customer's enter x (for i = 2, x = 12) and y 9.
            var body = Img("Body" + i, seat.gameObject, enter[i].transform.position.x, 9, false).gameObject;
            // The order box is the body's child 0 and starts hidden, two units above it.
            var box = Img("OrderBox" + i, body, 0, 2, false).gameObject;
            var icons = Make("Order" + i, box, 0, 0, false);
            // Two order item images side by side at x 0 and 1 inside the hidden Order object.
            for (int k = 0; k < 2; k++) Add<OrderItem>("Order" + i + "Item" + k, icons, k, 0, false).name = "";
            Txt("Thinking" + i, box, false);
            // Made after the order box, so arms, shirt and face are the body's children 1 to 3.
            Img("Arms" + i, body); Img("Shirt" + i, body); Img("Face" + i, body);
            // Dish i sits under its seat's x at y 7 and belongs to node 7; e.g. Dish0 at x -2, the
            // name the tutorial looks up.
            var dish = Station<ServingDish>("Dish" + i, seat.gameObject, sitting[i].transform.position.x, 7, 7, null, false);
            dish.servingDishNumber = i;
            Make("DishPlace" + i, dish.gameObject);
            // The dish is deactivated only after DishPlace is added as its child.
            dish.gameObject.SetActive(false);
            // The patience fill sits inside a hidden Patience object.
            Img("PatienceFill" + i, Make("Patience" + i, seat.gameObject, 0, 0, false));
            // The coin slot has no parent and starts hidden at the seat's x, y 7.
            var slot = Img("CoinsSlot" + i, null, sitting[i].transform.position.x, 7, false).gameObject;
            var coins = Add<CoinsAnimation>("Coins" + i, slot);
            coins.coinsAnimation = coins.gameObject.AddComponent<Animation>();
            // Coin particles start inactive.
            coins.coinsParticles = Particles("CoinsParticles" + i, coins.gameObject, false);
            coins.customerNumber = i; coins.waitTime = 1;
            // Links the customer to its own coin animation, which carries the same customerNumber.
            seat.coinsAnimation = coins;
            customers.customer[i] = seat;
            customers.servingDish[i] = dish;
        }

        // score bar, coins, clock and buttons
        var ui = Make("UI", null, 0, 11);
        var uiManager = ui.AddComponent<UiManager>();
        uiManager.coins = Make("CoinsBar", ui).AddComponent<Coins>();
        uiManager.coins.coinsText = Txt("CoinsText", uiManager.coins.gameObject);
        uiManager.coins.coinsAnimation = uiManager.coins.gameObject.AddComponent<Animation>();
        uiManager.score = Make("ScoreBar", ui).AddComponent<Score>();
        uiManager.score.scoreText = Txt("ScoreText", uiManager.score.gameObject);
        uiManager.score.starsImages = Enumerable.Range(1, 3).Select(s => Img("ScoreStar" + s, uiManager.score.gameObject)).ToArray();
        uiManager.score.star = new Sprite("star");
        uiManager.score.fillBarImage = Img("ScoreFill", uiManager.score.gameObject);
        // The score bar starts empty.
        uiManager.score.fillBarImage.fillAmount = 0;
        uiManager.clock = Make("LevelClock", ui).AddComponent<Clock>();
        uiManager.clock.fillObjects = new[] { Img("ClockFill1", uiManager.clock.gameObject).gameObject, Img("ClockFill2", uiManager.clock.gameObject).gameObject };
        // Each press calls stopTime(50) on the level clock.
        Btn("StopClock", ui, () => uiManager.clock.stopTime(50));
        uiManager.levelText = Txt("LevelText", ui);
        var adButton = Btn("AdButton", ui, game.clickOnAdButtonFromGamePlay);
        // The ad button and, below, its icon's animator start disabled.
        adButton.enabled = false;
        var ad = Img("AdIcon", adButton.gameObject).gameObject.AddComponent<GamePlayAd>();
        ad.gameObject.AddComponent<Animator>().enabled = false;
        ad.particles = Particles("AdParticles", ad.gameObject, false);
        ad.delayInAnimation = 2;

        // goal panel, ready-to-play action, tutorial and rate dialogue
        game.targetScreenPositions = Points("GoalPosition", null, 0, 0, 0, 12);
        // The panel's parent starts inactive, so the panel is hidden until that parent is shown.
        var goal = Img("GoalPanel", Make("GoalParent", null, 0, 0, false), 0, 12).gameObject;
        Txt("GoalTitle", goal).text = "Goal";
        // Adds four label/value rows; the returned value texts are not kept here.
        foreach (var row in new[] { "GoalLevel", "GoalCustomers", "GoalTarget", "GoalTime" }) Labelled(row, goal);
        // The play button starts disabled.
        Btn("GoalPlay", goal, game.clickOnPlayButtonOfTargetScreen).enabled = false;
        game.targetScreen = goal;
        var ready = Make("ReadyToPlay", null, 0, 0, false).AddComponent<ReadyToPlayAction>();
        // The pan starts eight units below and the lid eight units above the ready object.
        ready.boilingPanAndLid = new[] { Img("IntroPan", ready.gameObject, 0, -8).gameObject, Img("IntroLid", ready.gameObject, 0, 8).gameObject };
        // Vegetables at x = -1, 0 and 1 for i = 1 to 3, all at y 8.
        ready.thingsToDrop = Enumerable.Range(1, 3).Select(i => Img("IntroVegetable" + i, ready.gameObject, i - 2, 8).gameObject).ToArray();
        // Five points: (0,0), (0,0.5), (0,1), (0,8) and (0,-8).
        ready.positionObjects = Points("IntroPosition", ready.gameObject, 0, 0, 0, 0.5f, 0, 1, 0, 8, 0, -8);
        game.readyToPlayAction = ready;
        var tutorial = Make("Tutorial").AddComponent<Tutorial>();
        tutorial.hand = Img("TutorialHand", tutorial.gameObject, 0, 0, false).gameObject;
        tutorial.dumy = Make("TutorialDumy", tutorial.gameObject);
        tutorial.handImages = Sprites("hand", 2);
        // The tutorial character starts hidden at x -12.
        game.characterForTutorial = Img("TutorialGirl", tutorial.gameObject, -12, 0, false).gameObject;
        // The text lives in a hidden bubble that is a child of the character.
        game.textOfCharecter = Txt("TutorialText", Img("TutorialBubble", game.characterForTutorial, 0, 0, false).gameObject);
        // Three positions at x -12, 12 and -6.
        game.characterForTutorialPositions = Points("TutorialGirlPosition", tutorial.gameObject, -12, 0, 12, 0, -6, 0);
        // Six and four hidden backgrounds, named TutorialBg0 to 5 and TutorialBgTwo0 to 3.
        game.tutorialBGs = Enumerable.Range(0, 6).Select(i => Img("TutorialBg" + i, tutorial.gameObject, 0, 0, false).gameObject).ToArray();
        game.tutorialBGs2 = Enumerable.Range(0, 4).Select(i => Img("TutorialBgTwo" + i, tutorial.gameObject, 0, 0, false).gameObject).ToArray();
        // Nine lines in each array; both end with the same three lines.
        game.sequenceOfText = new[] { "Welcome to the kitchen!", "A customer! Tap the potatoes on the shelf.", "Take the potatoes to the cutter.",
            "Put the cut potatoes in the frying pan.", "Serve the fries to the customer.", "Open the recipe book to see every dish.",
            "Pick up the cut potatoes.", "The fries are ready, pick them up.", "Collect the coins the customer left." };
        game.sequenceOfText2 = new[] { "Welcome back!", "Tap the noodles on the shelf.", "Put the noodles in the boiling pan.",
            "Wait while the noodles boil.", "Pick up the boiled noodles.", "Serve the noodles to the customer.",
            "Pick up the cut potatoes.", "The fries are ready, pick them up.", "Collect the coins the customer left." };
        // Built like the goal panel: under a hidden parent, at y 12.
        var rate = Img("RateDialog", Make("RateParent", null, 0, 0, false), 0, 12).gameObject;
        Btn("Like", rate, game.clickOnLikeButton);
        Btn("DontLike", rate, game.clickOnDontLikeButton);
        Btn("NotNow", rate, game.clickNotNowButton);
        game.rateDialogue = rate;

        // level result dialogues
        var result = Make("ResultParent", null, 0, 0, false);
        var complete = result.AddComponent<GameComplete>();
        complete.newPosition = Make("ResultPosition", result);
        complete.star = new Sprite("star");
        // Both dialogues sit at y 12 under the hidden parent.
        complete.levelCompleteDialogue = Img("CompleteDialog", result, 0, 12).gameObject;
        complete.levelFailDialogue = Img("FailDialog", result, 0, 12).gameObject;
        var resultStars = Make("CompleteStars", complete.levelCompleteDialogue);
        // Three star images under CompleteStars.
        for (int s = 1; s <= 3; s++) Img("CompleteStar" + s, resultStars);
        complete.levelCompleteAnimation = complete.levelCompleteDialogue.AddComponent<Animation>();
        complete.levelFailAnimation = complete.levelFailDialogue.AddComponent<Animation>();
        var dialogs = new[] { complete.levelCompleteDialogue, complete.levelFailDialogue };
        var prefix = new[] { "Complete", "Fail" };
        // Index 0 is the complete dialogue and 1 the fail dialogue, so each text array has the
        // complete value first; e.g. CompleteEarned then FailEarned.
        complete.earnedCoinsText = dialogs.Select((d, i) => Labelled(prefix[i] + "Earned", d)).ToArray();
        complete.totalCoinsText = dialogs.Select((d, i) => Labelled(prefix[i] + "Total", d)).ToArray();
        complete.serveCustomersText = dialogs.Select((d, i) => Labelled(prefix[i] + "Served", d)).ToArray();
        complete.totalCustomersText = dialogs.Select((d, i) => Labelled(prefix[i] + "Customers", d)).ToArray();
        complete.starsParticles = Particles("StarsParticles", complete.levelCompleteDialogue, false);
        // Both dialogues get replay, home and watch buttons with the same listeners.
        for (int i = 0; i < 2; i++)
        {
            Btn(prefix[i] + "Replay", dialogs[i], complete.clickOnReplay);
            Btn(prefix[i] + "Home", dialogs[i], complete.clickOnHome);
            Btn(prefix[i] + "Watch", dialogs[i], complete.clickOnWatch);
        }
        // Only the complete dialogue gets a Next button.
        Btn("Next", complete.levelCompleteDialogue, complete.clickOnNext);
        game.gameComplete = complete;

        // pause and recipe book
        var pause = Make("Pause").AddComponent<PauseScript>();
        // The pause button lives on the UI bar, while the dialogue sits under its own hidden
        // parent.
        Btn("PauseButton", ui, pause.clickOnPauseButton);
        pause.pauseDialogue = Img("PauseDialog", Make("PauseParent", null, 0, 0, false), 0, 12).gameObject;
        Btn("Resume", pause.pauseDialogue, pause.clickOnResume);
        Btn("PauseReplay", pause.pauseDialogue, pause.clickOnReplay);
        // The sound and music buttons each hold an icon image as a child.
        Img("PauseSoundIcon", Btn("PauseSound", pause.pauseDialogue, pause.soundToggle).gameObject);
        Img("PauseMusicIcon", Btn("PauseMusic", pause.pauseDialogue, pause.musicToggle).gameObject);
        Btn("PauseHome", pause.pauseDialogue, pause.clickOnHomeButton);
        // PauseIn at y 0 and PauseOut at y 12, the dialogue's starting height.
        pause.pauseDialogueNewPosition = Make("PauseIn", pause.gameObject, 0, 0);
        pause.pauseDialogueOldPosition = Make("PauseOut", pause.gameObject, 0, 12);
        // Index 0 is the on sprite and 1 the off sprite in both pairs.
        pause.soundButtons = new[] { new Sprite("soundOn"), new Sprite("soundOff") };
        pause.musicButtons = new[] { new Sprite("musicOn"), new Sprite("musicOff") };
        var book = Make("Book").AddComponent<Book>();
        Btn("BookButton", ui, book.clickOnBookButton);
        book.RecipyDialogue = Img("Recipe", Make("RecipeParent", null, 0, 0, false), 0, 12).gameObject;
        Btn("RecipeClose", book.RecipyDialogue, book.clickOnCrossButton);
        book.positions = Points("RecipePosition", book.gameObject, 0, 0, 0, 12);
        // Looked up by name, so this must run after PotatoShelf, Cutter, FryingPan, Dish0 and
        // BookButton exist; PotatoShelf appears twice, giving six entries in this order.
        game.machinesForTutorial = new[] { "PotatoShelf", "PotatoShelf", "Cutter", "FryingPan", "Dish0", "BookButton" }.Select(Engine.Find).ToArray();
        // The same for the noodle tutorial, with NoodlesShelf and BoilingPan each listed twice.
        game.machinesForTutorial2 = new[] { "NoodlesShelf", "NoodlesShelf", "BoilingPan", "BoilingPan" }.Select(Engine.Find).ToArray();

        // unlocking: one lock per item that a level unlocks, in level order 2 to 11, and the shop
        var unlocking = root.AddComponent<UnlockItemManager>();
        // Ten objects: shelf items, the coffee, the juicer station and the Nutella sauce, in the
        // order given above.
        var lockable = new GameObject[] { noodles.gameObject, coffee.gameObject, bread.gameObject, chicken.gameObject, eggs.gameObject,
            bacon.gameObject, juicer.gameObject, milk.gameObject, dough.gameObject, sauces[2].gameObject };
        // Prices rise by 10 with the index: noodles at i = 0 cost 30, coffee 40, and the Nutella
        // sauce at i = 9 costs 120; both fields get the same array of lock buttons.
        unlocking.unlockItems = game.itemsUnlockByLevels = lockable.Select((item, i) => Lock(item, 30 + 10 * i)).ToArray();
        var unlockDialog = Img("UnlockDialog", Make("UnlockParent", null, 0, 0, false), 0, 12).gameObject;
        unlocking.dialogueOfUnlockItems = unlockDialog;
        unlocking.positionsOfDialogue = Points("UnlockPosition", null, 0, 0, 0, 12);
        unlocking.priceText = Txt("UnlockPrice", unlockDialog);
        unlocking.inforText = Txt("UnlockInfo", unlockDialog);
        Btn("UnlockOk", unlockDialog, unlocking.clickOnOkButton);
        Btn("UnlockNotNow", unlockDialog, unlocking.clickOnNotNowButton);
        // The unlock particles have no parent and start inactive.
        unlocking.particles = Particles("UnlockParticles", null, false);
        var shopParent = Make("GameShopParent", null, 0, 0, false);
        // The kitchen's shop starts at y 12 under a hidden parent, as the menu's shop does in
        // BuildMenu.
        var shop = Make("GameShop", shopParent, 0, 12).AddComponent<Shop>();
        // The shop and the unlock manager share one array of three positions, at y 0, -12 and 12.
        shop.positonObjects = unlocking.positionObjects = Points("GameShopPosition", shopParent, 0, 0, 0, -12, 0, 12);
        shop.coinsText = Txt("GameShopCoins", shop.gameObject);
        // They also share the two wheel animators.
        shop.wheelAnimation = unlocking.wheelAnimation = new[] { Img("GameShopWheel1", shop.gameObject).gameObject.AddComponent<Animator>(), Img("GameShopWheel2", shop.gameObject).gameObject.AddComponent<Animator>() };
        shop.scrollOfShop = Make("GameShopScroll", shop.gameObject).AddComponent<Scrollbar>();
        // The same purchase buttons as the menu's shop; the close button here calls the unlock
        // manager instead of the shop.
        ShopButtons(shop);
        Btn("GameShopClose", shop.gameObject, unlocking.clickOnShopCrossButton);
        unlocking.shopDialogue = shop.gameObject;

        // wiring of the managers and decor
        game.boilingPanManager = root.GetComponent<BoilingPanManager>(); game.coffeeManager = root.GetComponent<CoffeeManager>();
        game.cupCakeMixtureManager = root.GetComponent<CupCakeMixtureManager>(); game.cutterManager = root.GetComponent<CutterManager>();
        game.fryingPanManager = root.GetComponent<FryingPanManager>(); game.grillManager = root.GetComponent<GrillManager>();
        game.juiceShakerManager = root.GetComponent<JuiceShakerManager>(); game.kitchupManager = root.GetComponent<KitchupManager>();
        game.ovenManager = root.GetComponent<OvenManager>(); game.roulingPan = rolling; game.servingPlateManager = plates;
        game.placeHolderManager = holders; game.uiManager = uiManager; game.customerManager = customers; game.unlockItemManager = unlocking;
        // The duck has no parent; its first position matches its start at (-8, -6).
        var duck = Img("Duck", null, -8, -6).gameObject.AddComponent<Ducks>();
        duck.positions = Points("DuckPosition", null, -8, -6, 8, -6, 0, -7);
        duck.speed = 4;
        // The glow sits at (2, 2) over the centre table and starts fully transparent.
        var glow = Img("Glow", kitchen, 2, 2);
        glow.color = new Color(1, 1, 1, 0);
        glow.gameObject.AddComponent<Glow>();
    }
}
