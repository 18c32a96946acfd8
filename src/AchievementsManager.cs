/*
 * Awards up to 27 one-time achievements from running game statistics, showing a three-second popup
 * with a bronze, silver or gold trophy for each. Start loads stored totals and per-achievement
 * flags from PlayerPrefs. Every frame, Update pulls the current numbers from the
 * GameOverScriptController on GoReportController. It adds stored totals for shock waves and near
 * misses, and starts an achievement coroutine when a threshold is crossed. Each coroutine stores
 * its unlocked flag so later sessions skip it, and OnDisable writes the shock wave and near miss
 * totals back and saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AchievementsManager : MonoBehaviour {
    /// <summary>
    /// Must carry a GameOverScriptController and be assigned before Update runs, since enemy count,
    /// time, near misses and both streaks are read from it every frame.
    /// </summary>
    public GameObject GoReportController;
    /// <summary>
    /// Popup turned on by each achievement coroutine, kept up for three seconds while its title and
    /// one trophy image are set, then turned off.
    /// </summary>
    public GameObject acheivementPop;
    public Text acheivementTitle;
    public Text acheivementText;
    public Image trophyImageBronze;
    public Image trophyImageSilve;
    public Image trophyImageGold;
    /// <summary>
    /// Overwritten every frame from the controller's totalEnemies, then compared against the enemy
    /// thresholds for the equipped ship.
    /// </summary>
    public float totalEnemies;
    private float totalEnemies0;
    private float totalEnemies1;
    private float totalEnemies2;
    private float totalEnemies3;
    private float totalTimePlayed;
    private float totalNearMiss;
    /// <summary>
    /// Near misses stored from earlier sessions, read once in Start; totalNearMiss adds the current
    /// round's count on top, and OnDisable writes that sum back as the new stored value.
    /// </summary>
    private float initialNearMiss;
    private float roundNearMiss;
    /// <summary>
    /// Stored shock wave count from earlier sessions; roundShockWaves counts this session's calls
    /// to IncreaseRoundShockwaves, and the two are summed each frame into TotalShockWaves.
    /// </summary>
    private int initialShockWaves;
    private int roundShockWaves;
    private float comboStreak;
    private float waveStreak;
    public int TotalShockWaves;
    private float totalShotsFired;

    /// <summary>
    /// Read once in Start and not refreshed, so only the enemy thresholds for the ship equipped at
    /// scene start can fire; ships 0 to 3 each have their own three thresholds.
    /// </summary>
    private int equippedShip;

    /// <summary>
    /// Each aN/bN pair guards achievement N: aN is the stored PlayerPrefs value, 1 once unlocked in
    /// an earlier session, and bN turns true when the coroutine is started this session; Update
    /// needs both clear, which keeps a popup from restarting every frame while its condition stays
    /// true.
    /// </summary>
    private int a1;
    private bool b1;
    private int a2;
    private bool b2;
    private int a3;
    private bool b3;

    private int a4;
    private bool b4;
    private int a5;
    private bool b5;
    private int a6;
    private bool b6;

    private int a7;
    private bool b7;
    private int a8;
    private bool b8;
    private int a9;
    private bool b9;

    private int a10;
    private bool b10;
    private int a11;
    private bool b11;
    private int a12;
    private bool b12;

    private int a13;
    private bool b13;
    private int a14;
    private bool b14;
    private int a15;
    private bool b15;

    private int a16;
    private bool b16;
    private int a17;
    private bool b17;
    private int a18;
    private bool b18;

    private int a19;
    private bool b19;
    private int a20;
    private bool b20;
    private int a21;
    private bool b21;

    private int a22;
    private bool b22;
    private int a23;
    private bool b23;
    private int a24;
    private bool b24;

    private int a25;
    private bool b25;
    private int a26;
    private bool b26;
    private int a27;
    private bool b27;
    private int a28;
    private bool b28;




    /// <summary>
    /// Reads all stored state once; missing keys give 0, so on a fresh install every achievement is
    /// open and both carried-over totals start at zero.
    /// </summary>
    void Start () {
        initialNearMiss = PlayerPrefs.GetFloat("TotalNearMiss", 0);
        initialShockWaves = PlayerPrefs.GetInt("TotalShockWaves", 0);
        totalEnemies0 = PlayerPrefs.GetFloat("TotalEnemies0", 0);
        totalEnemies1 = PlayerPrefs.GetFloat("TotalEnemies1", 0);
        totalEnemies2 = PlayerPrefs.GetFloat("TotalEnemies2", 0);
        totalEnemies3 = PlayerPrefs.GetFloat("TotalEnemies3", 0);

        // Defaults to 0 when never set, which selects the ship 0 enemy track.
        equippedShip = PlayerPrefs.GetInt("EquippedShip");
        // A value of 1 written by an earlier unlock blocks that achievement for the whole session,
        // because these are not reread until the next Start.
        a1 = PlayerPrefs.GetInt("a1");
        a2 = PlayerPrefs.GetInt("a2");
        a3 = PlayerPrefs.GetInt("a3");
        a4 = PlayerPrefs.GetInt("a4");
        a5 = PlayerPrefs.GetInt("a5");
        a6 = PlayerPrefs.GetInt("a6");
        a7 = PlayerPrefs.GetInt("a7");
        a8 = PlayerPrefs.GetInt("a8");
        a9 = PlayerPrefs.GetInt("a9");
        a10 = PlayerPrefs.GetInt("a10");
        a11 = PlayerPrefs.GetInt("a11");
        a12 = PlayerPrefs.GetInt("a12");
        a13 = PlayerPrefs.GetInt("a13");
        a14 = PlayerPrefs.GetInt("a14");
        a15 = PlayerPrefs.GetInt("a15");
        a16 = PlayerPrefs.GetInt("a16");
        a17 = PlayerPrefs.GetInt("a17");
        a18 = PlayerPrefs.GetInt("a18");
        a19 = PlayerPrefs.GetInt("a19");
        a20 = PlayerPrefs.GetInt("a20");
        a21 = PlayerPrefs.GetInt("a21");
        a22 = PlayerPrefs.GetInt("a22");
        a23 = PlayerPrefs.GetInt("a23");
        a24 = PlayerPrefs.GetInt("a24");
        a25 = PlayerPrefs.GetInt("a25");
        a26 = PlayerPrefs.GetInt("a26");
        a27 = PlayerPrefs.GetInt("a27");
        a28 = PlayerPrefs.GetInt("a28");
    }

    /// <summary>
    /// Runs every check each frame in a fixed order; StartCoroutine runs a coroutine up to its
    /// first yield at once, so when several thresholds are crossed in one frame the last one
    /// started leaves its title and trophy on the popup.
    /// </summary>
    void Update () {
        // Both streaks are used as read, with no stored value added to them.
        waveStreak = GoReportController.GetComponent<GameOverScriptController>()._waveStreak;
        comboStreak = GoReportController.GetComponent<GameOverScriptController>()._comboStreak;
        // Recomputed from scratch each frame rather than accumulated, so repeated frames never
        // double count; for example 8 stored plus 3 this session gives 11, which clears the > 10
        // check below.
        TotalShockWaves = initialShockWaves + roundShockWaves;
        totalTimePlayed = GoReportController.GetComponent<GameOverScriptController>().totalTime;
        roundNearMiss = GoReportController.GetComponent<GameOverScriptController>()._nearMiss;
        // Same pattern as shock waves: 4 stored plus 2 from the controller's _nearMiss gives 6,
        // enough for the > 5 check.
        totalNearMiss = initialNearMiss + roundNearMiss;
        
        totalEnemies = GoReportController.GetComponent<GameOverScriptController>().totalEnemies;



        // Enemy checks use >= while every check from shock waves on uses a strict >, so exactly 30
        // enemies fires here, but exactly 10 shock waves does not.
        if (totalEnemies >= 30 & equippedShip == 0 && b1 == false && a1 == 0) {
            // Setting b1 in the same frame as the start makes the next frame's check fail on b1,
            // even though a1 is not reread until the next Start.
            StartCoroutine(acheivement1());
            b1 = true;
        }
        // Thresholds rise within a track, so a jump from below 30 to 1000 or more between two
        // frames satisfies all three ship 0 checks together and starts three coroutines.
        if (totalEnemies >= 200 & equippedShip == 0 && b2 == false && a2 == 0) {
            StartCoroutine(acheivement2());
            b2 = true;
        }
        if (totalEnemies >= 1000 & equippedShip == 0 && b3 == false && a3 == 0) {
            StartCoroutine(acheivement3());
            b3 = true;
        }
        //Mass
        if (totalEnemies >= 200 & equippedShip == 1 && b4 == false && a4 == 0) {
            StartCoroutine(acheivement4());
            b4 = true;
        }
        // The ship 1 track begins at 200 rather than 30; its thresholds are 200, 1000 and 2000.
        if (totalEnemies >= 1000 & equippedShip == 1 && b5 == false && a5 == 0) {
            StartCoroutine(acheivement5());
            b5 = true;
        }
        if (totalEnemies >= 2000 & equippedShip == 1 && b6 == false && a6 == 0) {
            StartCoroutine(acheivement6());
            b6 = true;
        }
        //Stability
        if (totalEnemies >= 500 & equippedShip == 2 && b7 == false && a7 == 0) {
            StartCoroutine(acheivement7());
            b7 = true;
        }
        // Ship 2 thresholds are 500, 1500 and 2500.
        if (totalEnemies >= 1500 & equippedShip == 2 && b8 == false && a8 == 0) {
            StartCoroutine(acheivement8());
            b8 = true;
        }
        if (totalEnemies >= 2500 & equippedShip == 2 && b9 == false && a9 == 0) {
            StartCoroutine(acheivement9());
            b9 = true;
        }
        //Steering
        if (totalEnemies >= 1000 & equippedShip == 3 && b10 == false && a10 == 0) {
            StartCoroutine(acheivement10());
            b10 = true;
        }
        // Ship 3 has the highest bar: 1000, 2500 and 4000.
        if (totalEnemies >= 2500 & equippedShip == 3 && b11 == false && a11 == 0) {
            StartCoroutine(acheivement11());
            b11 = true;
        }
        if (totalEnemies >= 4000 & equippedShip == 3 && b12 == false && a12 == 0) {
            StartCoroutine(acheivement12());
            b12 = true;
        }


        //shockwaves
        if (TotalShockWaves > 10 && b13 == false && a13 == 0) {
            StartCoroutine(acheivement13());
            b13 = true;
        }
        // Shock wave checks ignore the equipped ship; a running total of 61 or more clears this
        // one.
        if (TotalShockWaves > 60 && b14 == false && a14 == 0) {
            StartCoroutine(acheivement14());
            b14 = true;
        }
        if (TotalShockWaves > 150 && b15 == false && a15 == 0) {
            StartCoroutine(acheivement15());
            b15 = true;
        }



        //time played
        if (totalTimePlayed > 600 && b16 == false && a16 == 0) {
            StartCoroutine(acheivement16());
            b16 = true;
        }
        // totalTimePlayed comes straight from the controller's totalTime each frame; thresholds
        // are 600, 7200 and 36000 in the controller's units.
        if (totalTimePlayed > 7200 && b17 == false && a17 == 0) {
            StartCoroutine(acheivement17());
            b17 = true;
        }
        if (totalTimePlayed > 36000 && b18 == false && a18 == 0) {
            StartCoroutine(acheivement18());
            b18 = true;
        }


        //near misses
        if (totalNearMiss > 5 && b19 == false && a19 == 0) {
            StartCoroutine(acheivement19());
            b19 = true;
        }
        // Uses the cross-session sum, so 28 stored plus 3 this round (31) clears this check
        // without 30 in one round.
        if (totalNearMiss > 30 && b20 == false && a20 == 0) {
            StartCoroutine(acheivement20());
            b20 = true;
        }
        if (totalNearMiss > 60 && b21 == false && a21 == 0) {
            StartCoroutine(acheivement21());
            b21 = true;
        }




        //Combostreak
        if (comboStreak > 10 && b22 == false && a22 == 0) {
            StartCoroutine(acheivement22());
            b22 = true;
        }
        // comboStreak is the controller's _comboStreak with nothing added, so the value read in
        // that frame must be 51 or more.
        if (comboStreak > 50 && b23 == false && a23 == 0) {
            StartCoroutine(acheivement23());
            b23 = true;
        }
        if (comboStreak > 150 && b24 == false && a24 == 0) {
            StartCoroutine(acheivement24());
            b24 = true;
        }



        //Wavestreak
        if (waveStreak > 3 && b25 == false && a25 == 0) {
            StartCoroutine(acheivement25());
            b25 = true;
        }
        // waveStreak is read the same way; thresholds 3, 10 and 20 are strict, so a streak of
        // exactly 10 still leaves this one locked.
        if (waveStreak > 10 && b26 == false && a26 == 0) {
            StartCoroutine(acheivement26());
            b26 = true;
        }
        if (waveStreak > 20 && b27 == false && a27 == 0) {
            StartCoroutine(acheivement27());
            b27 = true;
        }


    }

    /// <summary>
    /// Adds one to this session's count; TotalShockWaves reflects it only after the next Update
    /// recomputes the sum.
    /// </summary>
    public void IncreaseRoundShockwaves() {
        roundShockWaves++;
    }

    /// <summary>
    /// Ship 0 bronze at 30 enemies: shows the popup, stores a1 = 1 so later sessions skip it, then
    /// hides the popup after three seconds of scaled time, so the wait does not advance while
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator acheivement1() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "A Promising Hero!";
        // All three trophy images are set on every call, so whichever tier the previous popup
        // showed is cleared; bronze is the first tier in each group of three.
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        // Written without PlayerPrefs.Save here; the Save in OnDisable flushes it along with the
        // totals.
        PlayerPrefs.SetInt("a1", 1);
        // Repeats the flag Update sets right after starting this coroutine; either one alone
        // blocks a restart.
        b1 = true;
        // A coroutine started during this wait rewrites the title and trophy, and whichever wait
        // ends first hides the popup.
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 0 silver, started at 200 enemies; same show, store and hide steps as acheivement1.
    /// </summary>
    IEnumerator acheivement2() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Greatness In Sight!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a2", 1);
        b2 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 0 gold, started at 1000 enemies.
    /// </summary>
    IEnumerator acheivement3() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Pro Cadet!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a3", 1);
        b3 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 1 bronze, started at 200 enemies.
    /// </summary>
    IEnumerator acheivement4() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Up The Ranks!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a4", 1);
        b4 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 1 silver, started at 1000 enemies.
    /// </summary>
    IEnumerator acheivement5() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Unsung Hero!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a5", 1);
        b5 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 1 gold, started at 2000 enemies.
    /// </summary>
    IEnumerator acheivement6() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Asteroids Exterminator!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a6", 1);
        b6 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 2 bronze, started at 500 enemies.
    /// </summary>
    IEnumerator acheivement7() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "I wield 2 Lazers!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a7", 1);
        b7 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 2 silver, started at 1500 enemies.
    /// </summary>
    IEnumerator acheivement8() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Celestial Evaporator!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a8", 1);
        b8 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 2 gold, started at 2500 enemies.
    /// </summary>
    IEnumerator acheivement9() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Asteroids? You mean Star dust?";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a9", 1);
        b9 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 3 bronze, started at 1000 enemies.
    /// </summary>
    IEnumerator acheivement10() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "O Myighty Hyperbeams!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a10", 1);
        b10 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 3 silver, started at 2500 enemies.
    /// </summary>
    IEnumerator acheivement11() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "I Like'em Welldone!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a11", 1);
        b11 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);

    }
    /// <summary>
    /// Ship 3 gold, started at 4000 enemies.
    /// </summary>
    IEnumerator acheivement12() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Destruction Machinist!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a12", 1);
        b12 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shock wave bronze, started once the cross-session total exceeds 10.
    /// </summary>
    IEnumerator acheivement13() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "360 Destruction!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a13", 1);
        b13 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shock wave silver, started once the total exceeds 60.
    /// </summary>
    IEnumerator acheivement14() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "No Running From That!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a14", 1);
        b14 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shock wave gold, started once the total exceeds 150.
    /// </summary>
    IEnumerator acheivement15() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "POOF!Asteroids Begone!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a15", 1);
        b15 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Time bronze, started once totalTimePlayed exceeds 600.
    /// </summary>
    IEnumerator acheivement16() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Time Flies!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a16", 1);
        b16 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Time silver, started once totalTimePlayed exceeds 7200.
    /// </summary>
    IEnumerator acheivement17() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Old In The Tooth!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a17", 1);
        b17 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Time gold, started once totalTimePlayed exceeds 36000.
    /// </summary>
    IEnumerator acheivement18() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Veteran Of War!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a18", 1);
        b18 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Near miss bronze, started once the stored plus current near misses exceed 5.
    /// </summary>
    IEnumerator acheivement19() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Slippery Slope!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a19", 1);
        b19 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Near miss silver, started once the combined near misses exceed 30.
    /// </summary>
    IEnumerator acheivement20() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Can't Touch This!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a20", 1);
        b20 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Near miss gold, started once the combined near misses exceed 60.
    /// </summary>
    IEnumerator acheivement21() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Living On The Edge!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a21", 1);
        b21 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Combo bronze, started when comboStreak exceeds 10.
    /// </summary>
    IEnumerator acheivement22() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Serial Killer!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a22", 1);
        b22 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Combo silver, started when comboStreak exceeds 50.
    /// </summary>
    IEnumerator acheivement23() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "On Fire!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a23", 1);
        b23 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Combo gold, started when comboStreak exceeds 150.
    /// </summary>
    IEnumerator acheivement24() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Chain reaction Of Destruction!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a24", 1);
        b24 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Wave streak bronze, started when waveStreak exceeds 3.
    /// </summary>
    IEnumerator acheivement25() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Survivor!";
        trophyImageBronze.gameObject.SetActive(true);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a25", 1);
        b25 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Wave streak silver, started when waveStreak exceeds 10.
    /// </summary>
    IEnumerator acheivement26() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Indestructable!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(true);
        trophyImageGold.gameObject.SetActive(false);
        PlayerPrefs.SetInt("a26", 1);
        b26 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    /// <summary>
    /// Wave streak gold, started when waveStreak exceeds 20.
    /// </summary>
    IEnumerator acheivement27() {
        acheivementPop.gameObject.SetActive(true);
        acheivementTitle.text = "Invincible!";
        trophyImageBronze.gameObject.SetActive(false);
        trophyImageSilve.gameObject.SetActive(false);
        trophyImageGold.gameObject.SetActive(true);
        PlayerPrefs.SetInt("a27", 1);
        b27 = true;
        yield return new WaitForSeconds(3);
        acheivementPop.gameObject.SetActive(false);
    }
    

    /// <summary>
    /// Runs when the component or its object is disabled or destroyed, including on scene unload;
    /// the values written are those from the last Update, and Save also flushes any aN flags set by
    /// coroutines.
    /// </summary>
    private void OnDisable() {
        // Writing the sum rather than the session count makes the next Start load it as
        // initialShockWaves and keep counting; for example 11 saved becomes the new starting 11.
        PlayerPrefs.SetInt("TotalShockWaves", TotalShockWaves);
        PlayerPrefs.SetFloat("TotalNearMiss", totalNearMiss);
        PlayerPrefs.Save();
    }
}
