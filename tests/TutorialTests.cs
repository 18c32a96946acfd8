/*
 * Plays the tutorial and the touch-control scenes with synthetic touches and key presses, and
 * checks stage text, timers, projectile choice, pause handling and joystick state. Px turns world
 * positions into screen pixels at 54 pixels per unit around the centre (960, 540), and Toward and
 * Ship aim relative to the player's current position. Until steps single frames until a condition
 * holds or a frame budget runs out. Steer and ShootAll build on Until to finish the steering and
 * shooting stages the way a player would.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class TutorialTests : GameTest
{
    static Vector3 Ship => GameObject.Find("player").transform.position;
    /// <summary>
    /// World (0, 0) maps to pixel (960, 540) and each unit is 54 pixels, clamped inside a 1920×1080
    /// screen, so world (10, 0) becomes "1500 540".
    /// </summary>
    static string Px(Vector3 p) => $"{(int)Mathf.Clamp(960 + 54 * p.x, 1, 1919)} {(int)Mathf.Clamp(540 + 54 * p.y, 1, 1079)}";
    /// <summary>
    /// z is zeroed so the direction lies in the screen plane, and the result is an offset, not a
    /// position.
    /// </summary>
    static Vector3 Toward(Vector3 p, float units) { Vector3 d = p - Ship; d.z = 0; return d.normalized * units; }

    static void Until(Func<bool> done, float seconds)
    {
        // The budget is seconds × 60 frames, so 30 s allows at most 1800, and the final assert
        // reports a timeout when the condition never held.
        for (int i = 0; i < seconds * 60 && !done(); i++) Host.Frame();
        Assert.True(done());
    }

    // Swipe from the screen centre toward the target, let go near it; the drift carries the ship in.
    void Steer(string target)
    {
        Vector3 t = GameObject.Find(target).transform.position;
        // Because Toward returns an offset, Px puts the finger about 65 px (1.2 units) from the
        // screen centre in the target's direction, not on the target.
        Play("down 0 960 540", "move 0 " + Px(Toward(t, 1.2f)));
        // The finger stays down until the ship is within 1.6 units of the target, and only then
        // lifts.
        Until(() => (Ship - t).magnitude < 1.6f, 30);
        Play("up 0");
    }

    // Hold a finger 2.5 units from the ship toward an enemy (the ship fires at the finger) until none is left.
    void ShootAll()
    {
        GameObject e = null;
        // The lambda assigns e as a side effect, so the enemy it found is available once Until
        // returns.
        Until(() => (e = GameObject.FindWithTag("Enemy")) != null, 30);
        Play("down 0 " + Px(Ship + Toward(e.transform.position, 2.5f)), "wait 0.1");
        // The finger is re-aimed after every step because the ship and the enemies move, and 3600
        // iterations bound the loop if an enemy never dies.
        for (int i = 0; i < 3600 && (e = GameObject.FindWithTag("Enemy")) != null; i++)
            Play("move 0 " + Px(Ship + Toward(e.transform.position, 2.5f)));
        Play("up 0");
    }

    [Fact]
    public void TutorialPlaysThroughEveryStageBackToTheMenu()
    {
        Start(Scenes.Tutorial);
        var text = Get<Text>("TutorialText");
        var earth = Get<SphereCollider>("Earth960Tris");
        var mesh = earth.GetComponentInChildren<MeshRenderer>();
        Play("wait 0.1");
        Assert.Equal("This is your ship", text.text);

        // The first circle appears after the intro text, and up to 60 s is allowed for it.
        Until(() => GameObject.Find("targetLocation") != null, 60);
        Assert.Equal("Now, try to keep your ship inside the circled area for 5 seconds", text.text);
        Steer("targetLocation");
        Until(() => text.text == "Great! Now that you know the basics of control", 10);
        Assert.Null(GameObject.Find("targetLocation"));

        ShootAll();
        Until(() => text.text == "Good shooting!", 5);
        ShootAll();
        Until(() => text.text == "You're getting better & better! ", 5);

        Until(() => GameObject.Find("targetLocation2") != null, 10);
        // Earth's collider and mesh stay disabled until the second steering stage ends, and they
        // are enabled about 1.1 s after its message.
        Assert.False(earth.enabled || mesh.enabled);
        Steer("targetLocation2");
        Until(() => text.text == "Good job! Now let me introduce you to mother Earth ", 10);
        Assert.Null(GameObject.Find("targetLocation2"));
        Play("wait 1.1");
        Assert.True(earth.enabled && mesh.enabled);
        Assert.NotNull(GameObject.Find("halo1"));

        ShootAll();
        Until(() => text.text == "Good shooting!Now you are a pro!", 5);
        Assert.Equal(Scenes.Tutorial, Application.loadedLevel);
        // After the final message the tutorial leaves for the menu on its own within 25 s and sets
        // tutorialPlayed to 1.
        Until(() => Application.loadedLevel == Scenes.Menu, 25);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialPlayed"));
        NoErrors();
    }

    [Fact]
    public void TargetCircleFadesInWhileShownAndGetsItsColourBackWhenHidden()
    {
        Start(Scenes.Tutorial);
        Until(() => GameObject.Find("targetLocation") != null, 60);
        var circle = Get<SpriteRenderer>("targetLocation");
        Play("wait 0.2");
        // The circle fades in: alpha is between 0.2 and 0.45 at 0.2 s and settles at 0.5, to two
        // decimals, by 1.7 s, while green stays at 1.
        Assert.InRange(circle.color.a, 0.2f, 0.45f);
        Play("wait 1.5");
        Assert.Equal(0.5f, circle.color.a, 2);
        Assert.Equal(1f, circle.color.g);

        // Placing the ship at (6, 3) finishes the stage without steering, and once the circle is
        // hidden its colour is reset to green with zero alpha.
        GameObject.Find("player").transform.position = new Vector3(6, 3, 0);
        Until(() => !circle.gameObject.activeSelf, 6);
        Assert.True(circle.color.Equals(new Color(0, 1, 0, 0)));
        NoErrors();
    }

    [Fact]
    public void LeavingTheCircleRestartsTheFiveSecondCount()
    {
        Start(Scenes.Tutorial);
        Until(() => GameObject.Find("targetLocation") != null, 60);
        Transform ship = GameObject.Find("player").transform;
        ship.position = new Vector3(6, 3, 0);
        // After 4 s inside the circle the countdown text reads 1.
        Play("wait 4");
        Assert.Equal("1", Get<Text>("tutorialTimer").text);
        // Moving out removes the timer object, and returning starts the count over, so the circle
        // is still there 4.5 s later and gone by 5.1 s.
        ship.position = new Vector3(-6, -3, 0);
        Play("wait 0.1");
        Assert.Null(GameObject.Find("tutorialTimer"));
        ship.position = new Vector3(6, 3, 0);
        Play("wait 4.5");
        Assert.NotNull(GameObject.Find("targetLocation"));
        Play("wait 0.6");
        Assert.Null(GameObject.Find("targetLocation"));
        NoErrors();
    }

    [Fact]
    public void TouchesWaitForTheDemoThenAHeldTouchFiresAtItAndPushesTheShipBack()
    {
        Start(Scenes.Tutorial, ("ControlMode", 0));   // the tutorial swipes whatever the saved mode
        var pad = Get<JoyStickControllerMove>("JoySticKMove");
        // A touch during the first second, while the demo runs, neither starts shooting nor shows
        // the touch area, and allowTouch turns on later, within 50 s.
        Play("wait 1", "down 0 1500 540", "wait 0.5");
        Assert.False(pad.StationaryShooting || pad.touchAreaM.activeSelf);
        Play("up 0");
        Until(() => pad.allowTouch, 50);

        // Holding at world (10, 0) fires toward the finger, so every bullet lies to the right of
        // the ship, while the ship is pushed left with y unchanged.
        Play("down 0 1500 540", "wait 1");
        Assert.True(pad.StationaryShooting);
        Assert.True(Ship.x < -0.1f && Math.Abs(Ship.y) < 0.01f);
        GameObject[] shots = GameObject.FindGameObjectsWithTag("Bullet");
        Assert.NotEmpty(shots);
        Assert.All(shots, b => Assert.True(b.transform.position.x > Ship.x));
        Play("up 0", "wait 0.1");
        Assert.False(pad.StationaryShooting);

        // Placed beyond the top-right edge, the ship is moved to (-17, -9.5) on the opposite side
        // within 0.02 s.
        GameObject.Find("player").transform.position = new Vector3(17.5f, 9.8f, 0);
        Play("wait 0.02");
        Assert.Equal(new Vector2(-17, -9.5f), (Vector2)Ship);
        NoErrors();
    }

    [Theory]
    [InlineData(0, "Lazer(Clone)")]
    [InlineData(1, "Lazer2(Clone)")]
    [InlineData(2, "DoubleLazer(Clone)")]
    [InlineData(3, "HyperBeamEmpty(Clone)")]
    public void BulletLevelPicksTheTutorialShipsProjectile(int level, string shot)
    {
        // Each BulletLevel from 0 to 3 gives a different projectile name, and that projectile must
        // exist 0.1 s after the tap hand appears.
        Start(Scenes.Tutorial, ("BulletLevel", level));
        Until(() => GameObject.Find("tapHand") != null, 7);
        Play("wait 0.1");
        Assert.NotNull(GameObject.Find(shot));
        NoErrors();
    }

    [Fact]
    public void EscapePausesResumeResumesTimerFloorsAndMainMenuLoadsTheMenu()
    {
        Start(Scenes.Tutorial);
        var state = Get<T_GameStateController>("Main Camera");
        var blur = Get<BlurOptimized>("Main Camera");
        // Escape sets timeScale to 0, enables the paused text and the camera blur, and brings up
        // the resume, main menu and settings buttons.
        Play("wait 1", "key Escape", "wait 0.02");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Get<Text>("pausedtxt").enabled && blur.enabled);
        Assert.All(new[] { "resume", "mainmenu", "settings" }, b => Assert.NotNull(Get<Button>(b)));

        Play("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Get<Text>("pausedtxt").enabled || blur.enabled);
        Assert.Null(GameObject.Find("resume"));

        foreach (var (at, shown) in new[] { (5.5f, "0:05"), (59.6f, "0:59"), (119.6f, "1:59") })
        {
            // The timer is set one sixtieth of a second below each mark so the next frame crosses
            // it. The display is minutes:seconds with the seconds truncated, so 119.6 shows 1:59.
            state.timer = at - 1 / 60f;
            Play("wait 0.02");
            Assert.Equal(shown, state.timerDisp);
        }
        // While the game is paused, the timer does not advance during a further second.
        Play("key Escape", "wait 0.1");
        float paused = state.timer;
        Play("wait 1");
        Assert.Equal(paused, state.timer);

        // Main Menu shows the load bar and reports 40% before the menu scene loads.
        Play("click Main Menu", "wait 0.2");
        Assert.Contains(seen, l => l.EndsWith("shown loadProgress"));
        Assert.Contains(seen, l => l.EndsWith("text loadProgressText: 40%"));
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void TutorialTouchHandlerTapsDragsAndHolds()
    {
        Start(Scenes.TouchTutorial);
        var pad = Get<T_JoyStickControllerMove>("JoySticKMove");
        Play("down 0 960 540", "move 0 968 540");   // the first touch of all
        // An 8-pixel drift does not count as moving, but a 40-pixel drift from the start does, and
        // it also shows the touch area and button.
        Assert.False(pad.moved);
        Play("move 0 1000 540");
        Assert.True(pad.moved && pad.touchAreaM.activeSelf && pad.touchButtonM.activeSelf);
        Play("up 0", "wait 0.1");
        Assert.False(pad.moved);

        Play("down 0 1500 540", "up 0");   // a quick tap at world (10, 0)
        Assert.True(pad.shoot);
        // A tap aims opposite to the touch offset: 540 px right of centre is 10 units, which gives
        // x = -10, and shoot clears again within 0.2 s.
        Assert.Equal(-10f, pad.joyStickDirectionF.x, 3);
        Assert.False(pad.touchAreaM.activeSelf);
        Play("wait 0.2");
        Assert.False(pad.shoot);

        // a slow press that never stops is no tap
        Play("down 0 960 540");
        // Each step moves the finger 2 px, 36 px over 18 steps, so the finger is still moving when
        // it lifts.
        for (int i = 1; i <= 18; i++) Play($"move 0 {960 + 2 * i} 540");
        Play("up 0");
        Assert.False(pad.shoot);

        Play("down 0 960 1000", "wait 0.1");
        Assert.True(pad.StationaryShooting);
        // A hold 460 px above centre aims at -460/54, about -8.52 units on y, again opposite to
        // the offset.
        Assert.Equal(-460 / 54f, pad.joyStickDirectionF.y, 3);
        Play("up 0");   // an aim lifted is no tap
        Assert.False(pad.shoot);
        NoErrors();
    }

    [Fact]
    public void BackupHandlerSplitsScreenHalvesAndAnyLiftClearsBoth()
    {
        // ControlMode 0 leaves allowTouch on, while mode 1 turns it off and splits the screen into
        // a move half and a fire half.
        Start(Scenes.TouchBackup, ("ControlMode", 0));
        Play("wait 0.1");
        Assert.True(Get<JoyStickControllerMove>("JoySticKMove").allowTouch);

        Start(Scenes.TouchBackup, ("ControlMode", 1));
        var pad = Get<JoyStickControllerMove>("JoySticKMove");
        // The left finger drags 108 px left from its start at 500, which is 2 units, and the move
        // direction reads +2, opposite to the drag.
        Play("down 0 500 540", "move 0 392 540");
        Assert.False(pad.allowTouch);
        Assert.True(pad.moved && !pad.shoot);
        Assert.Equal(2f, pad.joyStickDirectionM.x, 3);

        // A second finger on the right half drags 108 px right, which turns shoot on and sets the
        // fire direction to -2.
        Play("down 1 1500 540", "move 1 1608 540");
        Assert.True(pad.shoot);
        Assert.Equal(-2f, pad.joyStickDirectionF.x, 3);
        // Lifting either finger clears both moved and shoot.
        Play("up 1");
        Assert.False(pad.moved || pad.shoot);
        // the move finger dragged across the middle still moves
        Play("move 0 1100 540", "move 0 1150 540");
        Assert.True(pad.moved && !pad.shoot);
        Assert.Equal(-650 / 54f, pad.joyStickDirectionM.x, 3);
        NoErrors();
    }

    [Fact]
    public void FireStickShowsForALeftHoldInModeOneOnly()
    {
        // In mode 0 a left hold and drag shows no fire stick.
        Start(Scenes.TouchFire, ("ControlMode", 0));
        Play("down 0 500 540", "move 0 392 540");
        Assert.False(Get<JoyStickControllerFire>("JoyStickFire").touchArea.activeSelf);

        Start(Scenes.TouchFire, ("ControlMode", 1));
        var stick = Get<JoyStickControllerFire>("JoyStickFire");
        // A tap that lifts at once does not show the stick, but a hold of 0.1 s shows both the
        // area and the button.
        Play("down 0 500 540", "up 0");
        Assert.False(stick.touchArea.activeSelf);
        Play("down 0 500 540", "wait 0.1");
        Assert.True(stick.touchArea.activeSelf && stick.touchButton.activeSelf);
        Play("move 0 392 540");
        // Dragging 108 px, which is 2 units at 54 px each, scales the touch area to 2 on x.
        Assert.Equal(2f, stick.touchArea.transform.localScale.x, 3);
        // a second finger neither moves the anchor nor hides the stick
        Play("down 1 1500 540", "move 1 1550 540");
        Assert.True(stick.touchArea.activeSelf);
        Assert.Equal(2f, stick.touchArea.transform.localScale.x, 3);
        NoErrors();
    }
}
