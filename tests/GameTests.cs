/*
 * Checks play in the Game scene itself: the wave countdown and border spawning, hazard movement,
 * bullet levels and hits, both control modes, screen wrap, auto-brake thrust, settings sliders,
 * the black hole, the spawner's wave bands and the boss rule. Each test stores prefs and loads the
 * scene with Start, advances it with Play, and asserts on live objects, component fields,
 * PlayerPrefs and the lines gathered in seen. Several cases set spawner fields directly
 * (bossRandomizer by reflection) so one short step shows how the spawner reacts, and each case
 * ends with NoErrors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    static GameObject Spawn(string name, float x, float y) =>
        (GameObject)Object.Instantiate(Resources.Load(name), new Vector3(x, y, 0), Quaternion.identity);
    /// <summary>
    /// The ship's transform, found by name each time it is read.
    /// </summary>
    static Transform Ship => GameObject.Find("player").transform;

    [Fact]
    public void WavesCountDownSpawnOnTheBorderAndAdvanceOnceTheFieldIsClear()
    {
        Start(Scenes.Game);
        var spawner = Get<meteorSpawner>("meteor spawner");
        // The countdown runs from 3 to 1 within 3.4 s, and Wave 1 shows between 3.4 and 3.55 s.
        Play("wait 3.4");
        Assert.Contains(seen, l => l.EndsWith("text timer: 3"));
        Assert.Contains(seen, l => l.EndsWith("text timer: 1"));
        Assert.DoesNotContain(seen, l => l.EndsWith("text Wave: Wave 1"));
        Play("wait 0.15");
        Assert.Contains(seen, l => l.EndsWith("text Wave: Wave 1"));
        // The WaveNumber pref becomes 1 and the progress slider's maximum is 5, the number of
        // hazards this wave places.
        Assert.Equal(1f, PlayerPrefs.GetFloat("WaveNumber"));
        Assert.Equal(5f, Get<Slider>("waveProgressSlider").maxValue);

        // The player clears each hazard as it comes: the field is empty, yet the wave goes on until all are placed.
        var placed = new HashSet<GameObject>();
        // Up to 600 steps of 0.01 s; after the first step it stops once spawnedEnemies drops to 0.
        for (int i = 0; i < 600 && (i == 0 || spawner.spawnedEnemies > 0); i++)
        {
            Play("wait 0.01");
            Assert.Equal(1f, spawner.waveNumber);
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Vector3 p = enemy.transform.root.position;
                if (placed.Add(enemy.transform.root.gameObject))
                    Assert.True(Mathf.Abs(Mathf.Abs(p.x) - 18.2f) < 1e-3f && Mathf.Abs(p.y) <= 10.2f
                        || Mathf.Abs(Mathf.Abs(p.y) - 10.2f) < 1e-3f && Mathf.Abs(p.x) <= 18.2f, p.ToString());
                Object.Destroy(enemy);
            }
        }
        // Five distinct hazards were placed, and the progress slider equals destroyedUnits.
        Assert.Equal(5, placed.Count);
        Assert.Contains(seen, l => l.EndsWith("shown waveProgressFill"));
        Assert.Equal(spawner.destroyedUnits, Get<Slider>("waveProgressSlider").value);
        // 4.6 s after the last placement Wave 2 shows and the pref becomes 2.
        Play("wait 4.6");
        Assert.Contains(seen, l => l.EndsWith("text Wave: Wave 2"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("WaveNumber"));
        NoErrors();

        // A stored WaveNumber of 30 does not set the start: the game still opens at Wave 1 and
        // leaves the pref at 30.
        Start(Scenes.Game, ("WaveNumber", 30f));
        Play("wait 3.6");
        Assert.Contains(seen, l => l.EndsWith("text Wave: Wave 1"));
        Assert.Equal(30f, PlayerPrefs.GetFloat("WaveNumber"));
        NoErrors();
    }

    [Fact]
    public void HazardsCloseInOnEarthCometTailsTrailAndTwinsSpin()
    {
        Start(Scenes.Game);
        Play("wait 0.1");
        // Eight prefabs yield ten Enemy-tagged objects, so some carry more than one.
        var spots = new (string, float, float)[] { ("a1", -15, 8), ("c1", -15, 0), ("c2", -15, -8), ("t1", 0, -9),
            ("t2", 15, -8), ("v1", 0, 9), ("v2", 15, -2), ("f1", -8, -9) };
        foreach (var (name, x, y) in spots) Spawn(name, x, y);
        // a split comet comes out turned; it still heads for Earth
        GameObject.Find("c2(Clone)").transform.rotation = Quaternion.Euler(0, 0, 150);
        Play("wait 0.02");
        // Each enemy's distance from the origin after one step.
        Dictionary<GameObject, float> before = GameObject.FindGameObjectsWithTag("Enemy").ToDictionary(e => e, e => e.transform.position.magnitude);
        Transform comet = GameObject.Find("c1(Clone)").transform, twin = GameObject.Find("t1(Clone)").transform.FindChild("Twin1");
        Vector3 cometAt = comet.position, twinRight = twin.rotation * new Vector3(1, 0, 0);
        Play("wait 1");
        Assert.Equal(10, before.Count);
        // After 1 s every enemy is more than 0.5 closer to the origin, the turned c2 included.
        foreach (var (enemy, distance) in before) Assert.True(enemy.transform.position.magnitude < distance - 0.5f, enemy.name);
        Vector3 tail = comet.FindChild("Tail").rotation * Vector3.forward;
        // The tail's forward axis points against the comet's travel, to a dot below -0.99.
        Assert.True(Vector3.Dot(tail, (comet.position - cometAt).normalized) < -0.99f);
        Vector3 spun = twin.rotation * new Vector3(1, 0, 0);
        // t1's Twin1 turns more than 30° in that second about z, staying in the play plane.
        Assert.True(Vector3.Angle(twinRight, spun) > 30 && Mathf.Abs(spun.z) < 1e-3f);
        Transform model = GameObject.Find("v1(Clone)").transform.FindChild("Twin1").FindChild("Model");
        Vector3 up = model.localRotation * Vector3.up;
        Play("wait 0.05");
        // v1's Model turns between 10 and 40 degrees locally in 0.05 s.
        Assert.InRange(Vector3.Angle(up, model.localRotation * Vector3.up), 10, 40);
        NoErrors();
    }

    /// <summary>
    /// Each bullet level picks its prefab and fireRate: 0.2, 0.15, 0.1 and 0.03 for levels 0 to 3.
    /// </summary>
    [Theory]
    [InlineData(0, "Lazer(Clone)", 0.2f)]
    [InlineData(1, "Lazer2(Clone)", 0.15f)]
    [InlineData(2, "DoubleLazer(Clone)", 0.1f)]
    [InlineData(3, "HyperBeamEmpty(Clone)", 0.03f)]
    public void BulletLevelPicksTheBulletAndFireRate(int level, string bullet, float rate)
    {
        Start(Scenes.Game, ("BulletLevel", level));
        var gun = Get<instantiateLazer>("player");
        // The touch held and moved at the right of the screen keeps firing through the steps
        // below.
        Play("wait 0.5", "down 0 1700 700", "move 0 1750 690");
        var shots = new HashSet<GameObject>();
        for (int i = 0; i < 60; i++)
        {
            Play("wait 0.01");
            // Distinct bullet objects of the expected name, gathered each step.
            shots.UnionWith(Engine.ActiveObjects().Where(g => g.name == bullet));
        }
        Assert.Equal(rate, instantiateLazer.fireRate);
        // Every bullet seen is one count on shotsFired.
        Assert.Equal(shots.Count, gun.shotsFired);
        // For rate 0.2 the count must be between about 4.3 (1 / 0.2333) and 6; for 0.03 between
        // about 15.8 and 34.3.
        Assert.InRange(gun.shotsFired, 1 / (rate + 2 / 60f), 1 / rate + 1);
        GameObject last = shots.Last();
        Vector3 at = last.transform.position;
        Play("wait 0.01");
        // The last bullet travels mostly along +x.
        Vector3 travel = (last.transform.position - at).normalized;
        Assert.True(travel.x > 0.95f, travel.ToString());
        NoErrors();
    }

    [Fact]
    public void BulletHitsPayAndPopUpSplitCometsAndWearDownTheBoss()
    {
        Start(Scenes.Game, ("Coins", 100));
        var spawner = Get<meteorSpawner>("meteor spawner");
        Play("wait 0.1");
        Spawn("a1", -10, 5);
        Spawn("c1", -10, -5);
        var boss = Spawn("f1", 10, -6).GetComponent<FireCometDestoyOnImpact>();
        Play("wait 0.02");
        // A laser on the a1 kills it: score 1, coins 100 to 115, a 15$ popup and one destroyed
        // unit.
        Spawn("Lazer", -10, 5);
        Play("wait 0.02", "wait 0.02");
        Assert.Equal(1, ScoreManager.score);
        Assert.Equal(115, PlayerPrefs.GetInt("Coins"));
        Assert.Contains(seen, l => l.EndsWith("text popUpCoinValue: 15$"));
        Assert.Null(GameObject.Find("a1(Clone)"));
        Assert.Equal(1, spawner.destroyedUnits);

        Vector3 comet = GameObject.Find("c1(Clone)").transform.position;
        // A laser on c1 splits it into two c2, adding 1 to score and to destroyed units.
        Spawn("Lazer", comet.x, comet.y);
        Play("wait 0.2");
        Assert.Equal(2, Engine.ActiveObjects().Count(g => g.name == "c2(Clone)"));
        Assert.Null(GameObject.Find("c1(Clone)"));
        Assert.Equal(2, ScoreManager.score);
        Assert.Equal(2, spawner.destroyedUnits);

        Spawn("Lazer", boss.transform.position.x, boss.transform.position.y);
        Play("wait 0.02");
        // One laser hit leaves the boss at 49 health.
        Assert.Equal(49f, boss.cometHealth);
        // At health 1 the next hit destroys it; score goes from 2 to 122, so the boss is worth
        // 120, and destroyed units becomes 3.
        boss.cometHealth = 1;
        Spawn("Lazer", boss.transform.position.x, boss.transform.position.y);
        Play("wait 0.02");
        Assert.Equal(122, ScoreManager.score);
        Assert.Equal(3, spawner.destroyedUnits);
        Assert.Null(GameObject.Find("f1(Clone)"));

        // a comet that runs into the ship is removed
        Spawn("c1", Ship.position.x, Ship.position.y);
        Play("wait 0.2");
        Assert.Null(GameObject.Find("c1(Clone)"));
        NoErrors();
    }

    [Fact]
    public void TwinStickLeftDragPushesTheShipAlongTheDrag()
    {
        Start(Scenes.Game);
        Play("wait 0.5");
        Ship.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Vector3 from = Ship.position;
        // Dragging 100 px left from (400, 300) gives the ship leftward speed over 1 and moves it
        // over 0.5 left within 1 s, without firing.
        Play("down 0 400 300", "move 0 300 300", "wait 1");
        Assert.True(Ship.GetComponent<Rigidbody>().velocity.x < -1);
        Assert.True(Ship.position.x < from.x - 0.5f);
        Assert.Null(GameObject.Find("Lazer(Clone)"));
        NoErrors();
    }

    [Fact]
    public void SwipeModeTapFiresAtTheTapHoldAimsAndDragMoves()
    {
        // tap: the first tap only arms taps (0.3 s), the next one fires toward where it landed
        Start(Scenes.Game, ("ControlMode", 1));
        Play("wait 0.5", "down 0 100 540", "up 0", "wait 0.5");
        Vector3 ship = Ship.position;
        // After arming, a tap at (100, 540) fires one laser toward world point (-15.93, 0, 0)
        // within 10°, and the count is still 1 after 0.3 s.
        Play("down 0 100 540", "up 0", "wait 0.1");
        GameObject shot = GameObject.Find("Lazer(Clone)");
        Assert.NotNull(shot);
        Assert.True(Vector3.Angle(shot.transform.position - ship, new Vector3(-15.93f, 0, 0) - ship) < 10);
        Play("wait 0.3");
        Assert.Equal(1, Get<instantiateLazer>("player").shotsFired);
        NoErrors();

        Start(Scenes.Game, ("ControlMode", 1));
        // Holding at (960, 100) for 0.5 s fires at least twice and turns the ship so its -up axis
        // aims at (0, -8.15, 0) within 10°.
        Play("wait 0.5", "down 0 960 100", "wait 0.5");
        var gun = Get<instantiateLazer>("player");
        Assert.True(gun.shotsFired >= 2);
        Vector3 aim = -(Ship.rotation * Vector3.up);
        Assert.True(Vector3.Angle(aim, new Vector3(0, -8.15f, 0) - Ship.position) < 10, aim.ToString());
        NoErrors();

        Start(Scenes.Game, ("ControlMode", 1));
        Play("wait 0.5");
        Ship.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Dragging 100 px up from the middle moves the ship upward and fires nothing.
        Play("down 0 960 540", "move 0 960 640", "wait 1");
        Assert.True(Ship.GetComponent<Rigidbody>().velocity.y > 1);
        Assert.Equal(0, Get<instantiateLazer>("player").shotsFired);
        NoErrors();
    }

    [Fact]
    public void ShipWrapsAtTheScreenEdgesWithTeleportEffects()
    {
        Start(Scenes.Game);
        Play("wait 0.1");
        // Past x = 17.1 the ship reappears near -17, with one effect at its new spot and another
        // at the exit point (17, y).
        Ship.position = new Vector3(17.1f, 2, 0);
        Play("wait 0.02");
        Assert.Equal(-17f, Ship.position.x, 1);
        Assert.True(GameObject.Find("TeleportEffect(Clone)").transform.position == Ship.position);
        Assert.True(GameObject.Find("TeleportEffect1(Clone)").transform.position == new Vector3(17, Ship.position.y, 0));
        // The first effect is gone after 0.6 s; crossing y = 10.1 wraps to near -10, again with an
        // exit effect.
        Play("wait 0.6");
        Assert.Null(GameObject.Find("TeleportEffect(Clone)"));
        Ship.position = new Vector3(3, 10.1f, 0);
        Play("wait 0.02");
        Assert.Equal(-10f, Ship.position.y, 1);
        Assert.NotNull(GameObject.Find("TeleportEffect1(Clone)"));
        NoErrors();
    }

    /// <summary>
    /// Levels 1 to 3 step down by 35 (100, 65, 30), while level 4 gives 150.
    /// </summary>
    [Theory]
    [InlineData(1f, 100f)]
    [InlineData(2f, 65f)]
    [InlineData(3f, 30f)]
    [InlineData(4f, 150f)]
    public void AutoBrakesLevelSetsTheJoystickThrust(float level, float thrust)
    {
        Start(Scenes.Game, ("AutoBrakesLevel", level));
        Play("wait 0.02");
        Assert.Equal(thrust, Get<Gravity>("player").joystickThrust);
        NoErrors();
    }

    [Fact]
    public void ControlModeAndSensitivityAreSetWhilePaused()
    {
        Start(Scenes.Game);
        // Slid outside the pause menu, the control slider changes nothing.
        Play("wait 0.1", "slide controlSlider 1");
        Assert.Equal(0, PlayerPrefs.GetInt("ControlMode"));
        // While paused the slider sets ControlMode 1 and sensitivity saves 0.2; in mode 1 the
        // on-screen move area and fire button are gone, and back in mode 0 both return.
        Play("key Escape", "wait 0.02", "slide controlSlider 1", "slide sensitivitySlider 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("ControlMode"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.Null(GameObject.Find("touchAreaM"));
        Assert.Null(GameObject.Find("touchButtonF"));
        Play("slide controlSlider 0");
        Assert.Equal(0, PlayerPrefs.GetInt("ControlMode"));
        Assert.NotNull(GameObject.Find("touchAreaM"));
        Assert.NotNull(GameObject.Find("touchButtonF"));
        NoErrors();
    }

    [Fact]
    public void BlackHolePullsTheShipAndItsEventHorizonEndsTheGame()
    {
        // WaveNumberLoaded 5 starts the game at Wave 5, which has a black hole.
        Start(Scenes.Game, ("WaveNumberLoaded", 5));
        Play("wait 4.6");
        Assert.Contains(seen, l => l.EndsWith("text Wave: Wave 5"));
        Vector3 hole = GameObject.Find("BlackHole(Clone)").transform.position;
        var body = Ship.GetComponent<Rigidbody>();
        // The ship is put at rest 2.5 units from the hole, on its side toward x = 0.
        Ship.position = hole + new Vector3(hole.x > 0 ? -2.5f : 2.5f, 0, 0);
        body.velocity = Vector3.zero;
        Play("wait 0.3");
        // After 0.3 s its velocity has a part over 0.5 toward the hole, and no game over has
        // started.
        Assert.True(Vector3.Dot(body.velocity, hole - Ship.position) > 0.5f);
        Assert.False(Ship.GetComponent<PlayerdestroyOnImpact>().gameOverNowStarted);
        // At the hole's center the game over starts within 1.2 s and the ship shrinks below 0.2
        // scale.
        Ship.position = hole;
        Play("wait 1.2");
        Assert.True(Ship.GetComponent<PlayerdestroyOnImpact>().gameOverNowStarted);
        Assert.True(Ship.localScale.x < 0.2f);
        Assert.Contains(seen, l => l.EndsWith("text goText: GAME OVER"));
        // An Earth hit after that brings no revive prompt.
        Spawn("a1", 2.5f, 0);
        Play("wait 0.1");
        Assert.Null(GameObject.Find("revivePrompt"));
        NoErrors();
    }

    /// <summary>
    /// Waves 9 and 25 give limit 9 and wait 1, 26 to 50 give 10 and 0.8, 51 to 75 give 12 and 0.7,
    /// and 76 and 95 give 14 and 0.6; the pool also changes inside a band, as wave 30 against 26
    /// shows.
    /// </summary>
    [Theory]
    [InlineData(9, 9, 1f, "a1 a1 a1 a1 a1 a1 a1 a1 c1 c1")]
    [InlineData(25, 9, 1f, "a1 a1 a1 t1 t1 t1 a1 a1 c1 c1")]
    [InlineData(26, 10, 0.8f, "a1 a1 a1 t1 t1 t1 a1 a1 c1 c1")]
    [InlineData(30, 10, 0.8f, "a1 a1 t1 t1 t1 v1 v1 v1 c1 c1")]
    [InlineData(50, 10, 0.8f, "a1 a1 t1 t1 t2 t2 v1 v1 c1 v1")]
    [InlineData(51, 12, 0.7f, "a1 a1 t1 t1 t2 t2 v1 v1 c1 v1")]
    [InlineData(60, 12, 0.7f, "a1 v2 t1 t1 t2 t2 v1 v1 c1 v2")]
    [InlineData(75, 12, 0.7f, "a1 v2 t1 v2 t2 t2 t2 v1 c1 v2")]
    [InlineData(76, 14, 0.6f, "a1 v2 t1 v2 t2 t2 t2 v1 c1 v2")]
    [InlineData(95, 14, 0.6f, "a1 v2 t1 v2 v2 t2 t2 v1 c1 t2")]
    public void WaveBandsSetEnemyLimitSpawnWaitAndHazardPool(int wave, int limit, float wait, string pool)
    {
        Start(Scenes.Game);
        var spawner = Get<meteorSpawner>("meteor spawner");
        Play("wait 0.02");
        // waveNumber is set directly; one step later the band's limit, wait and pool are in place.
        spawner.waveNumber = wave;
        Play("wait 0.02");
        Assert.Equal(limit, spawner.enemyLimit);
        Assert.Equal(wait, spawner.spawnWait);
        Assert.Equal(pool, string.Join(" ", spawner.hazards.Select(h => h.name)));
        // once per band: a changed slot is not reloaded on later frames
        spawner.hazards[0] = Resources.Load("f1") as GameObject;
        Play("wait 0.02");
        Assert.Equal("f1", spawner.hazards[0].name);
        NoErrors();
    }

    [Fact]
    public void EveryFifthWaveFromFiveKeepsOneBlackHole()
    {
        Start(Scenes.Game);
        var spawner = Get<meteorSpawner>("meteor spawner");
        Play("wait 0.5");
        Assert.Null(GameObject.Find("BlackHole(Clone)"));
        // At wave 10 one Bhole-tagged object exists after 1 s and has grown past 0.5 scale.
        spawner.waveNumber = 10;
        Play("wait 1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Bhole"));
        Assert.True(GameObject.Find("BlackHole(Clone)").transform.localScale.x > 0.5f);
        // At wave 11 it shrinks below 0.1 within 0.3 s and is gone within 1.8 s more.
        spawner.waveNumber = 11;
        Play("wait 0.3");
        Assert.True(GameObject.Find("BlackHole(Clone)").transform.localScale.x < 0.1f);
        Play("wait 1.8");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bhole"));
        NoErrors();
    }

    /// <summary>
    /// The first row is the base that brings the boss: wave 6, wave timer 16, 2 hazards left, roll
    /// 0.4, no extra enemies; each false row changes one of these, and the second row shows wave 9
    /// with 3 hazards left and 6 enemies still brings it.
    /// </summary>
    [Theory]
    [InlineData(6, 16f, 2, 0.4f, 0, true)]
    [InlineData(9, 16f, 3, 0.4f, 6, true)]
    [InlineData(3, 16f, 2, 0.4f, 0, false)]
    [InlineData(7, 16f, 2, 0.4f, 0, false)]
    [InlineData(6, 14f, 2, 0.4f, 0, false)]
    [InlineData(6, 16f, 4, 0.4f, 0, false)]
    [InlineData(6, 16f, 2, 0.6f, 0, false)]
    [InlineData(6, 16f, 2, 0.4f, 7, false)]
    public void BossAppearsOnlyOnItsWaves(int wave, float waveTime, int hazardsLeft, float roll, int enemies, bool boss)
    {
        Start(Scenes.Game);
        var spawner = Get<meteorSpawner>("meteor spawner");
        Play("wait 0.02");
        // Extra a1s in a column at x = -15, from y = 9 down in steps of 2.
        for (int i = 0; i < enemies; i++) Spawn("a1", -15, 9 - 2 * i);
        // the per-wave roll has no other way in
        typeof(meteorSpawner).GetField("bossRandomizer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(spawner, roll);
        spawner.waveNumber = wave;
        spawner.hazardCount = hazardsLeft;
        // All conditions are set together, then one 0.02 s step decides whether an f1 appears.
        spawner.waveTimerMonitor = waveTime;
        Play("wait 0.02");
        Assert.Equal(boss, GameObject.Find("f1(Clone)") != null);
        NoErrors();
    }
}
