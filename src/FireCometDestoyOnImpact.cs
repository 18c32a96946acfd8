/*
 * Runs a comet's life from taking hits to being removed. Start sets its health to 50 plus the
 * spawner's wave number and caches the coin pop-up text. Update scales the health bar and, once
 * health reaches zero, calls BossDestroyed a single time. OnTriggerEnter takes one health per
 * bullet or explosion contact and removes the comet soon after it meets the player or the planet.
 * BossDestroyed pays coins, adds 120 score, tells the game-over report and the spawner, spawns a
 * pop-up and destroys the object.
 */
using UnityEngine;

public class FireCometDestoyOnImpact : MonoBehaviour
{

    public GameObject explosion; 
    public int destroyCouner = 1;
    public GameObject shockWaveManager;
    public GameObject gameOverManager;
    public float cometHealth = 100;
    private bool isColliding;
    public int coinValue = 15;

    public GameObject coinPopUpgo;
    private TextMesh coinPopUp;
    private GameObject myCamerago;
    private Camera myCamera;

    private bool invokedBossdestroyed = false;

    public GameObject healthBar;
    float initialHealth;

    // Use this for initialization
    void Start()
    {
        shockWaveManager = GameObject.Find("ShockWaveManager");
        gameOverManager = GameObject.Find("GameOverReportController");
        myCamerago = GameObject.Find("Main Camera");
        this.coinPopUp = this.coinPopUpgo.transform.FindChild("popUpCoinValue").gameObject.GetComponent<TextMesh>();
        this.coinPopUp.text = this.coinValue.ToString() + "$";
        this.myCamera = this.myCamerago.GetComponent<Camera>();
        // At wave 3 this gives 53 health, so 53 hits are needed; initialHealth keeps that value as
        // the health bar's full width.
        cometHealth = 50 + GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().waveNumber;
        initialHealth = cometHealth;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 tempVec = healthBar.GetComponent<Transform>().localScale;
        // The x scale is the fraction of health left: 26.5 of 53 gives 0.5, and 0 gives a bar of
        // zero width.
        healthBar.GetComponent<Transform>().localScale = new Vector3(cometHealth/initialHealth, tempVec.y, tempVec.z);
        
		// Cleared every frame, so OnTriggerEnter handles at most one contact per frame and any
		// later contacts in that frame return early.
		this.isColliding = false;
        if (this.cometHealth <= 0 && !this.invokedBossdestroyed) {
            BossDestroyed();
            this.invokedBossdestroyed = true;
        }
    }	

    //when hit by a bullet or when it hits Earth
	void OnTriggerEnter(Collider other) {
        if (this.isColliding)
        {
            return;
        }
		else 
		{
			
			this.isColliding = true;
		   if (other.tag == "Bullet" || other.tag == "Comet Explosion") {
               cometHealth = cometHealth - 1.0f;
               Instantiate(explosion, this.transform.position, this.transform.rotation);
               // Shockwave clones are left in place, so one shockwave can go on hitting; every
               // other bullet or explosion is removed on impact.
               if (other.name != "ShockWaveWithCollider(Clone)")
               {
                   Destroy(other.gameObject);
               }
           }
           if (other.tag == "Player")
           {
               Instantiate(explosion, this.transform.position, this.transform.rotation);
               ScoreManager.score++;
               Destroy(gameObject, 0.5f);
           }
           if (other.tag == "Planet")
           {
               Instantiate(explosion, this.transform.position, this.transform.rotation);
               Destroy(gameObject, 0.2f);
           }
		}
    }

    /// <summary>
    /// The flag is also set here, so a direct call keeps Update from calling this a second time.
    /// </summary>
    public void BossDestroyed()
    {
        this.invokedBossdestroyed = true;
        MoneyManager.IncreaseCoins(this.coinValue);
        shockWaveManager = GameObject.Find("ShockWaveManager");
        gameOverManager.GetComponent<GameOverScriptController>().increaseEnemiesDestroyed();
        GameObject coinPopUpgoinstance = Instantiate(this.coinPopUpgo, this.transform.position, Quaternion.identity) as GameObject;
        coinPopUpgoinstance.transform.FindChild("popUpCoinValue").gameObject.GetComponent<TextMesh>().text = this.coinValue.ToString() + "$";

        ScoreManager.score += 120;

        GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits + 1;

        Destroy(gameObject);
    }
}
