// Scene 0, the main menu: fade-in, New Game / Continue, coins, the upgrade shop, high scores,
// achievements, wave select, the rewarded ad and the Facebook loader.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    /// <summary>
    /// The camera and canvas come first because each section below parents UI to the canvas or the
    /// menu container. The menu and Facebook containers are kept separate so the shop can hide
    /// both.
    /// </summary>
    public static void Build()
    {
        Camera camera = Common.MainCamera();
        Transform canvas = Kit.Obj("Canvas").transform;
        GameObject menu = Kit.Obj("MainMenuContainer", canvas);
        GameObject facebook = Kit.Obj("FaceBookContainer", canvas);
        Kit.Make<Facebook.IOSFacebookLoader>("FacebookLoader", facebook.transform);

        // Fade-in, spotlight and music.
        var start = Kit.Make<atStartGameMainMenu>("atStartGameMainMenu");
        // Unlike the game scene's panel, this fade panel starts active and has no Image.
        start.fadeinPanel = Kit.Obj("fadeinPanel", canvas);
        // sptolight sits at the scene root and starts hidden.
        start.sptolight = Kit.Hidden(Kit.Obj("sptolight"));
        start.soundManager = Kit.Make<AudioSource>("soundManager");
        start.waveToshow = Kit.Make<Text>("waveToshow", canvas);

        var gameMode = Kit.Make<GameMode>("GameMode");
        // With no parent given, GameMode's unfilled public fields become children of its own
        // object.
        Kit.Wire(gameMode);
        Kit.Btn("NewGameButton", menu.transform, gameMode.NewGame, "New Game");
        Kit.Btn("ContinueButton", menu.transform, gameMode.Continue, "Continue");

        // Only the manager object holds this coin label, which is a direct child of the canvas.
        Kit.Make<MoneyManager>("MoneyManager").coinText = Kit.Make<Text>("coinText", canvas);

        Shop(canvas, menu, facebook, camera);
        HighScores(canvas, menu);
        Achievements(canvas);
        WaveSelect(canvas);
        Ads(menu);
    }

    static void Shop(Transform canvas, GameObject menu, GameObject facebook, Camera camera)
    {
        var shop = Kit.Make<UpgradesManager>("UpgradesManager");
        var models = Kit.Make<ShipUpgradeController>("modelController");
        // Four models, shipModel0 to shipModel3, each hidden and carrying a MeshRenderer, under
        // the controller.
        models.models = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            models.models[i] = Kit.Hidden(Kit.Obj("shipModel" + i, models.transform));
            Kit.Add<MeshRenderer>(models.models[i]);
        }
        shop.modelController = models.gameObject;
        shop.mainMenuContainer = menu;
        shop.faceBookContainer = facebook;
        shop.myCamera = camera;

        // The panel starts hidden. The Upgrades button shows it and hides both containers, and
        // Back calls the shop's own disable handler.
        GameObject panel = Kit.Hidden(Kit.Obj("UpgradesPanel", canvas));
        shop.panel = panel;
        // The ship buttons sit in EffenderMenuContainer, which is visible once the panel opens.
        // The other upgrades start in a hidden container, and next and Previous call the shop's
        // switching handlers.
        Transform ships = (shop.EffenderMenuContainer = Kit.Obj("EffenderMenuContainer", panel.transform)).transform;
        Transform others = (shop.OtherUpgradesContainer = Kit.Hidden(Kit.Obj("OtherUpgradesContainer", panel.transform))).transform;
        Kit.Btn("Upgrades", menu.transform, () =>
        {
            panel.SetActive(true);
            menu.SetActive(false);
            facebook.SetActive(false);
        });
        Kit.Btn("BackButton", panel.transform, shop.disableUpgradesMenu, "Back");

        // Ships: buy buttons with their own labels, prompts, select and equip buttons.
        shop.shipAButton = Kit.Btn("shipAButton", ships, shop.ShowPromptA);
        shop.shipBButton = Kit.Btn("shipBButton", ships, shop.ShowPromptB);
        shop.shipCButton = Kit.Btn("shipCButton", ships, shop.ShowPromptC);
        // FindChild("Text") works because Kit.Btn always names its label child Text, so these are
        // the buy buttons' own labels.
        shop.buttonAText = shop.shipAButton.transform.FindChild("Text").GetComponent<Text>();
        shop.buttonBText = shop.shipBButton.transform.FindChild("Text").GetComponent<Text>();
        shop.buttonCText = shop.shipCButton.transform.FindChild("Text").GetComponent<Text>();
        // Each prompt's yes button runs the matching upgrade and its no button the matching hide
        // handler. The text and the yes object come back through out parameters straight into the
        // shop's fields.
        shop.promptA = Prompt("promptA", panel.transform, shop.UpgradeShipA, shop.HidePromptA, out shop.promptAText, out shop.yesButtonA);
        shop.promptB = Prompt("promptB", panel.transform, shop.UpgradeShipB, shop.HidePromptB, out shop.promptBText, out shop.yesButtonB);
        shop.promptC = Prompt("promptC", panel.transform, shop.UpgradeShipC, shop.HidePromptC, out shop.promptCText, out shop.yesButtonC);
        shop.ship0SelectButton = Kit.Btn("ship0SelectButton", ships, shop.SelectShip0);
        shop.shipASelectButton = Kit.Btn("shipASelectButton", ships, shop.SelectShipA);
        shop.shipBSelectButton = Kit.Btn("shipBSelectButton", ships, shop.SelectShipB);
        shop.shipCSelectButton = Kit.Btn("shipCSelectButton", ships, shop.SelectShipC);
        // Only the starter ship's equip button starts interactable; all four start hidden.
        shop.ship0EquipButton = Equip("ship0EquipButton", ships, shop.EquipShip0, true);
        shop.shipAEquipButton = Equip("shipAEquipButton", ships, shop.EquipShipA, false);
        shop.shipBEquipButton = Equip("shipBEquipButton", ships, shop.EquipShipB, false);
        shop.shipCEquipButton = Equip("shipCEquipButton", ships, shop.EquipShipC, false);
        shop.next = Kit.Btn("next", ships, shop.ShowOtherUpgrades);
        shop.image0 = Kit.Make<Image>("image0", ships);
        shop.imageA = Kit.Make<Image>("imageA", ships);
        shop.imageB = Kit.Make<Image>("imageB", ships);
        shop.imageC = Kit.Make<Image>("imageC", ships);
        // All four Equipped labels start shown. Of the four descriptions, only desc0 stays
        // visible.
        shop.equipped0 = Common.Label("equipped0", "Equipped", ships);
        shop.equippedA = Common.Label("equippedA", "Equipped", ships);
        shop.equippedB = Common.Label("equippedB", "Equipped", ships);
        shop.equippedC = Common.Label("equippedC", "Equipped", ships);
        shop.desc0 = Common.Label("desc0", "Starter ship", ships);
        shop.descA = Common.Label("descA", "Bumblebee", ships);
        shop.descB = Common.Label("descB", "The Whippet", ships);
        shop.descC = Common.Label("descC", "The Maximus G", ships);
        Kit.Hidden(shop.descA.gameObject);
        Kit.Hidden(shop.descB.gameObject);
        Kit.Hidden(shop.descC.gameObject);

        // Shock wave, auto-brakes, rockets and revives.
        shop.Previous = Kit.Btn("Previous", others, shop.ShowEffenderUpgrades);
        // These images are the selectable upgrades: a Button on each image's object runs the
        // matching Selected handler.
        shop.shoCkwaveImage = Selectable("shoCkwaveImage", others, shop.ShockWaveSelected);
        shop.AutobrakesImage = Selectable("AutobrakesImage", others, shop.AutoBrakesSelected);
        shop.revivesImage = Selectable("revivesImage", others, shop.RevivesSelected);
        shop.rktImage = Selectable("rktImage", others, shop.RktsSelected);
        // Of these descriptions, only the shock wave's starts shown.
        shop.descSW = Common.Label("descSW", "Shock wave", others);
        shop.descAB = Common.Label("descAB", "Auto brakes", others);
        shop.descRV = Common.Label("descRV", "Revives", others);
        shop.descRKT = Common.Label("descRKT", "Rockets", others);
        Kit.Hidden(shop.descAB.gameObject);
        Kit.Hidden(shop.descRV.gameObject);
        Kit.Hidden(shop.descRKT.gameObject);
        shop.shockWaveUpgradeButton = Kit.Btn("shockWaveUpgradeButton", others, shop.ShockWaveUpgrade);
        shop.AutoBrakesUpgradeButton = Kit.Btn("AutoBrakesUpgradeButton", others, shop.AutoBrakesUpgrade);
        shop.rktUpgradeButton = Kit.Btn("rktUpgradeButton", others, shop.RktUpgrade);
        shop.reviveButton = Kit.Btn("reviveButton", others, shop.increaseRevive);
        // Wire comes last, so every field set above keeps its object. Anything still null is
        // created under the hidden other-upgrades container.
        Kit.Wire(shop, others);
    }

    /// <summary>A purchase prompt, hidden at start, with its text, a yes button and a "No" button.</summary>
    static GameObject Prompt(string name, Transform parent, UnityEngine.Events.UnityAction yes,
        UnityEngine.Events.UnityAction no, out Text text, out GameObject yesButton)
    {
        GameObject prompt = Kit.Obj(name, parent);
        text = Kit.Make<Text>(name + "Text", prompt.transform);
        // The names use the prompt name's last character: promptA gives yesButtonA and noButtonA.
        yesButton = Kit.Btn("yesButton" + name.Substring(name.Length - 1), prompt.transform, yes, "Yes").gameObject;
        Kit.Btn("noButton" + name.Substring(name.Length - 1), prompt.transform, no, "No");
        // Text and buttons are made before the prompt is hidden, so they start inactive with it.
        return Kit.Hidden(prompt);
    }

    static Button Equip(string name, Transform parent, UnityEngine.Events.UnityAction onClick, bool owned)
    {
        Button button = Kit.Btn(name, parent, onClick, "Equip");
        // A button for a ship not owned is still built but cannot be clicked; Host.Click reports
        // it as not interactable.
        button.interactable = owned;
        Kit.Hidden(button.gameObject);
        return button;
    }

    static Image Selectable(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
    {
        var image = Kit.Make<Image>(name, parent);
        // A Button on the image's own object makes the image clickable without a child label.
        Kit.Add<Button>(image.gameObject).onClick.AddListener(onClick);
        return image;
    }

    static void HighScores(Transform canvas, GameObject menu)
    {
        // With no parent given, the panel's unfilled fields are created under the panel itself.
        var scores = Kit.Make<Highscoresmenu>("HighScoresPanel", canvas);
        Kit.Wire(scores);
        var animation = Kit.Make<AnimationController>("AnimationController");
        // The Animator sits on the scores panel, but its controller is a separate root object. The
        // High Scores button calls Animate and does not activate the panel.
        animation.animate = Kit.Add<Animator>(scores.gameObject);
        Kit.Btn("HighScoresButton", menu.transform, animation.Animate, "High Scores");
    }

    static void Achievements(Transform canvas)
    {
        var ui = Kit.Make<acheivementsUI>("AchievementsPanel", canvas);
        // Twenty-seven slots, a1 to a27, each a CanvasGroup object holding slider s, text t and a
        // Completed label c. Set builds the field names as strings, so acheivementsUI needs a
        // public field for each name or Set throws.
        for (int i = 1; i <= 27; i++)
        {
            GameObject slot = Kit.Obj("a" + i, ui.transform);
            Kit.Add<CanvasGroup>(slot);
            Set(ui, "a" + i, slot);
            Set(ui, "s" + i, Kit.Make<Slider>("s" + i, slot.transform));
            Set(ui, "t" + i, Kit.Make<Text>("t" + i, slot.transform));
            Set(ui, "c" + i, Common.Label("c" + i, "Completed", slot.transform));
        }
        // Eleven hidden objects, o1 to o11, sit directly under the panel.
        for (int i = 1; i <= 11; i++) Set(ui, "o" + i, Kit.Hidden(Kit.Obj("o" + i, ui.transform)));
        ui.promotion = Kit.Make<Slider>("promotion", ui.transform);
        // Wire runs after the loops and fills only the fields they left null.
        Kit.Wire(ui);
    }

    /// <summary>
    /// Only public instance fields are found. A missing name makes GetField return null and the
    /// call throw, and a value of the wrong type makes SetValue throw.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public).SetValue(target, value);

    static void WaveSelect(Transform canvas)
    {
        var waves = Kit.Make<waveScroller>("WaveSelect", canvas);
        // The button is built with no parent and passed to Engine.Prefab, so it is kept as a
        // prefab rather than placed in the menu.
        waves.waveButton = Engine.Prefab(Kit.Btn("WaveButton", null).gameObject);
        var grid = Kit.Make<AutoGridLayout>("scrollList", waves.transform);
        // The grid's RectTransform is given an 800 by 600 rect.
        Kit.Add<RectTransform>(grid.gameObject).rect = new Rect(0, 0, 800, 600);
        waves.scrollList = grid.gameObject;
        // It has the same 0 to 110 range as the game scene's load slider. It starts hidden, but
        // its text label, a sibling, does not.
        waves.loadProgress = Kit.Slide(Kit.Make<Slider>("loadProgress", waves.transform), 0, 110);
        Kit.Hidden(waves.loadProgress.gameObject);
        waves.loadProgressText = Kit.Make<Text>("loadProgressText", waves.transform);
        waves.red = Color.red;
        waves.blue = Color.blue;
        waves.green = Color.green;
        waves.yellow = Color.yellow;
    }

    static void Ads(GameObject menu)
    {
        // Both ad components sit on one root object, which the watch button's bridge stores.
        GameObject ads = Kit.Obj("UnityAdsController");
        Kit.Add<unityAdsController>(ads);
        Kit.Add<UnityAdsInitialize>(ads);
        Button watch = Kit.Btn("WatchAdButton", menu.transform, null, "Watch Ad");
        var bridge = Kit.Add<bridgeunityAds>(watch.gameObject);
        bridge.unityAdsManager = ads;
        // The label is parented to the menu's parent, the canvas, so hiding the menu container
        // leaves it alone. It starts hidden.
        bridge.thanksForWatching = Kit.Hidden(Common.Label("thanksForWatching", "Thanks for watching!", menu.transform.parent).gameObject);
        // The two listeners run in the order they were added: showAd first, then showPrompt.
        watch.onClick.AddListener(bridge.showAd);
        watch.onClick.AddListener(bridge.showPrompt);
    }
}
