using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds this round's score (hit handlers and ComboListener add to the static) and keeps the best
/// score in the int key "HighScore".
/// </summary>
public class ScoreManager : MonoBehaviour {

	public static int score;
	public float scoreCurrent;
	public Text scoreText;

	private int highScore;

	// Use this for initialization
	void Start () {
		// Statics outlive scene loads, so each round starts from zero.
		score = 0;
		highScore = PlayerPrefs.GetInt("HighScore");
	}

	// Update is called once per frame
	void Update () {
		scoreCurrent = score;
		scoreText.text = score.ToString();

		if (score > highScore) {
			highScore = score;
			PlayerPrefs.SetInt("HighScore", highScore);
		}
	}
}
