// Scene 2, the tutorial: the camera with the pause menu, the tutorial ship and its gun, the swipe
// controller, TutorialManager with its hands, texts and two target areas, Earth (collider and mesh
// off until stage 3) and the objects that the comets' hit handlers look up by name.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class TutorialScene
{
    public static void Build()
    {
        Prefabs.Register();

        // "Main Camera": pause menu, blur, game-over blackout and load progress.
        Camera camera = Common.MainCamera();
        Kit.Add<BlurOptimized>(camera.gameObject);
        Transform canvas = Kit.Obj("Canvas").transform;
        var state = Kit.Add<T_GameStateController>(camera.gameObject);
        state.myCamera = camera;
        state.pausedtxt = Common.Label("pausedtxt", "PAUSED", canvas);
        state.pausedtxt.enabled = false;
        state.resume = Kit.Btn("resume", canvas, state.PauseToggle, "Resume");
        state.mainmenu = Kit.Btn("mainmenu", canvas, state.MainMenu, "Main Menu");
        state.settings = Kit.Btn("settings", canvas, null, "Settings");
        Kit.Hidden(state.resume.gameObject);
        Kit.Hidden(state.mainmenu.gameObject);
        Kit.Hidden(state.settings.gameObject);
        state.backgroundPaused = Kit.Hidden(Kit.Make<Image>("backgroundPaused", canvas).gameObject);
        state.waveCounter = Kit.Make<Text>("waveCounter", canvas);
        state.waveCaution = Kit.Make<Text>("waveCaution", canvas);
        var blackOut = Kit.Make<Image>("gameOverBlackOut", canvas);
        blackOut.color = Color.black;
        state.gameOverBlackOut = Kit.Hidden(blackOut.gameObject);
        state.loadProgress = Kit.Slide(Kit.Make<Slider>("loadProgress", canvas), 0, 110);
        state.loadProgressText = Kit.Make<Text>("loadProgressText", state.loadProgress.transform);
        Kit.Hidden(state.loadProgress.gameObject);

        // Earth at the origin: the comets fly at it; stage 3 turns on its collider and mesh.
        GameObject earth = Kit.Obj("Earth960Tris", Vector3.zero, null, "Planet");
        Kit.Sphere(earth, 1.5f).enabled = false;
        Kit.Add<MeshRenderer>(Kit.Obj("EarthMesh", earth.transform)).enabled = false;
        GameObject halo = Kit.Obj("halo1", earth.transform);
        Kit.Add<SpriteRenderer>(halo).color = new Color(0.5f, 0.7f, 1f, 0.5f);
        Kit.Hidden(halo);

        // The tutorial ship: kinematic until TutorialManager frees it, pushed by drag-scaled forces.
        GameObject ship = Kit.Obj("player", Vector3.zero, null, "Player");
        Kit.Add<SpriteRenderer>(ship).color = new Color(0, 1, 1, 1);
        var rb = Kit.Add<Rigidbody>(ship);
        rb.isKinematic = true;
        rb.mass = 1;
        rb.drag = 1;
        Kit.Box(ship, new Vector3(1, 1.5f, 1));
        var pilot = Kit.Add<TutorialPlayerScript>(ship);
        pilot.target = earth;
        pilot.projectile = Resources.Load("Lazer") as GameObject;
        var gun = Kit.Add<TutorialInstantiateLazer>(ship);
        gun.attachmentObject = ship;
        gun.sound = Kit.Obj("gunSound", ship.transform);
        Kit.Add<AudioSource>(gun.sound);

        // "JoySticKMove": swipe mode in the tutorial, so its settings panel stays hidden.
        Transform settingsPanel = Kit.Hidden(Kit.Obj("settingsPanel", canvas)).transform;
        JoyStickControllerMove joystick = Common.JoyStick(ship, settingsPanel, Kit.Obj("autoBrakes"));
        pilot.JoystickControllerMove = joystick.gameObject;

        // TutorialManager and the objects its stages show and hide.
        var manager = Kit.Make<TutorialManager>("TutorialManager");
        manager.meteor = Resources.Load("a1") as GameObject;
        manager.comet = Resources.Load("c1") as GameObject;
        manager.earth = earth;
        manager.halo1 = halo;
        manager.TutorialText = Kit.Make<Text>("TutorialText", canvas);
        manager.tutorialArrow = Kit.Make<Image>("tutorialArrow", canvas);
        Kit.Hidden(manager.tutorialArrow.gameObject);
        manager.playerShip = ship;

        var target1 = Kit.Make<T_DetectShipInTarget>("targetLocation");
        Area(target1.gameObject, new Vector3(6, 3, 0));
        target1.tutorialTimer = Kit.Make<Text>("tutorialTimer", target1.transform);
        target1.tutorialManager = manager.gameObject;
        manager.targetLocation = Kit.Hidden(target1.gameObject);

        var target2 = Kit.Make<T_DetectShipInTarget2>("targetLocation2");
        Area(target2.gameObject, new Vector3(-8, -4, 0));
        target2.tutorialTimer = Kit.Make<Text>("tutorialTimer2", target2.transform);
        target2.tutorialManager = manager.gameObject;
        manager.targetLocation2 = Kit.Hidden(target2.gameObject);

        manager.handPointer = Hand("handPointer", new Vector3(-10, -5, 0));
        manager.joystickContoller = joystick.gameObject;
        manager.joystickMove = Hand("joystickMove", new Vector3(-10, -5, 0));
        manager.touchArea = Hand("touchArea", new Vector3(-10, -5, 0));
        manager.touchBlock = Kit.Hidden(Kit.Make<Image>("touchBlock", canvas).gameObject);
        manager.tapHand = Hand("tapHand", Vector3.zero);
        manager.tapHand2 = Hand("tapHand2", new Vector3(10, 5, 0));
        manager.watchingtext = Common.Label("watchingtext", "Just watch", canvas).gameObject;

        // Looked up by name from the hazards: the spawner (disabled; the comets read its
        // cometSpeedModifier), the shock-wave kill count, the report's kill count and camera shake,
        // and the spot the coin pop-ups fly to.
        var spawner = Kit.Make<meteorSpawner>("meteor spawner");
        spawner.enabled = false;
        spawner.hazards = new GameObject[10];
        Kit.Wire(spawner);
        Kit.Add<TutorialMeteorSpawner>(spawner.gameObject);

        var shockWaves = Kit.Make<ShockWaveManager>("ShockWaveManager");
        shockWaves.enabled = false;
        Kit.Wire(shockWaves);

        var report = Kit.Make<GameOverScriptController>("GameOverReportController");
        report.enabled = false;
        report.magnitude = 0.08f;
        report.mainCamera = camera.gameObject;
        report.meteorSpawner = spawner.gameObject;
        report.instantiateLaser = ship;
        Kit.Wire(report);

        Kit.Obj("coinTextPositionOnScreen", new Vector3(-15, 9, 0));
    }

    /// <summary>A target circle: a sprite and a trigger that the ship's collider stays inside.</summary>
    static void Area(GameObject go, Vector3 position)
    {
        go.transform.position = position;
        var sprite = Kit.Add<SpriteRenderer>(go);
        sprite.color = new Color(0, 1, 0, 0f);
        sprite.enabled = false;
        Kit.Add<CrossFadeAlpha>(go);
        Kit.Sphere(go, 2f);
    }

    /// <summary>A hidden hand or stick sprite that the tutorial moves and shows.</summary>
    static GameObject Hand(string name, Vector3 position)
    {
        GameObject go = Kit.Obj(name, position);
        Kit.Add<SpriteRenderer>(go);
        return Kit.Hidden(go);
    }
}
