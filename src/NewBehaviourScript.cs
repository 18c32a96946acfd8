using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {

	public Text goText;
	public Button ResButton;
	public Button MainMenuButton;
	public GameObject EarthExplostion;
	public GameObject playership;
	public int revivesCount;


	private BoxCollider[] myColliders;

	// Use this for initialization
	void Start () {
		
		// Cached once; the hit handler disables these same colliders, so colliders added later
		// stay enabled.
		myColliders = playership.GetComponents<BoxCollider> ();

	}
	
	// Update is called once per frame
	void Update () {
		
		// Read every frame so the hit check sees the stored count; a missing key counts as 3
		// revives.
		revivesCount = PlayerPrefs.GetInt ("Revives", 3);

	}

	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "Enemy")
		{

			// Here we get the sphere collider and disable it, so we can't collide again
			GetComponent<SphereCollider>().enabled = false;                  //earth colliding with meteor
			
			// Here we look through our array and set all the colliders to false
			foreach (BoxCollider i in myColliders)                    //since the spaceship was hit too
			{
				i.enabled = false;                                           // destroy all of its colliders
			}
			
			// Here we just instantiate the explosion particles
			Instantiate(EarthExplostion, transform.position, Quaternion.identity); 

			// Zero or negative revives skips the prompt and ends the game at once.
			if(revivesCount >0)
			{
				playership.GetComponent<PlayerdestroyOnImpact>().StartCoroutine("showRevivePrompt");
			}
			else
			{
				playership.GetComponent<PlayerdestroyOnImpact>().GameOverNow();
			}
			// The meteor is removed only after the outcome is chosen.
			Destroy(other.gameObject); 

		}
	}

	IEnumerator GameOver()
	{
		Debug.Log ("GameOver routine");
		yield return new WaitForSeconds(0.5f);

		goText.gameObject.SetActive(true);
		goText.CrossFadeAlpha(255,0.5f,false);

		yield return new WaitForSeconds(0.5f);
		MainMenuButton.gameObject.SetActive (true);
		MainMenuButton.GetComponentInChildren<Text>().CrossFadeAlpha (255, 0.5f, false);

		ResButton.gameObject.SetActive (true);
		ResButton.GetComponentInChildren<Text>().CrossFadeAlpha (255, 0.5f, false);
		GameStateController.go = true;



	}


}
