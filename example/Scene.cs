/*
 * Builds in code what a Unity scene would hold. It first makes the camera, the managers and the
 * particle emitters. Then each screen builder makes one inactive prefab root per screen state,
 * puts child objects under it and fills the fields of its panel script. Every Panel call adds its
 * prefab to the shared panels list, and the last step gives that list, as an array, to a new
 * GameNavigationController. The small helpers at the end make the children: they set local
 * positions, add placeholder art named after the object, add box colliders, buttons that call a
 * named method, draggable tools and tweens that start stopped.
 */
using System.Collections.Generic;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// What Unity's scene would hold, built in code: the root objects and one prefab per screen, with
/// placeholder art named after its field, and the wiring of buttons and tweens.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Filled in creation order by Panel. Build clears it first and hands it over at the end.
    /// </summary>
    static readonly List<BasePanel> panels = new List<BasePanel>();

    // One drink colour per fruit, in the same order on both drink screens.
    static readonly Color[] ShakeColors =
    {
        new Color(1f, 0.2f, 0.2f), new Color(1f, 0.6f, 0.1f), new Color(1f, 0.9f, 0.2f),
        new Color(0.5f, 0.9f, 0.3f), new Color(1f, 0.5f, 0.7f), new Color(0.6f, 0.3f, 0.8f),
        new Color(0.9f, 0.9f, 0.7f), new Color(0.3f, 0.5f, 1f), new Color(0.6f, 0.3f, 0.1f)
    };

    public static void Build()
    {
        // Clearing lets a second Build start afresh instead of adding to the prefabs of an earlier
        // one.
        panels.Clear();
        // Tagged MainCamera, so it is the one the camera tag lookup would find.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Each clip is named after the field it fills, so the name says which sound was meant.
        sound.buttonSound = Clip("button");
        sound.button1Sound = Clip("button1");
        sound.blenderSound = Clip("blender");
        sound.creamApplySound = Clip("creamApply");
        sound.stethoScopeSound = Clip("stethoScope");
        sound.thermometerSound = Clip("thermometer");
        sound.measurementSound = Clip("measurement");
        sound.showerSound = Clip("shower");
        sound.towelSound = Clip("towel");
        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("NativeShare").AddComponent<NativeShare>();
        Emitter<EmitShineParticles>("ShineParticles");
        Emitter<EmitCelebrationParticle>("CelebrationParticles");
        Emitter<EmitSelectionParticle>("SelectionParticles");
        MainMenu();
        Popups();
        Chooser();
        CheckUp();
        Bath();
        Drink();
        Packing();
        Final();
        // Added last, so every screen builder has already put its prefab in the array it receives.
        new GameObject("GameNavigationController").AddComponent<GameNavigationController>().panels = panels.ToArray();
    }

    static void MainMenu()
    {
        var menu = Panel<MainMenuPanel>(State.MainMenu);
        var go = menu.gameObject;
        Button(go, "Play", menu, "OnClickPlay");
        Button(go, "PrivacyPolicy", menu, "OnClickPrivacyPolicy");
        Button(go, "MoreGames", menu, "OnClickMoreGames");
        Button(go, "Feedback", menu, "OnClickFeedBack");
        // The Sound button holds both icons as children. Only MusicOn starts shown.
        var sound = Button(go, "Sound", menu, "SoundOnBtnCallBack");
        menu.musicOn = Tex(sound, "MusicOn").gameObject;
        menu.musicOff = Tex(sound, "MusicOff", active: false).gameObject;
    }

    static void Popups()
    {
        // The true flag marks the first four screens built here as popups.
        var policy = Panel<PrivacyPolicyPanel>(State.PrivacyPolicy, true);
        Tex(policy.gameObject, "PolicyText");
        Button(policy.gameObject, "OK", policy, "OnOkButtonClicked");
        var rate = Panel<RateScript>(State.RatePopup, true);
        rate.emptyStar = Art("emptyStar");
        rate.fullStar = Art("fullStar");
        rate.starsRoot = Obj(rate.gameObject, "Stars");
        // Five stars, named "1" to "5", at x 0.2 to 1.0 in steps of 0.2. Star 3, for example, sits
        // at x 0.6.
        for (int i = 1; i <= 5; i++)
        {
            var star = Button(rate.starsRoot, i.ToString(), rate, "btnStarClicked", null, i * 0.2f);
            // The star object doesn't exist when its delegate is made, so its argument is set
            // afterwards to the star itself.
            star.GetComponent<UIButton>().onClick[0].argument = star;
            star.GetComponent<UITexture>().mainTexture = rate.emptyStar;
        }
        Button(rate.gameObject, "Rate", rate, "btnRate");
        Button(rate.gameObject, "NotNow", rate, "btnNotNow");
        var tryLater = Panel<TryLaterVideoPopup>(State.TryLaterVideoPopup, true);
        Button(tryLater.gameObject, "OK", tryLater, "OnOKButtonClicked");
        var watch = Panel<WatchVideoPopup>(State.WatchVideoPopup, true);
        Button(watch.gameObject, "Watch", watch, "OnWatchVideoButtonClicked");
        Button(watch.gameObject, "Cancel", watch, "OnCancelButtonClicked");
    }

    static void Chooser()
    {
        var chooser = Panel<SelectionScreenPanel>(State.SelectionScene);
        // The grid starts at x 4, and its entry tween, playing from that same point, slides it
        // along.
        var grid = Obj(chooser.gameObject, "Grid", 4f);
        chooser.selectionGrid = grid;
        // Centering stays off until the entry tween finishes and calls ActiveCenterOnChild on the
        // chooser.
        grid.AddComponent<UICenterOnChild>().enabled = false;
        var entry = Tween<TweenPosition>(grid, 0.5f, true);
        entry.from = new Vector3(4f, 0, 0);
        entry.onFinished.Add(new EventDelegate(chooser, "ActiveCenterOnChild"));
        string[] ticks = { "CheckUpTick", "BathTick", "DrinkTick", "PackingTick" };
        var tickObjects = new GameObject[4];
        // Four cards named "0" to "3", at x 0 to 3. Each one passes itself to SwitchPanel and
        // holds a hidden tick.
        for (int i = 0; i < 4; i++)
        {
            var card = Button(grid, i.ToString(), chooser, "SwitchPanel", null, i);
            card.GetComponent<UIButton>().onClick[0].argument = card;
            tickObjects[i] = Tex(card, ticks[i], active: false).gameObject;
        }
        // Tick i goes to the i-th field, so firstTick belongs to card "0" and FourthTick to card
        // "3".
        chooser.firstTick = tickObjects[0];
        chooser.SecondTick = tickObjects[1];
        chooser.ThirdTick = tickObjects[2];
        chooser.FourthTick = tickObjects[3];
        Button(chooser.gameObject, "Next", chooser, "OnNextButtonClicked", null, 0, -0.8f);
    }

    static void CheckUp()
    {
        var checkUp = Panel<CheckUpPanel>(State.CheckUpScene);
        var go = checkUp.gameObject;
        Tex(go, "Patient");
        // Targets are shown, tagged and given colliders. Each tag names the tool meant to be
        // dropped on that target, for example Mouth is tagged Thermometer.
        Target(go, "Mouth", "Thermometer", 0, 0.5f);
        Target(go, "Chest", "StethoScope", 0, 0.1f);
        Target(go, "Belly", "UltraSound", 0, -0.3f);
        Target(go, "Waist", "MeasurementTap", 0, -0.5f);
        // One green circle is shared by the stethoscope and the ultrasound scripts.
        var greenCircle = Tex(go, "GreenCircle", 1.2f, 0.5f, false).gameObject;
        // Four hidden hints at x -0.8, y 0.6, 0.3, 0 and -0.3. Their order matches the tools
        // below.
        var hints = Hints(go, "ThermometerHint", "StethoscopeHint", "UltrasoundHint", "TapeHint");

        var thermometer = Tool(go, "Thermometer", -1.2f, 0.6f, true);
        var thermometerImage = Tex(thermometer, "ThermometerImage").gameObject;
        // The image child has its own collider. Moves.Touch also reaches children, so
        // ApplyThermometer here receives the trigger when the thermometer tool is dragged.
        thermometerImage.AddComponent<BoxCollider>();
        var applyThermometer = thermometerImage.AddComponent<ApplyThermometer>();
        applyThermometer.gesture = hints[0];
        applyThermometer.progressBar = Bar(go, "ThermometerBar");
        applyThermometer.therrmometerFirstState = Art("therrmometerFirstState");
        applyThermometer.therrmometerSecondState = Art("therrmometerSecondState");
        applyThermometer.therrmometerThirdState = Art("therrmometerThirdState");

        var stethoscope = Tool(go, "Stethoscope", -1.2f, 0.2f, true);
        // Head adds the tool's children in order: OnTable, OnScreen, then Head. The GetChild(0)
        // and GetChild(1) lines below depend on that order.
        var applyStethoscope = Head<ApplyStethoScope>(stethoscope, "Stethoscope");
        applyStethoscope.gesture = hints[1];
        applyStethoscope.stethoscopeOnTable = stethoscope.transform.GetChild(0).gameObject;
        applyStethoscope.stethoscopeOnScreen = stethoscope.transform.GetChild(1).gameObject;
        var heartDisplay = Obj(go, "HeartDisplay", 1.2f, 0.5f, false);
        applyStethoscope.heart = Tex(heartDisplay, "Heart").gameObject;
        // The heart's pulse, a ping-pong scale up to 1.2, starts stopped.
        Tween<TweenScale>(applyStethoscope.heart, 0.5f, false, UITweener.Style.PingPong).to = new Vector3(1.2f, 1.2f, 1);
        applyStethoscope.heartbg = Tex(go, "HeartBackground", 1.2f, 0.5f, false).gameObject;
        // Disabled, so Look shows no "turning" until it is turned on.
        applyStethoscope.heartbg.AddComponent<CircleRotation>().enabled = false;
        applyStethoscope.greenCircle = greenCircle;
        applyStethoscope.redCircle = Tex(heartDisplay, "RedCircle");
        applyStethoscope.redCircle.gameObject.AddComponent<UIProgressBar>();

        var probe = Tool(go, "UltrasoundProbe", -1.2f, -0.2f, true);
        var applyProbe = Head<ApplyUltraSoundTool>(probe, "Probe");
        applyProbe.gesture = hints[2];
        applyProbe.ultraSoundToolOnTable = probe.transform.GetChild(0).gameObject;
        applyProbe.ultraSoundToolOnScreen = probe.transform.GetChild(1).gameObject;
        applyProbe.greenCircle = greenCircle;

        var tape = Tool(go, "MeasuringTape", -1.2f, -0.6f, true);
        var applyTape = Head<ApplyMeasurementTap>(tape, "Tape");
        // The tape end sits on child 1, the on-screen image.
        Tex(tape.transform.GetChild(1).gameObject, "TapeEnd");
        applyTape.gesture = hints[3];
        applyTape.measurementTapOnTable = tape.transform.GetChild(0).gameObject;
        applyTape.measurementTapOnScreen = tape.transform.GetChild(1).gameObject;
        applyTape.tap = Tex(go, "Tape", 0, -0.5f, false).gameObject;
        // Starts at zero fill, so Look lists it as "fill 0".
        applyTape.tap.GetComponent<UITexture>().fillAmount = 0;
        // The tape's second TweenPosition, since Tool already added one.
        var pull = Tween<TweenPosition>(tape, 1f, false);
        pull.from = new Vector3(-0.08f, -0.35f, 0);
        pull.to = new Vector3(0.3f, -0.35f, 0);

        // Same order as the hints, so shelf item i goes with hint i.
        checkUp.shelfItems = new[] { thermometer, stethoscope, probe, tape };
        foreach (var tool in checkUp.shelfItems)
        {
            // Each shelf tool gets a pulsing scale up to 1.1, stopped at first.
            Tween<TweenScale>(tool, 0.5f, false, UITweener.Style.PingPong).to = new Vector3(1.1f, 1.1f, 1);
        }
        checkUp.shelfItemsGestures = hints;
        // Next starts hidden.
        checkUp.nextButton = Button(go, "Next", checkUp, "nextButtonClick", null, 1.2f, -0.8f, false);

        var scan = Panel<UltrasoundPanel>(State.UltraSoundScene, true);
        Tex(scan.gameObject, "ScanScreen");
        var viewport = Obj(scan.gameObject, "Viewport");
        viewport.AddComponent<Camera>();
        var uiViewport = viewport.AddComponent<UIViewport>();
        // The two corner objects, at ±0.5 on the popup, frame the viewport camera.
        uiViewport.topLeft = Obj(scan.gameObject, "ScanTopLeft", -0.5f, 0.5f).transform;
        uiViewport.bottomRight = Obj(scan.gameObject, "ScanBottomRight", 0.5f, -0.5f).transform;
        Button(scan.gameObject, "Next", scan, "OnNextButtonClicked", null, 0, -0.8f);
    }

    static void Bath()
    {
        var bath = Panel<BathingPanel>(State.BathingScene);
        var go = bath.gameObject;
        Tex(go, "Patient");
        // The lather and water targets start fully transparent, which Look shows as "alpha 0".
        // They are tagged after the tools that act on them.
        var hairLather = Target(go, "HairLather", "HairShampu", 0, 0.6f).GetComponent<UITexture>();
        var bodyLather = Target(go, "BodyLather", "BodyShampu", 0, 0).GetComponent<UITexture>();
        var waterDrops = Target(go, "WaterDrops", "WaterDrops", 0, 0.2f).GetComponent<UITexture>();
        hairLather.alpha = bodyLather.alpha = waterDrops.alpha = 0;
        Target(go, "Tub", "Salt", 0, -0.6f);
        // One progress bar and one gauge are shared by the salt, the sponges, the shower and the
        // towel.
        var bar = Bar(go, "Bar");
        var gauge = Tex(go, "Gauge", 1.2f, 0.8f, false).gameObject;
        Tex(gauge, "Needle").gameObject.AddComponent<NeddleRotation>();
        // Six hidden hints, going down from y 0.6 to -0.9 in steps of 0.3.
        var hints = Hints(go, "FlowerHint", "SaltHint", "HairShampooHint", "BodyShampooHint", "ShowerHint", "TowelHint");

        var flowerButton = Button(go, "FlowerButton", bath, "ActiveFlowers", null, -1.2f, 0.6f);
        // The flower button's entry tween starts stopped. It is the button's only TweenPosition,
        // since the button is not a Tool.
        Entry(flowerButton, false);
        bath.flowers = new[] { Tex(go, "Flower1", -0.4f, -0.6f, false).gameObject, Tex(go, "Flower2", 0.4f, -0.6f, false).gameObject };

        var saltBowl = Tex(go, "SaltBowl", -1.2f, 0.2f).gameObject;
        Entry(saltBowl, false);
        var spoon = Tool(go, "Spoon", -1.2f, 0f, true);
        // The spoon is a hidden tool at first.
        spoon.SetActive(false);
        Tween<TweenRotation>(spoon, 0.7f, false).to = new Vector3(0, 0, 60);
        var addSalt = spoon.AddComponent<AddSalt>();
        addSalt.gesture = hints[1];
        addSalt.progressBar = bar;
        addSalt.progressBar1 = gauge;
        addSalt.saltBowl = saltBowl;
        addSalt.saltInSpoon = Tex(spoon, "SaltInSpoon").gameObject;
        // The salt in the spoon shrinks to nothing over 3 seconds once the tween is started.
        Tween<TweenScale>(addSalt.saltInSpoon, 3f, false).to = Vector3.zero;
        addSalt.particle = Obj(spoon, "SaltGrains", 0, 0, false);
        addSalt.bubbles = Tex(go, "Bubbles", 0, -0.6f, false).gameObject;
        bath.saltSpoon = spoon;

        var hairBottle = Tool(go, "HairShampoo", -1.2f, 0.2f, false);
        var applyHair = hairBottle.AddComponent<ApplyHairShampu>();
        // The entry plays as soon as the screen shows. The bottle slides up from 1.5 below and
        // then calls ActiveToolController.
        Entry(hairBottle, true, applyHair, "ActiveToolController");
        applyHair.gesture = hints[2];
        applyHair.hairShampuOnScreen = Art("hairShampuOnScreen");
        applyHair.hairShampuOnTable = Art("hairShampuOnTable");
        // Cap also gives the bottle its 120 degree tilt tween.
        applyHair.bottleCap = Cap(hairBottle, "HairCap");
        applyHair.shampuParticle = Obj(hairBottle, "HairShampooDrops").AddComponent<ParticleEmitter>();
        // The sponge is a hidden tool with its home on.
        applyHair.shampuSpongue = Sponge(go, "HairSponge");
        var hairSponge = applyHair.shampuSpongue.AddComponent<ApplyHairShampuSpongue>();
        hairSponge.progressBar = bar;
        hairSponge.progressBar2 = gauge;
        // Field names such as guesture are the script's own.
        hairSponge.guesture = hints[2];
        hairSponge.hairShampuBottle = hairBottle;

        var bodyBottle = Tool(go, "BodyShampoo", -1.2f, 0.2f, false);
        var applyBody = bodyBottle.AddComponent<ApplyBodyShampu>();
        Entry(bodyBottle, true, applyBody, "ActiveToolController");
        applyBody.gesture = hints[3];
        applyBody.ShampuOnScreen = Art("ShampuOnScreen");
        applyBody.ShampuOnTable = Art("ShampuOnTable");
        applyBody.bottleCap = Cap(bodyBottle, "BodyCap");
        applyBody.shampuParticle = Obj(bodyBottle, "BodyShampooDrops").AddComponent<ParticleEmitter>();
        applyBody.shampuSpongue = Sponge(go, "BodySponge");
        var bodySponge = applyBody.shampuSpongue.AddComponent<ApplyBodyShampuSpongue>();
        bodySponge.progressBar = bar;
        bodySponge.progressBar2 = gauge;
        bodySponge.guesture = hints[3];
        bodySponge.ShampuBottle = bodyBottle;

        var shower = Tool(go, "Shower", 1.2f, 0.2f, false);
        var showerHead = Obj(shower, "ShowerHead");
        // The collider and ApplyShower sit on the head child, which is what a drag of Shower
        // reaches through Touch.
        showerHead.AddComponent<BoxCollider>();
        var applyShower = showerHead.AddComponent<ApplyShower>();
        // Entry is on the shower object, but its finish calls NoteTheStartingPosition on the
        // head's script.
        Entry(shower, true, applyShower, "NoteTheStartingPosition");
        applyShower.gesture = hints[4];
        applyShower.showerOnTable = Tex(showerHead, "ShowerOnTable").gameObject;
        // Only the on-table image starts shown.
        applyShower.showerOnScreen = Tex(showerHead, "ShowerOnScreen", active: false).gameObject;
        applyShower.particle = Obj(showerHead, "Water").AddComponent<ParticleEmitter>();
        applyShower.progressBar = bar;
        applyShower.progressBar2 = gauge;
        // The rest point is a new object at the screen's origin.
        applyShower.startingPosition = Obj(go, "ShowerRest");
        applyShower.hairsShampu = hairLather;
        applyShower.waterDrops = waterDrops;

        var towel = Tool(go, "Towel", 1.2f, -0.2f, false);
        var applyTowel = towel.AddComponent<ApplyTowel>();
        Entry(towel, true, applyTowel, "NoteTheStartingPosition");
        applyTowel.guesture = hints[5];
        applyTowel.progressBar = bar;
        applyTowel.progressBar2 = gauge;
        applyTowel.towelOnTable = Art("towelOnTable");
        applyTowel.towelOnScreen = Art("towelOnScreen");

        // Same order as the six hints.
        bath.shelfItems = new[] { flowerButton, saltBowl, hairBottle, bodyBottle, shower, towel };
        bath.shelfItemsGestures = hints;
        bath.nextButton = Button(go, "Next", bath, "nextButtonClick", null, 1.2f, -0.8f, false);
    }

    static void Drink()
    {
        var drink = Panel<DrinkMakingPanel>(State.FoodMakingScene);
        var go = drink.gameObject;
        var blender = Target(go, "Blender", "Blender", 0, 0);
        // Fruit and salt fade to alpha 0 over 4 seconds. Both start hidden and stopped.
        drink.fruit = Tween<TweenAlpha>(Tex(blender, "FruitInBlender", active: false).gameObject, 4f, false);
        drink.salt = Tween<TweenAlpha>(Tex(blender, "SaltInBlender", active: false).gameObject, 4f, false);
        drink.fruit.to = drink.salt.to = 0;
        drink.milk = Obj(blender, "Milk", 0, 0, false);
        // One sprite is both the milk's shown sprite and frame 0 of its animation, which is off at
        // first.
        drink.milkFirstFrame = new Sprite { name = "milk0" };
        drink.milk.AddComponent<UI2DSprite>().sprite2D = drink.milkFirstFrame;
        var animation = drink.milk.AddComponent<UI2DSpriteAnimation>();
        animation.enabled = false;
        animation.frames = new[] { drink.milkFirstFrame, new Sprite { name = "milk1" }, new Sprite { name = "milk2" } };
        var lid = Tex(blender, "LidOnBlender", active: false).gameObject;
        drink.Shake = Tween<TweenColor>(Tex(blender, "Drink").gameObject, 4f, false);
        drink.ShakeColors = ShakeColors;
        drink.machineLight = Tex(go, "Light", 0, 0.5f, false).gameObject;
        drink.machineButton = Button(go, "MachineButton", drink, "OnClickMachineButton", null, 0, -0.4f);
        // With the machine button's collider off, "tap MachineButton" reports "its collider is
        // off".
        drink.machineButton.GetComponent<BoxCollider>().enabled = false;
        Tween<TweenRotation>(drink.machineButton, 0.5f, false).to = new Vector3(0, 0, -90);
        drink.machineButtonGesture = Tex(go, "MachineHint", 0, -0.4f, false).gameObject;
        drink.plateGesture = Tex(go, "PlateHint", 0.8f, 0.3f, false).gameObject;
        drink.coverGesture = Tex(go, "CoverHint", 0.8f, 0.3f, false).gameObject;

        var table = Obj(go, "Table", 0, -0.8f);
        drink.tableItems = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Four table items at x -0.6, -0.2, 0.2 and 0.6. Each passes itself as the argument.
            var item = Button(table, i.ToString(), drink, "ClickOnTableItem", null, i * 0.4f - 0.6f);
            item.GetComponent<UIButton>().onClick[0].argument = item;
            Tween<TweenScale>(item, 0.5f, false, UITweener.Style.PingPong).to = new Vector3(1.1f, 1.1f, 1);
            drink.tableItems[i] = item;
        }
        // Only the fourth table item gets a drag, and it is off.
        drink.tableItems[3].AddComponent<UIDragObject>().enabled = false;
        string[] names = { "Plate", "Jug", "SaltShaker", "Cover" };
        // Index i of each array describes the same item. The Plate, for example, has nextItem
        // "Jug", the fruit in the blender and the plate hint. The Jug and the SaltShaker have no
        // hint.
        string[] next = { "Jug", "Salt", "Cover", "MachineButton" };
        GameObject[] inBlender = { drink.fruit.gameObject, drink.milk, drink.salt.gameObject, lid };
        GameObject[] gestures = { drink.plateGesture, null, null, drink.coverGesture };
        drink.screenItems = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var item = Tool(go, names[i], 0.8f, 0, true);
            item.SetActive(false);
            var add = item.AddComponent<AddToBlender>();
            add.nextItem = next[i];
            add.itemInBlender = inBlender[i];
            add.gesture = gestures[i];
            drink.screenItems[i] = item;
        }
        // The plate's collider and drag start off, so it can't be dragged at first.
        drink.screenItems[0].GetComponent<BoxCollider>().enabled = false;
        drink.screenItems[0].GetComponent<UIDragObject>().enabled = false;
        drink.fruitTexture = Tex(drink.screenItems[0], "PlateFruit");

        drink.fruitItemPanel = Obj(go, "FruitPicker", 0, 0.6f, false);
        Tween<TweenPosition>(drink.fruitItemPanel, 0.5f, false).from = new Vector3(0, 2f, 0);
        drink.fruitsInGrid = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            // Nine fruits at x -0.8 to 0.8 in steps of 0.2. Each passes its index as text and
            // holds a Lock texture.
            drink.fruitsInGrid[i] = Button(drink.fruitItemPanel, "Fruit" + i, drink, "fruitItemClick", i.ToString(), i * 0.2f - 0.8f);
            Tex(drink.fruitsInGrid[i], "Lock");
        }
        drink.nextButton = Button(go, "Next", drink, "OnNextButtonClick", null, 1.2f, -0.8f, false);

        var drinking = Panel<DrinkingPanel>(State.DrinkingScene);
        // Both drink screens get the same colour array, so a fruit's index picks the same colour
        // on each.
        drinking.ShakeColors = ShakeColors;
        drinking.drink = Tex(drinking.gameObject, "Glass");
        drinking.fruit = Tex(drinking.gameObject, "GlassFruit");
        Button(drinking.gameObject, "Next", drinking, "NextButtonClick", null, 1.2f, -0.8f);
    }

    static void Packing()
    {
        var packing = Panel<PackingPanel>(State.PackingScene);
        Tex(packing.gameObject, "Suitcase");
        Button(packing.gameObject, "Next", packing, "NextButtonclick", null, 1.2f, -0.8f);
    }

    static void Final()
    {
        var final = Panel<FinalScene>(State.FinalScene);
        var go = final.gameObject;
        final.bg = Tex(go, "Background");
        // These backgrounds are only textures, with no object of their own.
        final.selectionScreenbg = Art("selectionScreenbg");
        final.bathingScreenbg = Art("bathingScreenbg");
        final.foodMakingScreenbg = Art("foodMakingScreenbg");
        final.packingScreenbg = Art("packingScreenbg");
        final.suitCase = Tex(go, "SuitCase", active: false).gameObject;
        Button(go, "Home", final, "HomeButtonClicked");
        Button(go, "Next", final, "NextPanelClicked");
        Button(go, "MoreGames", final, "MoreGamesClicked");
        Button(go, "Share", final, "SharingClicked");
    }

    // A prefab: an inactive root with the screen's script, copied each time the screen is shown.
    static T Panel<T>(State state, bool popup = false) where T : BasePanel
    {
        // The root is named after its state and made inactive before the script is added. Nothing
        // under it is active in the hierarchy until a copy is shown.
        var root = new GameObject(state.ToString());
        root.SetActive(false);
        var panel = root.AddComponent<T>();
        panel.state = state;
        panel.isPopup = popup;
        panels.Add(panel);
        return panel;
    }

    static GameObject Obj(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static UITexture Tex(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        var texture = Obj(parent, name, x, y, active).AddComponent<UITexture>();
        texture.mainTexture = Art(name);
        return texture;
    }

    /// <summary>
    /// A blank 64 by 64 texture that carries only a name.
    /// </summary>
    static Texture Art(string name) { return new Texture2D(64, 64) { name = name }; }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static GameObject Button(GameObject parent, string name, MonoBehaviour target, string method, object argument = null, float x = 0, float y = 0, bool active = true)
    {
        var go = Tex(parent, name, x, y, active).gameObject;
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method, argument));
        return go;
    }

    static GameObject Target(GameObject parent, string name, string tag, float x, float y)
    {
        var go = Tex(parent, name, x, y).gameObject;
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject[] Hints(GameObject parent, params string[] names)
    {
        var hints = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++) hints[i] = Tex(parent, names[i], -0.8f, 0.6f - 0.3f * i, false).gameObject;
        return hints;
    }

    // A progress bar, whose parent is the frame that the scripts show and hide.
    static GameObject Bar(GameObject parent, string name)
    {
        // The frame is hidden at (1.2, 0.5) and the bar sits at its origin. Find therefore reaches
        // the bar as "BarFrame/Bar".
        var bar = Tex(Tex(parent, name + "Frame", 1.2f, 0.5f, false).gameObject, name).gameObject;
        bar.AddComponent<UIProgressBar>();
        return bar;
    }

    static T Tween<T>(GameObject go, float duration, bool enabled, UITweener.Style style = UITweener.Style.Once) where T : UITweener
    {
        var tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.style = style;
        tween.enabled = enabled;
        return tween;
    }

    // A draggable tool: its collider, drag, home (ToolController) and the TweenPosition that
    // TweenPosition.Begin takes.
    static GameObject Tool(GameObject parent, string name, float x, float y, bool homeEnabled)
    {
        // The TweenPosition added here is the tool's first, with 0.5 seconds and stopped. The home
        // can be turned off at creation.
        var tool = Tex(parent, name, x, y).gameObject;
        tool.AddComponent<BoxCollider>();
        tool.AddComponent<UIDragObject>();
        tool.AddComponent<ToolController>().enabled = homeEnabled;
        Tween<TweenPosition>(tool, 0.5f, false);
        return tool;
    }

    // A check-up tool's on-table and on-screen images, then the head that takes the drop.
    static T Head<T>(GameObject tool, string name) where T : MonoBehaviour
    {
        // The image children are added before the head, so tool children 0 and 1 are the on-table
        // and on-screen images.
        Tex(tool, name + "OnTable");
        Tex(tool, name + "OnScreen", active: false);
        var head = Obj(tool, name + "Head");
        head.AddComponent<BoxCollider>();
        return head.AddComponent<T>();
    }

    // The entry tween (a tool's second TweenPosition): the item slides in, as soon as it is shown
    // where it is playing, and then tells the receiver.
    static void Entry(GameObject item, bool playing, MonoBehaviour receiver = null, string method = null)
    {
        // The slide starts 1.5 below where the item stands. FlowerButton at (-1.2, 0.6), for
        // example, moves from (-1.2, -0.9) to (-1.2, 0.6).
        var pos = item.transform.localPosition;
        var entry = Tween<TweenPosition>(item, 0.5f, playing);
        entry.from = new Vector3(pos.x, pos.y - 1.5f, 0);
        entry.to = pos;
        if (receiver != null) entry.onFinished.Add(new EventDelegate(receiver, method));
    }

    static GameObject Cap(GameObject bottle, string name)
    {
        // The cap is hidden at y 0.2 on the bottle and has a 30 degree twist tween. The bottle
        // gets a 120 degree tilt tween, and both start stopped.
        var cap = Tex(bottle, name, 0, 0.2f, false).gameObject;
        Tween<TweenRotation>(cap, 0.7f, false).to = new Vector3(0, 0, 30);
        Tween<TweenRotation>(bottle, 0.7f, false).to = new Vector3(0, 0, 120);
        return cap;
    }

    static GameObject Sponge(GameObject parent, string name)
    {
        // Placed at (-0.8, -0.2) and hidden until shown.
        var sponge = Tool(parent, name, -0.8f, -0.2f, true);
        sponge.SetActive(false);
        return sponge;
    }

    static void Emitter<T>(string name) where T : Component
    {
        // A root object holding a ParticleEmitter and the given emitter script.
        var go = new GameObject(name);
        go.AddComponent<ParticleEmitter>();
        go.AddComponent<T>();
    }
}
