/*
 * Checks the endgame and in-round systems of the Game scene: the Earth hit with and without
 * revives, the pause menu, the game over report and its bests, what leaving a round saves, camera
 * shake, combos, achievements, the shock wave and the homing missile. Each test stores prefs and
 * loads the scene with Start, advances it with Play commands (timed waits, clicks, keys, slides,
 * touches), then asserts on scene objects, static game state, PlayerPrefs and the lines gathered
 * in seen. Most kills go through Kill, and every test ends with NoErrors.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameOverTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns only active objects, so this tells whether a named object is
    /// currently visible, not merely present in the scene.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Loads a prefab from Resources by name and places it unrotated at (x, y) on the z = 0 play
    /// plane; the cast assumes the resource is a GameObject.
    /// </summary>
    static GameObject Spawn(string prefab, float x, float y) =>
        (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, y, 0), Quaternion.identity);
    // A meteor with a bullet on it: a kill through the meteor's own hit handler.
    static void Kill(float x, float y) { Spawn("a1", x, y); Spawn("Lazer", x, y); }
    /// <summary>
    /// Disabling a MonoBehaviour does not stop coroutines it already started, so both steps are
    /// needed before only the test's own hazards are in play.
    /// </summary>
    static void Calm() { var s = Get<meteorSpawner>("meteor spawner"); s.enabled = false; s.StopAllCoroutines(); }
    static string Title => Get<Text>("acheivementTitle").text;

    [Fact]
    public void EarthHitWithRevivesStopsPlayOnThePromptAndReviveResumes()
    {
        // Two stored revives mean the first Earth hit offers the prompt and leaves one revive
        // afterward.
        Start(Scenes.Game, ("Revives", 2));
        Play("wait 1");
        // An a1 placed 2.5 units from the origin reaches Earth within the next 0.02 s step.
        Spawn("a1", 2.5f, 0);
        Play("wait 0.02");
        Assert.True(Shown("revivePrompt"));
        // While the prompt is up the clock is stopped and Earth's collider is off.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Get<SphereCollider>("Earth960Tris").enabled);
        // The 2 s wait passes even at timeScale 0, and the click then spends one of the two
        // revives.
        Play("wait 2", "click Revive");
        Assert.Equal(1, PlayerPrefs.GetInt("Revives"));
        Assert.False(Shown("revivePrompt"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<SphereCollider>("Earth960Tris").enabled);
        // Every box collider on the ship must be back on after reviving.
        Assert.All(GameObject.Find("player").GetComponents<BoxCollider>(), b => Assert.True(b.enabled));
        // Four more seconds with no game over text show the round really carried on.
        Play("wait 4");
        Assert.False(Shown("goText"));
        // The last revive: a second hazard already in Earth ends the game on the next frame.
        Spawn("a1", 2.5f, 0);
        Play("wait 0.02");
        // At -2.5 this one sits on the opposite side of Earth, spawned while the clock is still
        // stopped.
        Spawn("a1", -2.5f, 0);
        Play("click Revive");
        Assert.False(Shown("revivePrompt"));
        Assert.Equal(0, PlayerPrefs.GetInt("Revives"));
        // With revives at 0 no second prompt comes; the ship's game over flag is set instead.
        Assert.True(Get<PlayerdestroyOnImpact>("player").gameOverNowStarted);
        NoErrors();
    }

    /// <summary>
    /// Row (0, 0): no revive, so the game over starts at once and the wait is only the 0.4 s
    /// margin; row (1, 5): the prompt lapses after about 5 s, so the wait is 5.4 s.
    /// </summary>
    [Theory]
    [InlineData(0, 0f)]
    [InlineData(1, 5f)]
    public void EarthHitEndsTheGameAtOnceWithoutRevivesOrWhenThePromptTimesOut(int revives, float promptSeconds)
    {
        Start(Scenes.Game, ("Revives", revives));
        Play("wait 1");
        Spawn("a1", 2.5f, 0);
        Play("wait 0.02");
        // The prompt and the stopped clock appear exactly when a revive is stored.
        Assert.Equal(revives > 0, Shown("revivePrompt"));
        Assert.Equal(revives > 0 ? 0f : 1f, Time.timeScale);
        // The prompt waits in real time although play is stopped.
        Play($"wait {promptSeconds + 0.4f}");
        Assert.False(Shown("revivePrompt"));
        Assert.Equal(1f, Time.timeScale);
        // Just after the prompt lapses or the hit lands the game over text is not up yet; 0.2 s
        // later it reads GAME OVER.
        Assert.False(Shown("goText"));
        Play("wait 0.2");
        Assert.Equal("GAME OVER", Get<Text>("goText").text);
        // The menu and restart buttons come later, within another 0.55 s.
        Assert.False(Shown("MainMenuButton"));
        Play("wait 0.55");
        Assert.True(Shown("MainMenuButton") && Shown("ResButton"));
        Assert.True(GameStateController.go);
        Assert.True(Get<Image>("gameOverBlackOut").canvasAlpha > 1);
        // Escape after game over does not pause: the clock keeps running and no resume button
        // appears.
        Play("key Escape", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("resume"));
        NoErrors();
    }

    [Fact]
    public void EscapePausesAndResumesFocusLossPausesHudAlphaTimerAndMainMenu()
    {
        Start(Scenes.Game);
        var state = Get<GameStateController>("Main Camera");
        // Escape stops the clock, shows the paused text and menu buttons, turns on the camera blur
        // and stops the ship shooting.
        Play("wait 1", "key Escape", "wait 0.02");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(state.pausedtxt.enabled);
        Assert.True(Shown("resume") && Shown("mainmenu") && Shown("settings"));
        Assert.True(Get<BlurOptimized>("Main Camera").enabled);
        Assert.False(Get<Gravity>("player").shooting);
        // The HUD visibility slider, moved while paused, sets the HUD alpha and saves HUDalpha at
        // once.
        Play("slide HUDvisibiliy 0.4");
        Assert.Equal(0.4f, Get<CanvasGroup>("HUD").alpha);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("HUDalpha"));
        // 59.6 s shows as 0:59, so the fraction is dropped, and the display updates even with the
        // clock stopped.
        state.timer = 59.6f;
        Play("wait 0.02");
        Assert.Equal("0:59", state.timerDisp);

        Play("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(state.pausedtxt.enabled || Shown("resume") || Get<BlurOptimized>("Main Camera").enabled);
        // Losing application focus pauses just like Escape.
        Play("focus false");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("resume"));
        // Main Menu loads the menu scene, and the load progress text passes through 10% on the
        // way.
        Play("click Main Menu", "wait 0.1");
        Assert.Contains(seen, l => l.EndsWith("text loadProgressText: 10%"));
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
        NoErrors();

        // A fresh game reads HUDalpha back, so the 0.4 chosen earlier persists.
        Start(Scenes.Game);
        Play("wait 0.02");
        Assert.Equal(0.4f, Get<CanvasGroup>("HUD").alpha);
        NoErrors();
    }

    [Fact]
    public void GameOverReportShowsTheRoundAndMarksOnlyBeatenBests()
    {
        // Stored bests of score 1 and enemies 2: this round beats the first and only ties the
        // second.
        Start(Scenes.Game, ("Revives", 0), ("HighestScore", 1f), ("HighestEnemies", 2f));
        Play("wait 1");
        // Two kills give score 2 and, at 15 coins each, 30 coins.
        Kill(-10, 5);
        Kill(-10, -5);
        Play("wait 0.02");
        // An Earth hit with no revives then ends the round; 1.2 s is enough for the report to
        // show.
        Spawn("a1", 2.5f, 0);
        Play("wait 1.2");
        Assert.True(Shown("gameOverBlackOut"));
        Assert.Equal("2", Get<Text>("score").text);
        // The kills came from spawned lasers, so no shot was fired and accuracy reads '-'.
        Assert.Equal("0", Get<Text>("shotsFired").text);
        Assert.Equal("2", Get<Text>("enemiesDestroyed").text);
        Assert.Equal("30", Get<Text>("coinsCollected").text);
        Assert.Equal("-", Get<Text>("accuracy").text);
        // About 2.2 s of play (1 + 0.02 + 1.2) reads 0:02.
        Assert.Equal("0:02", Get<Text>("timePlayed").text);
        // Score 2 over 1 and coins 30 over none are new bests and get marked; enemies 2 only
        // equals the stored 2 and a zero wave streak is no best, so those stay unmarked.
        Assert.True(Shown("scoreBest") && Shown("coinscollectedBest"));
        Assert.False(Shown("enemiesBest") || Shown("WaveStreakBest"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("HighestWaveStreak"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("HighestScore"));
        Assert.Equal(30f, PlayerPrefs.GetFloat("HighestCoinsCollected"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("HighestEnemies"));
        NoErrors();
    }

    /// <summary>
    /// Rows: 10 kills is not more than ten, so '-'; 11 kills from 20 shots is 55% and a new best;
    /// 11 from 11 shows 100% but is not a best; 11 with no shots is '-'.
    /// </summary>
    [Theory]
    [InlineData(10f, 20f, "-", false)]
    [InlineData(11f, 20f, "55%", true)]
    [InlineData(11f, 11f, "100%", false)]
    [InlineData(11f, 0f, "-", false)]
    public void AccuracyCountsAfterMoreThanTenKillsAndABestStaysUnderHundred(float kills, float shots, string shown, bool best)
    {
        Start(Scenes.Game);
        Play("wait 0.1");
        var report = Get<GameOverScriptController>("GameOverReportController");
        // Kills and shots are set straight on the report and the gun, and one short step lets the
        // report recompute.
        report._enemiesDestroyed = kills;
        Get<instantiateLazer>("player").shotsFired = shots;
        Play("wait 0.05");
        Assert.Equal(shown, report.accuracy.text);
        Assert.Equal(best, report.accuracyBest.activeSelf);
        // Only the 55% row stores HighestAccuracy as 55; the other rows leave it at 0.
        Assert.Equal(best ? 55f : 0f, PlayerPrefs.GetFloat("HighestAccuracy"), 3);
        NoErrors();
    }

    /// <summary>
    /// Ships 0, 1 and 3 take the round's kills into their totals; ship 4's total is left as stored.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(4)]
    public void LeavingTheGameAddsKillsToTheEquippedShipsTotalAndStoresLifetimeTime(int ship)
    {
        // TotalEnemies2 at 7 checks that a ship not equipped keeps its total; previousTime 60 is
        // stored lifetime play time.
        Start(Scenes.Game, ("EquippedShip", ship), ($"TotalEnemies{ship}", 5f), ("TotalEnemies2", 7f), ("previousTime", 60f));
        Play("wait 1");
        Kill(-10, 5);
        Kill(-10, -5);
        // 60 s stored plus 59.6 s this round is 119.6 s, shown as 1:59.
        Get<GameStateController>("Main Camera").timer = 59.6f;
        Play("wait 0.02");
        Assert.Equal("1:59", Get<GameOverScriptController>("GameOverReportController").timerDisp);
        // MainMenu is called directly; after 0.2 s, Reload rereads what was saved to the prefs
        // file.
        Get<GameStateController>("Main Camera").MainMenu();
        Play("wait 0.2");
        PlayerPrefs.Reload();
        // 5 stored plus 2 kills gives 7 for ships 0, 1 and 3; ship 4 keeps 5.
        Assert.Equal(ship < 4 ? 7f : 5f, PlayerPrefs.GetFloat($"TotalEnemies{ship}"));
        Assert.Equal(7f, PlayerPrefs.GetFloat("TotalEnemies2"));
        Assert.Equal("1:59", PlayerPrefs.GetString("TotalTimeDisplay"));
        NoErrors();
    }

    [Fact]
    public void CameraShakeSliderIsStoredAndAKillShakesTheCameraThenPutsItBack()
    {
        Start(Scenes.Game);
        // The shake slider is reached while paused, hence Escape before sliding and Resume after.
        Play("wait 0.5", "key Escape", "wait 0.02", "slide cameraShake 0.5", "click Resume");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("CameraShake"));
        Kill(-10, 5);
        Play("wait 0.02");
        // Right after a kill the camera is off its rest point by at most the chosen 0.5 on x and
        // y, while z stays at -30.
        Vector3 shaken = GameObject.Find("Main Camera").transform.position;
        Assert.True(shaken.x != 0 || shaken.y != 0);
        Assert.True(Mathf.Abs(shaken.x) <= 0.5f && Mathf.Abs(shaken.y) <= 0.5f && shaken.z == -30);
        Play("wait 0.3");
        Assert.True(GameObject.Find("Main Camera").transform.position.Equals(new Vector3(0, 0, -30)));
        // a second kill while the first shake runs
        Kill(-10, -5);
        Play("wait 0.1");
        // This third kill lands 0.1 s into the second shake; after both end the camera must sit
        // exactly at (0, 0, -30).
        Kill(-4, 7);
        Play("wait 0.4");
        Assert.True(GameObject.Find("Main Camera").transform.position.Equals(new Vector3(0, 0, -30)));
        NoErrors();
    }

    [Fact]
    public void ComboBonusRepeatsEveryThreeSecondsUntilTheWindowExpiresAndRebases()
    {
        Start(Scenes.Game);
        // Spawner off so only these kills count toward score and combo.
        Calm();
        Play("wait 1");
        // Three kills at once start a combo; each a1 kill scores 1, so a score of 6 holds a bonus
        // of 3.
        Kill(-10, 5);
        Kill(-10, -5);
        Kill(-4, 7);
        Play("wait 0.05");
        Assert.Equal(6, ScoreManager.score);
        // No change up to 2.95 s; by 3.05 s the bonus of 3 is paid again, giving 9.
        Play("wait 2.9");
        Assert.Equal(6, ScoreManager.score);
        Play("wait 0.1");
        Assert.Equal(9, ScoreManager.score);
        // The combo display is still up about 9.9 s after the kills and gone by about 10.3 s.
        Play("wait 6.8");
        Assert.True(Shown("comboCountDisplay"));
        Play("wait 0.4");
        Assert.False(Shown("comboCountDisplay"));
        // Once the window ends counting starts over: two kills show no combo, a third shows x3.
        Kill(-10, 5);
        Kill(-10, -5);
        Play("wait 0.05");
        Assert.False(Shown("comboCountDisplay"));
        Kill(-4, 7);
        Play("wait 0.05");
        Assert.Equal("Combo x3 !", Get<Text>("comboCountDisplay").text);
        NoErrors();
    }

    [Fact]
    public void ThirtiethKillPopsUpAPromisingHeroOnce()
    {
        // 29 stored kills for ship 0, so the next kill is the 30th.
        Start(Scenes.Game, ("TotalEnemies0", 29f));
        Play("wait 1");
        Kill(-10, 5);
        Play("wait 0.05");
        Assert.True(Shown("acheivementPop"));
        Assert.Equal("A Promising Hero!", Title);
        Assert.True(Shown("trophyImageBronze"));
        Assert.False(Shown("trophyImageSilve") || Shown("trophyImageGold"));
        // The pref a1 is set to 1 once this achievement is earned.
        Assert.Equal(1, PlayerPrefs.GetInt("a1"));
        Play("wait 3");
        Assert.False(Shown("acheivementPop"));
        Kill(-10, -5);
        Play("wait 0.05");
        // The popup was shown just once across both kills, so the 31st raises nothing.
        Assert.Single(seen, l => l.EndsWith("shown acheivementPop"));
        NoErrors();
    }

    [Fact]
    public void AchievementThresholdsFollowTheShipShockWavesWaveStreakAndStoredFlags()
    {
        // Ship 1 at 198: the 199th kill raises nothing and the 200th shows Up The Ranks!
        Start(Scenes.Game, ("EquippedShip", 1), ("TotalEnemies1", 198f));
        Play("wait 1");
        Kill(-10, 5);
        Play("wait 0.05");
        Assert.False(Shown("acheivementPop"));
        Kill(-10, -5);
        Play("wait 0.05");
        Assert.Equal("Up The Ranks!", Title);
        NoErrors();

        // With a1 already stored, a kill taking ship 0 to 41 raises nothing, while one round shock
        // wave on top of 10 stored ones shows 360 Destruction!
        Start(Scenes.Game, ("EquippedShip", 0), ("TotalShockWaves", 10), ("TotalEnemies0", 40f), ("a1", 1));
        Play("wait 1");
        Kill(-10, 5);
        Play("wait 0.05");
        Assert.False(Shown("acheivementPop"));
        Get<AchievementsManager>("AchievementsManager").IncreaseRoundShockwaves();
        Play("wait 0.05");
        Assert.Equal("360 Destruction!", Title);
        NoErrors();

        Start(Scenes.Game);
        Play("wait 0.1");
        Calm();
        var spawner = Get<meteorSpawner>("meteor spawner");
        // Three waves past the start wave raise nothing; the fourth shows Survivor!
        spawner.waveNumber = spawner.waveNumberAtStart + 3;
        Play("wait 0.05");
        Assert.False(Shown("acheivementPop"));
        spawner.waveNumber++;
        Play("wait 0.05");
        Assert.Equal("Survivor!", Title);
        NoErrors();
    }

    [Fact]
    public void ScoreAndCoinsAreKeptAfterLeavingTheGame()
    {
        // Coins 100 and HighScore 1 stored; two kills bring coins to 130 and score to 2.
        Start(Scenes.Game, ("Coins", 100), ("HighScore", 1));
        Play("wait 1");
        Kill(-10, 5);
        Kill(-10, -5);
        Play("wait 0.05");
        Assert.Equal("130", Get<Text>("coinText").text);
        Get<GameStateController>("Main Camera").MainMenu();
        Play("wait 0.2");
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
        PlayerPrefs.Reload();
        // Leaving saved the higher score 2 over the stored 1.
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Start(Scenes.Game);
        Play("wait 0.02");
        // A new game starts with the 130 coins kept from the last round.
        Assert.Equal(130, MoneyManager.coinNow);
        Assert.Equal("130", Get<Text>("coinText").text);
        NoErrors();
    }

    /// <summary>
    /// Level 3 releases after 10 kills but not 9; level 2 releases at 20; level 0 releases none
    /// even after 30.
    /// </summary>
    [Theory]
    [InlineData(3f, 10, true)]
    [InlineData(3f, 9, false)]
    [InlineData(2f, 20, true)]
    [InlineData(0f, 30, false)]
    public void ShockWaveComesAtTheShipAfterTheKillsItsLevelNeeds(float level, int kills, bool released)
    {
        Start(Scenes.Game, ("ShockWaveLevel", level));
        Play("wait 1");
        for (int i = 0; i < kills; i++)
        {
            // Kills sit ten to a row along y = -8, x from -15 to 12 in steps of 3, with a 0.02 s
            // step after each ten and after the last, so no two share a spot within one step.
            Kill(-15 + 3 * (i % 10), -8);
            if (i % 10 == 9 || i == kills - 1) Play("wait 0.02");
        }
        GameObject wave = GameObject.Find("ShockWaveWithCollider(Clone)");
        Assert.Equal(released, wave != null);
        if (released)
        {
            Assert.True((wave.transform.position - GameObject.Find("player").transform.position).magnitude < 0.1f);
            // A rock at (-10, 0) is destroyed by the wave within 0.05 s while the wave stays;
            // Unity's == null is true for destroyed objects.
            GameObject rock = Spawn("a1", -10, 0);
            Play("wait 0.05");
            Assert.True(rock == null);
            Assert.True(Shown("ShockWaveWithCollider(Clone)"));
            // The release counts once toward TotalShockWaves.
            Assert.Equal(1, Get<AchievementsManager>("AchievementsManager").TotalShockWaves);
        }
        NoErrors();
    }

    [Fact]
    public void HomingMissileHitsTheEnemyNearestEarth()
    {
        Start(Scenes.Game, ("RktLevel", 3f));
        Calm();
        Play("wait 1");
        // The near twin at (-4, -7) is about 8.1 from the origin, the far one at (13, -3) about
        // 13.3.
        GameObject near = Spawn("a1", -4, -7).transform.FindChild("Twin1").gameObject;
        GameObject far = Spawn("a1", 13, -3).transform.FindChild("Twin1").gameObject;
        near.GetComponent<TheRotationIlike>().enabled = far.GetComponent<TheRotationIlike>().enabled = false;
        // After this touch, pressed and dragged at the right of the screen, the missile's target
        // is the near twin.
        Play("down 0 1700 700", "wait 0.1", "move 0 1750 690", "wait 0.05", "up 0");
        Assert.True(GameObject.Find("Missile(Clone)").GetComponent<missileController>().target == near);
        // Within 8 s the near twin is destroyed, the far one is left and the missile is gone.
        Play("wait 8");
        Assert.True(near == null);
        Assert.True(far != null);
        Assert.False(Shown("Missile(Clone)"));
        NoErrors();

        // fired with no enemy about: it waits, then goes for the first that comes
        Start(Scenes.Game, ("RktLevel", 3f));
        Calm();
        Play("wait 1", "down 0 1700 700", "wait 0.1", "move 0 1750 690", "wait 0.05", "up 0");
        // With no enemy about, the missile is already moving faster than 1 unit/s.
        Assert.True(GameObject.Find("Missile(Clone)").GetComponent<Rigidbody>().velocity.magnitude > 1);
        Play("wait 1");
        // An enemy spawned a second later is found and destroyed within 8 s.
        GameObject late = Spawn("a1", -4, -7).transform.FindChild("Twin1").gameObject;
        late.GetComponent<TheRotationIlike>().enabled = false;
        Play("wait 8");
        Assert.True(late == null);
        Assert.False(Shown("Missile(Clone)"));
        NoErrors();
    }
}
