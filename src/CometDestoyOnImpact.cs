/*
 * Handles a large comet's trigger hits. A bullet or comet explosion gives an explosion, a score
 * point, coins, a kill report and a coin popup, spawns two "c2" resources and adds one to the
 * spawner's destroyedUnits before the comet is removed after 0.1 seconds. Touching the player only
 * removes it after 0.1 seconds. Touching a planet explodes it and removes it after 0.3 seconds.
 */
using UnityEngine;

public class CometDestoyOnImpact : MonoBehaviour {

	public GameObject explosion;
	public GameObject shockWaveManager;
	public int coinValue = 15;
	public GameObject coinPopUpgo;				//assigned\/
	TextMesh coinPopUp;

	bool isColliding;

	public GameObject gameOverManager;			//assigned\/
	GameObject myCamerago;
	Camera myCamera;
	public int destroyCouner = 1;

	void Start(){
		shockWaveManager = GameObject.Find("ShockWaveManager");
		gameOverManager = GameObject.Find("GameOverReportController");
		myCamerago = GameObject.Find("Main Camera");


		coinPopUp = coinPopUpgo.transform.FindChild("popUpCoinValue").gameObject.GetComponent<TextMesh>();
		coinPopUp.text = coinValue.ToString() + "$";
		myCamera = myCamerago.GetComponent<Camera>();
	}

	
	void Update () {
	
		isColliding = false;
		
	}
	
	void OnTriggerEnter(Collider other){

		// isColliding is cleared in every Update, so only the first trigger in a frame is handled.
		if (isColliding)
			return;
		
		isColliding = true;

		if(other.tag == "Bullet" || other.tag == "Comet Explosion"){
			GetComponent<Collider>().isTrigger = false;
			Instantiate (explosion, transform.position, transform.rotation);
			ScoreManager.score++;

			//gives the coins
			MoneyManager.IncreaseCoins(coinValue);				//assigned\/
			
			shockWaveManager = GameObject.Find ("ShockWaveManager");




			gameOverManager.GetComponent<GameOverScriptController>().increaseEnemiesDestroyed();

			GameObject go = Instantiate(coinPopUpgo, transform.position, Quaternion.identity) as GameObject;
			TextMesh goTextMesh = go.transform.FindChild("popUpCoinValue").gameObject.GetComponent<TextMesh>();
			goTextMesh.text = coinValue.ToString() + "$";





			Vector3 euler = transform.localEulerAngles;
			// Both "c2" pieces start at this position, turned 30 degrees either way about the z
			// axis.
			Quaternion left = Quaternion.Euler(new Vector3(euler.x, euler.y, euler.z + 30));
			Quaternion right = Quaternion.Euler(new Vector3(euler.x, euler.y, euler.z - 30));
			Instantiate(Resources.Load("c2"), transform.position, left);
			Instantiate(Resources.Load("c2"), transform.position, right);

			// The shock wave itself is neither destroyed nor counted in killCount.
			if (other.name != "ShockWaveWithCollider(Clone)"){
			Destroy(other.gameObject);
			shockWaveManager.GetComponent<ShockWaveManager>().killCount = shockWaveManager.GetComponent<ShockWaveManager>().killCount+1f;
			}
			//unit count to meteorspawner
			GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits + 1;
			destroy();
		}
		if(other.tag == "Player"){
			destroy();

		}
		if(other.tag == "Planet"){
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy(gameObject,0.3f);
		}
	}

	void destroy(){
		Destroy(gameObject, 0.1f);
	}
}
