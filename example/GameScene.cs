// Scene 1, the game: the ship defends "Earth960Tris" at the origin from the waves of
// "meteor spawner". The UI lives under "Canvas": the HUD panel, the pause buttons (the settings
// button holds the settings sliders), the revive prompt and the game-over blackout with the report.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class GameScene
{
    /// <summary>
    /// Order matters: Register runs first because the spawner, ship and Earth read the Prefabs
    /// fields and Resources.Load names it sets up. The canvas and HUD come next because nearly all
    /// the UI below is parented to them.
    /// </summary>
    public static void Build()
    {
        Prefabs.Register();
        Transform canvas = Kit.Obj("Canvas").transform;
        GameObject hud = Kit.Obj("HUD", canvas);
        // A CanvasGroup gives the whole HUD subtree a single alpha.
        Kit.Add<CanvasGroup>(hud);

        // Camera and game state: pause buttons start hidden, Update shows them while paused.
        Camera camera = Common.MainCamera();
        // The blur component exists from the start but is disabled.
        Kit.Add<BlurOptimized>(camera.gameObject).enabled = false;
        var state = Kit.Add<GameStateController>(camera.gameObject);
        state.myCamera = camera;
        state.hudPanel = hud;
        state.pausedtxt = Common.Label("pausedtxt", "PAUSED", canvas);
        // The component is disabled rather than the object, so the label stays active. Host.Frame
        // skips a disabled Text, so PAUSED prints only once it is enabled.
        state.pausedtxt.enabled = false;
        state.resume = Kit.Btn("resume", canvas, state.PauseToggle, "Resume");
        state.mainmenu = Kit.Btn("mainmenu", canvas, state.MainMenu, "Main Menu");
        // Settings gets no click handler here. Its transform parents the HUD visibility,
        // control-mode, sensitivity and camera-shake sliders that are built below.
        state.settings = Kit.Btn("settings", canvas, null, "Settings");
        Transform settings = state.settings.transform;
        // All three pause buttons start inactive. The settings sliders are children of the
        // settings button, so they are hidden with it.
        foreach (Button b in new[] { state.resume, state.mainmenu, state.settings }) Kit.Hidden(b.gameObject);
        state.HUDvisibiliy = Kit.Slide(Kit.Make<Slider>("HUDvisibiliy", settings), 0, 1, v => state.ChangeAlphaSlider());
        // The range runs 0 to 110, not 0 to 100. The slider starts hidden, along with its
        // percentage label, which is its child.
        state.loadProgress = Kit.Slide(Kit.Make<Slider>("loadProgress", canvas), 0, 110);
        state.loadProgressText = Common.Label("loadProgressText", "0%", state.loadProgress.transform);
        Kit.Hidden(state.loadProgress.gameObject);
        // The blackout also parents the game-over report, so hiding it hides every report field
        // that Kit.Wire later creates under it.
        state.gameOverBlackOut = Kit.Hidden(Kit.Obj("gameOverBlackOut", canvas));
        Kit.Add<Image>(state.gameOverBlackOut).color = Color.black;
        Transform report = state.gameOverBlackOut.transform;

        // Waves
        var spawner = Kit.Make<meteorSpawner>("meteor spawner");
        // Ten hazard slots: indices 0 to 7 load a1 and 8 to 9 load c1, giving eight a1 entries and
        // two c1 entries.
        spawner.hazards = new GameObject[10];
        for (int i = 0; i < 10; i++) spawner.hazards[i] = Resources.Load(i < 8 ? "a1" : "c1") as GameObject;
        // The spawner and the game state hold the very same Wave and caution Text objects, so a
        // write by either shows in one place.
        spawner.Wave = state.waveCounter = Common.Label("Wave", "Wave", hud.transform);
        spawner.WaveCaution = state.waveCaution = Common.Label("WaveCaution", "", hud.transform);
        spawner.timer = Common.Label("timer", "", hud.transform);
        spawner.enemyRemaining = Common.Label("enemyRemaining", "", hud.transform);
        spawner.waveProgressSlider = Kit.Make<Slider>("waveProgressSlider", hud.transform);
        // The fill object starts inactive while its slider stays shown.
        spawner.waveProgressFill = Kit.Hidden(Kit.Obj("waveProgressFill", spawner.waveProgressSlider.transform));
        Kit.Add<Image>(spawner.waveProgressFill);
        // Wire must follow the assignments above, because it only fills fields that are still
        // null. Fields set above keep their objects, and the rest get new children of the canvas.
        Kit.Wire(state, canvas);

        // The ship: Gravity moves it, instantiateLazer is its gun.
        GameObject player = Kit.Obj("player", new Vector3(8, 5, 0), null, "Player");
        var body = Kit.Add<Rigidbody>(player);
        body.drag = 1f;
        // Freezing z position and x/y rotation keeps the ship in the z 0 plane, turning only about
        // z. A drag of 1 slows it when no force acts.
        body.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        // A 1 by 1.4 by 1 box; it is a trigger through Kit's default, like every collider built in
        // these scenes.
        Kit.Box(player, new Vector3(1f, 1.4f, 1f));
        // Unlike the AudioSources on the gun sound and on Earth, the ship's own starts disabled.
        Kit.Add<AudioSource>(player).enabled = false;
        Kit.Add<SpriteRenderer>(player);
        var gravity = Kit.Add<Gravity>(player);
        var ship = Kit.Add<PlayerdestroyOnImpact>(player);
        var gun = Kit.Add<instantiateLazer>(player);
        gun.attachmentObject = player;
        gun.sound = Kit.Obj("LazerSound", player.transform);
        Kit.Add<AudioSource>(gun.sound);
        gun.missile = Prefabs.Missile;
        // The gun and Gravity share the single Lazer prefab returned by one load.
        gun.projectile = gravity.projectile = Resources.Load("Lazer") as GameObject;
        ship.revivePrompt = Kit.Hidden(Kit.Obj("revivePrompt", canvas));
        Common.Label("reviveText", "Revive?", ship.revivePrompt.transform);
        // The Revive button calls the ship's Revive directly.
        Kit.Btn("Revive", ship.revivePrompt.transform, ship.Revive, "Revive");

        var brakes = Kit.Make<AutoBrakesManager>("AutoBrakesManager");
        brakes.playerShip = player;
        // The brakes object must exist before the joystick, which stores it. The joystick's
        // sliders land under the settings button, and Gravity keeps only the controller's
        // GameObject.
        gravity.JoystickControllerMove = Common.JoyStick(player, settings, brakes.gameObject).gameObject;

        // Earth
        GameObject earth = Kit.Obj("Earth960Tris", Vector3.zero, null, "Planet");
        // Earth's collider is a trigger sphere of radius 2.
        Kit.Sphere(earth, 2f);
        Kit.Add<AudioSource>(earth);
        Kit.Add<MeshRenderer>(earth);
        gravity.target = earth;
        var planet = Kit.Add<NewBehaviourScript>(earth);
        // The links run both ways: Gravity targets Earth, and Earth's script holds the player.
        planet.playership = player;
        planet.EarthExplostion = Prefabs.EarthExplosion;
        planet.goText = Common.Label("goText", "GAME OVER", canvas);
        Kit.Hidden(planet.goText.gameObject);
        // Main Menu reuses the game state's handler, while Restart gets no handler here. Both
        // start hidden, like GAME OVER.
        planet.MainMenuButton = Kit.Btn("MainMenuButton", canvas, state.MainMenu, "Main Menu");
        planet.ResButton = Kit.Btn("ResButton", canvas, null, "Restart");
        Kit.Hidden(planet.MainMenuButton.gameObject);
        Kit.Hidden(planet.ResButton.gameObject);

        // Score, coins, combo, achievements, shock waves and the game-over report.
        var score = Kit.Make<ScoreManager>("ScoreManager");
        // The score and coin texts live in the HUD, so they follow its alpha.
        score.scoreText = Common.Label("scoreText", "0", hud.transform);
        var money = Kit.Make<MoneyManager>("MoneyManager");
        money.coinText = Common.Label("coinText", "0", hud.transform);
        // The report controller is created before the combo listener, which stores its object.
        var gameOver = Kit.Make<GameOverScriptController>("GameOverReportController");
        var combo = Kit.Make<ComboListener>("ComboController");
        combo.gameOverScript = gameOver.gameObject;
        combo.comboCountDisplay = Common.Label("comboCountDisplay", "", hud.transform);
        Kit.Hidden(combo.comboCountDisplay.gameObject);
        combo.comboSlider = Kit.Make<Slider>("comboSlider", hud.transform);
        // Unlike the wave fill, the combo fill stays active and is coloured green.
        combo.comboSliderFill = Kit.Obj("comboSliderFill", combo.comboSlider.transform);
        Kit.Add<Image>(combo.comboSliderFill).color = Color.green;
        gameOver.scoreManager = score.gameObject;
        gameOver.moneyManager = money.gameObject;
        gameOver.meteorSpawner = spawner.gameObject;
        // This field receives the player object, which carries the instantiateLazer component.
        gameOver.instantiateLaser = player;
        gameOver.mainCamera = camera.gameObject;
        gameOver.comboController = combo.gameObject;
        // A camera-shake slider from 0 to 1 under settings; its handler discards the value.
        gameOver.cameraShake = Kit.Slide(Kit.Make<Slider>("cameraShake", settings), 0, 1, v => gameOver.changeCameraShake());
        // Wire runs after the eight assignments above, so only the report's remaining fields are
        // created, all as children of the blackout.
        Kit.Wire(gameOver, report);
        // The best markers must be hidden after Wire has created them. The other report fields
        // stay active, but are hidden under the inactive blackout.
        foreach (GameObject best in new[] { gameOver.scoreBest, gameOver.timeBest, gameOver.enemiesBest, gameOver.accuracyBest,
            gameOver.WaveStreakBest, gameOver.coinscollectedBest, gameOver.comboStrakBest, gameOver.nearMissBest })
            Kit.Hidden(best);
        var achievements = Kit.Make<AchievementsManager>("AchievementsManager");
        achievements.GoReportController = gameOver.gameObject;
        // The popup starts hidden, and Wire parents the manager's remaining fields to it.
        achievements.acheivementPop = Kit.Hidden(Kit.Obj("acheivementPop", canvas));
        Kit.Wire(achievements, achievements.acheivementPop.transform);
        // The shock wave manager's only wiring is the achievements object.
        Kit.Make<ShockWaveManager>("ShockWaveManager").achievementsManager = achievements.gameObject;

        var start = Kit.Make<atStartGame>("atStartGame");
        // The fade panel starts hidden and is filled black.
        start.fadeinPanel = Kit.Hidden(Kit.Obj("fadeinPanel", canvas));
        Kit.Add<Image>(start.fadeinPanel).color = Color.black;
        Kit.Wire(start, canvas);
        Kit.Obj("coinTextPositionOnScreen", new Vector3(-15, 9, 0));
        // The camera is set on the registered CoinPopUp object itself, because no camera existed
        // yet when Register ran.
        Prefabs.CoinPopUp.GetComponent<CoinValuePopupMover>().myCamera = camera;
        // The background sits at z 10, behind the z 0 play plane as seen from the camera at z -30;
        // BgRotate's z is set to 2.
        GameObject background = Kit.Obj("Background", new Vector3(0, 0, 10));
        Kit.Add<SpriteRenderer>(background).color = new Color(0.05f, 0.05f, 0.15f);
        Kit.Add<BgRotate>(background).z = 2f;
    }
}
