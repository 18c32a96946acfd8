/*
 * Handles a small comet's trigger hits. A bullet or comet explosion destroys it at once and gives
 * an explosion, a score point, coins, a kill report and a floating coin-value popup. Touching the
 * player explodes it, adds a point and removes it after 0.5 seconds, while touching a planet
 * explodes it and removes it after 0.2 seconds. Start finds the shock-wave manager, the game-over
 * report controller and the main camera by name, and writes the coin value onto the popup prefab's
 * text.
 */
using UnityEngine;

public class BabyCometDestoyOnImpact : MonoBehaviour {

	public GameObject explosion;
	public GameObject shockWaveManager;
	public GameObject gameOverManager;
	public int coinValue = 15;
	bool isColliding;
	
	public GameObject coinPopUpgo;				//assigned\/
	TextMesh coinPopUp;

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
			ScoreManager.score++;
			// Unity destroys the object only at the end of the frame, so the steps below still run
			// and still use this object's position.
			GameObject.Destroy(gameObject);



			Instantiate (explosion, transform.position, transform.rotation);





			// The shock wave itself is neither destroyed nor counted as a kill.
			if (other.name != "ShockWaveWithCollider(Clone)"){
			GameObject.Destroy(other.gameObject);
			shockWaveManager.GetComponent<ShockWaveManager>().killCount = shockWaveManager.GetComponent<ShockWaveManager>().killCount+1f;
			}

			//gives the coins
			MoneyManager.IncreaseCoins(coinValue);				//assigned\/

			shockWaveManager = GameObject.Find ("ShockWaveManager");

			gameOverManager.GetComponent<GameOverScriptController>().increaseEnemiesDestroyed();

			GameObject go = Instantiate(coinPopUpgo, transform.position, Quaternion.identity) as GameObject;
			TextMesh goTextMesh = go.transform.FindChild("popUpCoinValue").gameObject.GetComponent<TextMesh>();
			goTextMesh.text = coinValue.ToString() + "$";
		}
		if(other.tag == "Player"){
			Instantiate (explosion, transform.position, transform.rotation);
			ScoreManager.score++;
			GameObject.Destroy(gameObject, 0.5f);
		}
		if(other.tag == "Planet"){
			Instantiate (explosion, transform.position, transform.rotation);
			GameObject.Destroy(gameObject,0.2f);
		}
	}
}
