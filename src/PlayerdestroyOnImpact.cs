using UnityEngine;
using System.Collections;

/// <summary>
/// The ship's side of losing: the revive prompt NewBehaviourScript starts when Earth is hit, and
/// the game-over sequence (NewBehaviourScript's GameOver coroutine on Earth).
/// </summary>
public class PlayerdestroyOnImpact : MonoBehaviour {

	public bool gameOverNowStarted;
	public GameObject revivePrompt;
	public float reviveTime = 5;

	/// <summary>
	/// Started by name from NewBehaviourScript. Play stops while the prompt shows; the wait runs
	/// in real time because timeScale is 0. GameStateController is disabled meanwhile, since its
	/// Update puts timeScale back to 1 every frame.
	/// </summary>
	IEnumerator showRevivePrompt () {
		GameStateController gameState = Camera.main.GetComponent<GameStateController>();
		gameState.enabled = false;
		Time.timeScale = 0;
		revivePrompt.SetActive(true);

		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(reviveTime));

		// No revive taken in time.
		revivePrompt.SetActive(false);
		gameState.enabled = true;
		Time.timeScale = 1;
		GameOverNow();
	}

	/// <summary>
	/// Wired to the prompt's button. Ends the wait, uses one revive and turns back on the colliders
	/// NewBehaviourScript turned off; GameStateController's Update sets timeScale back to 1.
	/// </summary>
	public void Revive () {
		StopAllCoroutines();
		int revives = PlayerPrefs.GetInt("Revives", 3) - 1;
		PlayerPrefs.SetInt("Revives", revives);
		revivePrompt.SetActive(false);
		Camera.main.GetComponent<GameStateController>().enabled = true;

		GameObject earth = GameObject.Find("Earth960Tris");
		// Earth's count is read only in its Update; a hazard already inside the sphere triggers first.
		earth.GetComponent<NewBehaviourScript>().revivesCount = revives;
		earth.GetComponent<SphereCollider>().enabled = true;
		foreach (BoxCollider box in GetComponents<BoxCollider>()) {
			box.enabled = true;
		}
	}

	public void GameOverNow () {
		gameOverNowStarted = true;
		GameObject earth = GameObject.Find("Earth960Tris");
		// Off as an Earth hit leaves it, so a later hazard opens no prompt behind the game over.
		earth.GetComponent<SphereCollider>().enabled = false;
		earth.GetComponent<NewBehaviourScript>().StartCoroutine("GameOver");
	}
}
