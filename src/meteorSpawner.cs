/*
 * Runs an endless wave loop. Update watches the live count of Enemy-tagged objects. When none are
 * alive, none are pending and no wave coroutine runs, it starts SpawnWaves, which shows a
 * countdown, advances the wave number and places hazardCount prefabs on the screen edges one at a
 * time. Each frame Update also derives difficulty from waveNumber: the alive cap, the spawn
 * interval, the comet speed factor and, from wave 10 in bands of ten, a swap of the hazards pool
 * to harder prefab mixes loaded from Resources. Every fifth wave grows a black hole that shrinks
 * away afterwards, and some waves divisible by three add one boss near their end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class meteorSpawner : MonoBehaviour {
	
	/// <summary>
	/// Pool each spawn draws from at random; the HazardChanger methods write indices 0 to 9, so it
	/// needs at least ten slots once wave 10 is reached.
	/// </summary>
	public GameObject[] hazards;
    private float randomx;
    private float randomy;
    public Text Wave;
    public Text timer;
    public Text WaveCaution;
    private bool startTimer;
    private float countDown;
    
    /// <summary>
    /// Refreshed at the top of each Update; SpawnWaves reads it between spawns to respect
    /// enemyLimit.
    /// </summary>
    public int enemyAmount;
    public Text enemyRemaining;
    
    public int loadedWaveNumber;

    public int loadedHazardCount; 
	public Vector3 spawnValues = new Vector3(18, 11, 0);
    
    
	public int hazardCount = 2;
	public float spawnWait = 1f;
	public float startWait = 3.5f;
	public float waveWait = 3.5f;
    /// <summary>
    /// A float, but it only moves by whole steps: Start sets it to the saved wave minus one, and
    /// SpawnWaves adds one after each countdown.
    /// </summary>
    public float waveNumber = 1;
    public float cometSpeedModifier = 1;
    public float expandSpeed = 2;
    public float targetScale = 1;
    public int enemyLimit = 9;
    private bool isStartSpawningActive = false;
    /// <summary>
    /// True from the moment SpawnWaves starts until its last hazard is placed; it keeps Update from
    /// starting a second wave coroutine.
    /// </summary>
    public bool isSpawnWavesActive = false;

    /// <summary>
    /// One flag per ten-wave band; Update calls a band's HazardChanger only while its flag is false
    /// and sets it true right after, so each band's mix is loaded once.
    /// </summary>
    public bool HazardChanger10Started = false;
    public bool HazardChanger20Started = false;
    public bool HazardChanger30Started = false;
    public bool HazardChanger40Started = false;
    public bool HazardChanger50Started = false;
    public bool HazardChanger60Started = false;
    public bool HazardChanger70Started = false;
    public bool HazardChanger80Started = false;
    public bool HazardChanger90Started = false;
    public bool HazardChanger100Started = false;

    /// <summary>
    /// Seconds since the current wave's countdown began; SpawnWaves zeroes it and the boss check
    /// needs more than 15.
    /// </summary>
    public float waveTimerMonitor;
    /// <summary>
    /// Hazards of the current wave not yet placed: set to hazardCount when spawning begins and
    /// lowered by one per Instantiate.
    /// </summary>
    public int spawnedEnemies;
    public float waveNumberAtStart;
    /// <summary>
    /// Reset to zero at each wave start and shown on the progress slider; nothing in this class
    /// raises it.
    /// </summary>
    public int destroyedUnits;
    public int waveProgress;
    public Slider waveProgressSlider;
    public GameObject waveProgressFill;
    /// <summary>
    /// Roll in [0,1] redrawn each wave; a value below 0.5 allows the boss that wave.
    /// </summary>
    private float bossRandomizer;
    private Vector3 bHoleSpawnPos;
    public int bHoleAmount;
    /// <summary>
    /// While true, Update grows bHoleInstance toward unit scale each frame.
    /// </summary>
    public bool expand;
    private GameObject bHoleInstance;
    private Vector3 spawnPosition;

    /// <summary>
    /// Ship id read from PlayerPrefs; the value 3 selects the steeper comet speed curve.
    /// </summary>
    public float equippedship;
    
    
   
    

	void Start () 
    {
        // Subtracts one because SpawnWaves increments waveNumber before spawning, so the first
        // wave played is the stored value. With no saved key, GetInt returns 1 and play starts at
        // wave 0 here, wave 1 on screen after the first countdown.
        waveNumber = PlayerPrefs.GetInt("WaveNumberLoaded", 1) - 1;
        hazardCount = (int)waveNumber * 2 + 3;
        spawnedEnemies = 0;
        Wave.text = "Wave " + waveNumber;
        waveNumberAtStart = PlayerPrefs.GetInt("WaveNumberLoaded", 1);
        bossRandomizer = Random.value;
        equippedship = PlayerPrefs.GetInt("EquippedShip");
    }
    /// <summary>
    /// Because waveNumber only changes inside SpawnWaves, every wave-based rule here sees the wave
    /// in play, or the finished one during a countdown.
    /// </summary>
    void Update ()
    {

        // Hazards of this wave not yet destroyed; the boss check needs fewer than 4.
        waveProgress = hazardCount - destroyedUnits;
        
        waveProgressSlider.value = destroyedUnits;
        // The fill is hidden when the bar is empty or full, so it only shows mid-wave.
        if (destroyedUnits == 0 || destroyedUnits == hazardCount)
        {
            waveProgressFill.gameObject.SetActive(false);
        }
        else
        {
            waveProgressFill.gameObject.SetActive(true);
        }

        waveTimerMonitor += Time.deltaTime;

        
        // At wave 20, ship 3 gets 1 + 20 × 0.05 = 2.0 and any other ship gets 1 + 20 × 0.005 =
        // 1.1; the value is only stored here.
        if(equippedship == 3)
        {
            cometSpeedModifier = 1 + waveNumber * 0.05f;
        }
        else
        {
            cometSpeedModifier = 1 + waveNumber * 0.005f;
        }
        
        // These two tag scans run every frame and feed the wave start test, the spawn cap, the
        // black hole spawner and the boss test.
        enemyAmount = GameObject.FindGameObjectsWithTag("Enemy").Length;
        bHoleAmount = GameObject.FindGameObjectsWithTag("Bhole").Length;
        // Hazards still to be placed plus the enemies alive now.
        enemyRemaining.text = "Enemies Remaining  " + (spawnedEnemies + enemyAmount);

        // A new wave needs all three: every placed hazard gone, none pending and the coroutine
        // finished. StartCoroutine runs SpawnWaves up to its first yield at once, so
        // isSpawnWavesActive is already true when it returns.
        if (enemyAmount == 0 && spawnedEnemies == 0 && isSpawnWavesActive == false)
        {
            StartCoroutine("SpawnWaves");
            isSpawnWavesActive = true;
            startTimer = true;
        }
        if (startTimer == true)
        {

            // countDown was reloaded to 3.5, so the test passes after the first subtraction. The
            // "0" format rounds, so 3.4 shows 3 and 2.6 also shows 3.
            countDown -= Time.deltaTime;
            if (countDown < 3.5 && GameStateController.go != true)
            {
                timer.CrossFadeAlpha(150, 0.2f, true);
                WaveCaution.CrossFadeAlpha(150, 0.2f, true);
                timer.text = countDown.ToString("0");
            }
        }
        // Hides the countdown and reloads it to startWait whenever no wave is counting down or
        // GameStateController.go is set.
        if (startTimer == false || GameStateController.go == true)
        {
            WaveCaution.CrossFadeAlpha(0, 0.2f, true);
            timer.CrossFadeAlpha(0, 0.2f, true);
            countDown = startWait;
        }
        // Shows the upcoming wave, since waveNumber still holds the finished one during the
        // countdown.
        WaveCaution.text = "WAVE  " + (waveNumber + 1f) + "  IN";
        // Tiers: up to wave 25 allows 9 alive with 1 s between spawns, 26–50 allows 10 at 0.8 s,
        // 51–75 allows 12 at 0.7 s, and above 75 allows 14 at 0.6 s.
        if (waveNumber <= 25)
        {
            enemyLimit = 9;
            spawnWait = 1.0f;
        }
        else if (waveNumber > 25 && waveNumber <= 50)
        {
            enemyLimit = 10;
            spawnWait = 0.8f;
        }
        else if (waveNumber > 50 && waveNumber <= 75)
        {
            enemyLimit = 12;
            spawnWait = 0.7f;
        }
        else if (waveNumber > 75)
        {
            enemyLimit = 14;
            spawnWait = 0.6f;
        }
          
        // Each band is capped above, so only the band holding the current wave fires; the 90 band
        // has no cap. A save loaded at wave 35 goes straight to the 30 mix.
        if (waveNumber >= 10 && HazardChanger10Started == false && waveNumber < 20)
        {
            HazardChanger10();
            HazardChanger10Started = true;
        }
        if (waveNumber >= 20 && HazardChanger20Started == false && waveNumber < 30)
        {
                HazardChanger20();
            HazardChanger20Started = true;
        }
        if (waveNumber >= 30 && HazardChanger30Started == false && waveNumber < 40)
        {
                HazardChanger30();
            HazardChanger30Started = true;
        }
        if (waveNumber >= 40 && HazardChanger40Started == false && waveNumber < 50)
        {
                HazardChanger40();
            HazardChanger40Started = true;
        }
        if (waveNumber >= 50 && HazardChanger50Started == false && waveNumber < 60)
        {
                HazardChanger50();
            HazardChanger50Started = true;
        }
        if (waveNumber >= 60 && HazardChanger60Started == false && waveNumber < 70)
        {
                HazardChanger60();
            HazardChanger60Started = true;
        }
        if (waveNumber >= 70 && HazardChanger70Started == false && waveNumber < 80)
        {
                HazardChanger70();
            HazardChanger70Started = true;
        }
        if (waveNumber >= 80 && HazardChanger80Started == false && waveNumber < 90)
        {
                HazardChanger80();
            HazardChanger80Started = true;
        }
        if (waveNumber >= 90 && HazardChanger90Started == false)
        {
                HazardChanger90();
            HazardChanger90Started = true;
        }
        
        // Waves 5, 10, 15 and so on call the spawner every frame, and it places a hole only while
        // none tagged Bhole is counted. In other waves a leftover clone shrinks toward zero and is
        // destroyed within 2 s.
        if (waveNumber >= 5 && waveNumber % 5 == 0)
        {
            BlackHoleSpawner();

        }

        else
        {
            GameObject bHoleInst = GameObject.Find("BlackHole(Clone)");
            if (bHoleInst != null)
            {
                // The rate is 18 × expandSpeed per second, 36 with the default 2, so the shrink is
                // far faster than the growth below.
                bHoleInst.GetComponent<Transform>().localScale = Vector3.Lerp(bHoleInst.GetComponent<Transform>().localScale, new Vector3(0, 0, 0), Time.deltaTime * 18.0f * expandSpeed);
                Destroy(bHoleInst, 2.0f);
            }
        }

        if (expand == true)
        {
            if (bHoleInstance != null)
            {
                // The Lerp by deltaTime × expandSpeed closes a fixed share of the remaining gap to
                // scale 1 each frame; growth stops once scale.x passes targetScale.
                bHoleInstance.GetComponent<Transform>().localScale = Vector3.Lerp(bHoleInstance.GetComponent<Transform>().localScale, new Vector3(1, 1, 1), Time.deltaTime * expandSpeed);


                if (bHoleInstance.transform.localScale.x > targetScale)
                {
                    expand = false;
                }
            }

        }
        // Boss rule: 6 or fewer alive, a wave of at least 5 that is divisible by 3 (6, 9, 12 …),
        // that wave's roll under 0.5, fewer than 4 of its hazards left and more than 15 s since
        // its countdown began.
        if (enemyAmount <= 6 && waveNumber >= 5 && waveNumber % 3 == 0 && bossRandomizer < 0.5 && waveProgress < 4 && waveTimerMonitor > 15)
        {
            BossSpawner();

        }
        
    }
    /// <summary>
    /// Runs one wave: a startWait countdown, then it raises waveNumber, rerolls the boss chance and
    /// places hazardCount hazards spawnWait apart.
    /// </summary>
    IEnumerator SpawnWaves ()
	{
        isSpawnWavesActive = true;
		if (enemyAmount >= 0) 
        {
            
            countDown = startWait;
            startTimer = true;
            destroyedUnits = 0;
            waveTimerMonitor=0;
            
			yield return new WaitForSeconds (startWait);
            startTimer = false;
            waveNumber++;
            // Keeps the best wave reached as a float under its own key; Start reads
            // WaveNumberLoaded instead.
            if (waveNumber > PlayerPrefs.GetFloat("WaveNumber"))
                PlayerPrefs.SetFloat("WaveNumber", waveNumber);
            bossRandomizer = Random.value;
			// Two more per wave: wave 1 has 5 hazards and wave 10 has 23.
			hazardCount = (int)waveNumber * 2 + 3;
            Wave.text = "Wave " + waveNumber;
            // Update shows this pending count plus the live count as the enemies remaining.
            spawnedEnemies = hazardCount;
            waveProgressSlider.maxValue = hazardCount;
			for (int i = 0; i < hazardCount; i++) 
            {
                
                GameObject hazard = hazards [Random.Range (0, hazards.Length)];
                
                // Half the time a point on the top or bottom edge (y = ±10.2, x anywhere in
                // ±18.2), otherwise on the left or right edge (x = ±18.2, y anywhere in ±10.2).
                if (Random.value < 0.5)
                {
                    randomx = Random.Range(-18.2f, 18.2f);

                    if (Random.value < 0.5)
                    {
                        randomy = 10.2f;
                    }
                    else
                    {
                        randomy = -10.2f;
                    }
                }
                else
                {
                    randomy = Random.Range(-10.2f, 10.2f);
                    if (Random.value < 0.5)
                    {
                        randomx = 18.2f;
                    }
                    else
                    {
                        randomx = -18.2f;
                    }
                }
                spawnPosition = new Vector3(randomx, randomy, 0);
                // enemyAmount is the count Update took this frame. With ≤ and a limit of 9, a
                // tenth hazard is still placed when nine are counted.
                if (enemyAmount <= enemyLimit)
                {
                    Instantiate(hazard, spawnPosition, Quaternion.identity);
                    spawnedEnemies--;
                }
                else 
				{
                    // Over the cap the slot is retried: stepping i back keeps the total at
                    // hazardCount, with one check per spawnWait.
                    i--;
                }
                

                yield return new WaitForSeconds(spawnWait);
                
			}
            
			// Lets Update start the next wave once the placed hazards are gone.
			isSpawnWavesActive = false;
        }
    }

    /// <summary>
    /// Repeating a prefab across slots sets its share: this band draws a1 8 times in 10 and c1 2
    /// times in 10. The flag is cleared off multiples of 10, but Update sets it true again after
    /// the call.
    /// </summary>
    public void HazardChanger10() 
    {
        HazardChanger10Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("a1") as GameObject;
        hazards[2] = Resources.Load("a1") as GameObject;
        hazards[3] = Resources.Load("a1") as GameObject;
        hazards[4] = Resources.Load("a1") as GameObject;
        hazards[5] = Resources.Load("a1") as GameObject;
        hazards[6] = Resources.Load("a1") as GameObject;
        hazards[7] = Resources.Load("a1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("c1") as GameObject;

	    if (waveNumber % 10 != 0)
	    {
            HazardChanger10Started = false;
	    }
    }
    /// <summary>
    /// Band 20–29 mix: 5 a1, 3 t1 and 2 c1 out of ten slots.
    /// </summary>
    public void HazardChanger20()
    {
        HazardChanger20Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("a1") as GameObject;
        hazards[2] = Resources.Load("a1") as GameObject;
        hazards[3] = Resources.Load("t1") as GameObject;
        hazards[4] = Resources.Load("t1") as GameObject;
        hazards[5] = Resources.Load("t1") as GameObject;
        hazards[6] = Resources.Load("a1") as GameObject;
        hazards[7] = Resources.Load("a1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("c1") as GameObject;

        if (waveNumber % 20 != 0)
        {
            HazardChanger20Started = false;
        }
    }
    /// <summary>
    /// Band 30–39 mix: 2 a1, 3 t1, 3 v1 and 2 c1.
    /// </summary>
    public void HazardChanger30()
    {
        HazardChanger30Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("a1") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("t1") as GameObject;
        hazards[4] = Resources.Load("t1") as GameObject;
        hazards[5] = Resources.Load("v1") as GameObject;
        hazards[6] = Resources.Load("v1") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("c1") as GameObject;

        if (waveNumber % 30 != 0)
        {
            HazardChanger30Started = false;
        }
    }
    /// <summary>
    /// Band 40–49 mix: 2 each of a1, t1, t2, v1 and c1.
    /// </summary>
    public void HazardChanger40()
    {
        HazardChanger40Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("a1") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("t1") as GameObject;
        hazards[4] = Resources.Load("t2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("v1") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("c1") as GameObject;

        if (waveNumber % 40 != 0)
        {
            HazardChanger40Started = false;
        }
    }
    /// <summary>
    /// Band 50–59 mix: 2 a1, 2 t1, 2 t2, 3 v1 and 1 c1.
    /// </summary>
    public void HazardChanger50()
    {
        HazardChanger50Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("a1") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("t1") as GameObject;
        hazards[4] = Resources.Load("t2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("v1") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("v1") as GameObject;

        if (waveNumber % 50 != 0)
        {
            HazardChanger50Started = false;
        }
    }
    /// <summary>
    /// Band 60–69 mix: 1 a1, 2 v2, 2 t1, 2 t2, 2 v1 and 1 c1.
    /// </summary>
    public void HazardChanger60()
    {
        HazardChanger60Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("v2") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("t1") as GameObject;
        hazards[4] = Resources.Load("t2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("v1") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("v2") as GameObject;

        if (waveNumber % 60 != 0)
        {
            HazardChanger60Started = false;
        }
    }
    /// <summary>
    /// Band 70–79 mix: 1 a1, 3 v2, 1 t1, 3 t2, 1 v1 and 1 c1.
    /// </summary>
    public void HazardChanger70()
    {
        HazardChanger70Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("v2") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("v2") as GameObject;
        hazards[4] = Resources.Load("t2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("t2") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("v2") as GameObject;

        if (waveNumber % 70 != 0)
        {
            HazardChanger70Started = false;
        }
    }
    /// <summary>
    /// Band 80–89 mix: 1 a1, 1 v2, 1 t1, 5 t2, 1 v1 and 1 c1.
    /// </summary>
    public void HazardChanger80()
    {
        HazardChanger80Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("v2") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("t2") as GameObject;
        hazards[4] = Resources.Load("t2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("t2") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("t2") as GameObject;

        if (waveNumber % 80 != 0)
        {
            HazardChanger80Started = false;
        }
    }
    /// <summary>
    /// From wave 90 on: 1 a1, 3 v2, 1 t1, 3 t2, 1 v1 and 1 c1.
    /// </summary>
    public void HazardChanger90()
    {
        HazardChanger90Started = true;
        hazards[0] = Resources.Load("a1") as GameObject;
        hazards[1] = Resources.Load("v2") as GameObject;
        hazards[2] = Resources.Load("t1") as GameObject;
        hazards[3] = Resources.Load("v2") as GameObject;
        hazards[4] = Resources.Load("v2") as GameObject;
        hazards[5] = Resources.Load("t2") as GameObject;
        hazards[6] = Resources.Load("t2") as GameObject;
        hazards[7] = Resources.Load("v1") as GameObject;
        hazards[8] = Resources.Load("c1") as GameObject;
        hazards[9] = Resources.Load("t2") as GameObject;

        if (waveNumber % 90 != 0)
        {
            HazardChanger90Started = false;
        }
    }

    /// <summary>
    /// Picks one of four corners at (±13.8, ±5.8) by the quarter a random roll falls in, spawns the
    /// hole at 1% scale, then turns on growth in Update.
    /// </summary>
    public void BlackHoleSpawner()
    {

        if (bHoleAmount == 0)
        {
            GameObject bHole = Resources.Load("BlackHole") as GameObject;
            float bholeRand = Random.value;
            if (bholeRand > 0 && bholeRand < 0.25)
            {
                bHoleSpawnPos = new Vector3(13.8f, 5.8f, 0);
            }
            else if (bholeRand > 0.25 && bholeRand < 0.5)
            {
                bHoleSpawnPos = new Vector3(-13.8f, 5.8f, 0);
            }
            else if (bholeRand > 0.5 && bholeRand < 0.75)
            {
                bHoleSpawnPos = new Vector3(13.8f, -5.8f, 0);
            }
            else if (bholeRand > 0.75 && bholeRand < 1.0)
            {
                bHoleSpawnPos = new Vector3(-13.8f, -5.8f, 0);
            }

            bHoleInstance = Instantiate(bHole, bHoleSpawnPos, Quaternion.identity) as GameObject;
            bHoleInstance.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            Expand();
        }
    }

    /// <summary>
    /// Places one f1 at spawnPosition, the last hazard's edge point. The lookup of its clone by
    /// name stops a second one from being made while one exists.
    /// </summary>
    public void BossSpawner()
    {

        if (GameObject.Find("f1(Clone)") == null)
        {
            Instantiate(Resources.Load("f1"), spawnPosition, Quaternion.identity);
            return;
        }
    }
    /// <summary>
    /// Only raises the flag; Update does the growing.
    /// </summary>
    public void Expand()
    {
        expand = true;

    }
   
}
