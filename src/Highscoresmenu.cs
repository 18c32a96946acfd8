/*
 * Reads the stored best-run statistics from PlayerPrefs once at start and writes each one into its
 * UI Text field. Keys that were never saved come back as 0 or an empty string, so a fresh install
 * shows zeros and a blank time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Highscoresmenu : MonoBehaviour {

	public Text highScoreText;
	public Text highestWaveText;
	
	public Text timePlayed;
	
	public Text enemiesDestroyed;
	
	public Text accuracy;
	public Text waveStreak;
	
	public Text coinsCollected;

    public Text Combo;
    public Text NearMiss;

	//Non Editable
	private float _score;
	private float _timePlayed;
	private float _shotsFired;
	private float _enemiesDestroyed;
	private float _accuracy;
	private float _waveStreak;
	private float _coinsCollected;
	//keys
	private string highScoreKey = "HighScore";
	private float highestScore;
	private float HighestEnemies;
	private float highestAccuracy;
	private float highestWaveStreak;
	private float highestCoinsCollect;
	private float highestWave;
    private float highestCombo;
    private float highestNearMiss;
    //This One Stays
    private string highestTime;
	private string highestWaveKey = "WaveNumber";
	private int highScore;
	//=========================================//

	// Use this for initialization
	void Start () {
        highestTime = PlayerPrefs.GetString("HighestTimeDisplay");
        highestWave = PlayerPrefs.GetFloat(highestWaveKey);
        // The displayed high score is read as an int under HighScore, while the other stats are
        // floats and the best time is a string stored already formatted.
        highScore = PlayerPrefs.GetInt(highScoreKey);

		//use get here
		highestWave = PlayerPrefs.GetFloat (highestWaveKey);
		highestScore = PlayerPrefs.GetFloat ("HighestScore");
		highestTime = PlayerPrefs.GetString ("HighestTimeDisplay");
		highestAccuracy = PlayerPrefs.GetFloat ("HighestAccuracy");
		highestWaveStreak = PlayerPrefs.GetFloat ("HighestWaveStreak");
		highestCoinsCollect = PlayerPrefs.GetFloat ("HighestCoinsCollected");
		HighestEnemies = PlayerPrefs.GetFloat ("HighestEnemies");
        highestCombo = PlayerPrefs.GetFloat("HighestCombo");
        highestNearMiss = PlayerPrefs.GetFloat("HighestNearMiss");

		highScoreText.text = highScore.ToString ();
		highestWaveText.text = highestWave.ToString ();
        timePlayed.text = highestTime;
		enemiesDestroyed.text = HighestEnemies.ToString ();
		
		

		// The "0" format rounds to a whole number, so a stored 87.6 shows as 88%.
		accuracy.text = highestAccuracy.ToString ("0") + "%";


		
		waveStreak.text = highestWaveStreak.ToString ();
		coinsCollected.text = highestCoinsCollect.ToString ();

        Combo.text = highestCombo.ToString();
        NearMiss.text = highestNearMiss.ToString();
        

	}
}
