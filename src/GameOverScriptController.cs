/*
 * Builds the end-of-run report and keeps lifetime records in PlayerPrefs. Start loads the shake
 * setting, the equipped ship's running enemy total, the total time played and every stored best.
 * OnEnable fills the texts at once from the score, laser, spawner, money and combo components, and
 * Update then refreshes them every frame, derives accuracy and cumulative time, and shows a marker
 * for each stat that beats its stored best. Comets call increaseEnemiesDestroyed, which also
 * shakes the camera. OnDisable writes totals and any new bests, then saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverScriptController : MonoBehaviour {

    private float initialTime;
    private float initialEnemies;

    //Gameobjects
    public GameObject scoreManager;
    public GameObject moneyManager;
    public GameObject meteorSpawner;
    public GameObject instantiateLaser;
    public GameObject mainCamera;
    public GameObject comboController;
    public GameObject scoreBest;
    public GameObject timeBest;
    public GameObject enemiesBest;
    public GameObject accuracyBest;
    public GameObject WaveStreakBest;
    public GameObject coinscollectedBest;
    public GameObject comboStrakBest;
    public GameObject nearMissBest;

    public Slider cameraShake;
    public float duration = 0.2f;
    public float magnitude = 1f;
    public float damper = 1f;

    //Texts
    public Text score;
    public Text timePlayed;
    public Text shotsFired;
    public Text enemiesDestroyed;
    public Text accuracy;
    public Text waveStreak;
    public Text coinsCollected;
    public Text comboStreak;
    public Text nearMiss;

    private float _score;
    private float _timePlayed;
    private float _shotsFired;
    public float _enemiesDestroyed;
    private float _accuracy;
    public float _waveStreak;
    private float _coinsCollected;
    public float _comboStreak;
    public float _nearMiss;
    private float highestScore;
    private float highestTime;
    private float HighestEnemies;
    private float highestAccuracy;
    private float highestWaveStreak;
    private float highestCoinsCollect;
    private float highestComboStreak;
    private float highestNearMiss;

    public string s_minutes;
    public string s_seconds;
    public float a_minutes;
    public float a_seconds;
    public string timerDisp;
    private float timer;
    public float totalTime;
    public float totalEnemies;
    public int equippedShip;

    void Start(){
        // The stored shake strength defaults to 0.08, and the slider is set to match so that
        // changeCameraShake starts from the same value.
        magnitude = PlayerPrefs.GetFloat("CameraShake", 0.08f);
        cameraShake.value = magnitude;

        equippedShip = PlayerPrefs.GetInt("EquippedShip");

        // Each ship index from 0 to 3 keeps its own enemy total; any other index leaves
        // initialEnemies at 0, and OnDisable then stores no total.
        if (equippedShip == 0)
        {
            initialEnemies = PlayerPrefs.GetFloat("TotalEnemies0", 0f);
        }
        else if (equippedShip == 1)
        {
            initialEnemies = PlayerPrefs.GetFloat("TotalEnemies1", 0f);
        }
        else if (equippedShip == 2)
        {
            initialEnemies = PlayerPrefs.GetFloat("TotalEnemies2", 0f);
        }
        else if (equippedShip == 3)
        {
            initialEnemies = PlayerPrefs.GetFloat("TotalEnemies3", 0f);
        }
        // previousTime is the playing time summed over earlier runs; OnDisable writes it back with
        // this run added.
        initialTime = PlayerPrefs.GetFloat("previousTime", 0f);

        // These bests are read once only, so during this screen every comparison is made against
        // the values from before the run.
        highestScore = PlayerPrefs.GetFloat("HighestScore", 0f);
        highestTime  = PlayerPrefs.GetFloat("HighestTime", 0f);
        
        highestAccuracy         = PlayerPrefs.GetFloat("HighestAccuracy", 0f);
        highestWaveStreak       = PlayerPrefs.GetFloat("HighestWaveStreak", 0f);
        highestCoinsCollect     = PlayerPrefs.GetFloat("HighestCoinsCollected", 0f);
        HighestEnemies          = PlayerPrefs.GetFloat("HighestEnemies", 0f);
        highestComboStreak      = PlayerPrefs.GetFloat("HighestCombo", 0f);
        highestNearMiss         = PlayerPrefs.GetFloat("HighestNearMiss", 0f);
    }

    void OnEnable() {

		// Filling the texts here means they show correct values as soon as the panel is enabled,
		// before its first Update.
		_score      = scoreManager.GetComponent<ScoreManager>().scoreCurrent;
        _shotsFired = instantiateLaser.GetComponent<instantiateLazer>().shotsFired;
        // The streak counts waves since this run began: wave 7 reached from a start at wave 4
        // gives 3.
        _waveStreak = meteorSpawner.GetComponent<meteorSpawner>().waveNumber - meteorSpawner.GetComponent<meteorSpawner>().waveNumberAtStart;
        _coinsCollected = moneyManager.GetComponent<MoneyManager>().CoinCurrent - moneyManager.GetComponent<MoneyManager>().coinAtStart;
        _comboStreak = comboController.GetComponent<ComboListener>().highestCombo;

        score.text			    = _score.ToString();
        timePlayed.text			= mainCamera.GetComponent<GameStateController>().timerDisp;
        shotsFired.text			= _shotsFired.ToString();
        enemiesDestroyed.text   = _enemiesDestroyed.ToString();
        waveStreak.text         = _waveStreak.ToString();
        coinsCollected.text     = _coinsCollected.ToString();
        comboStreak.text        = _comboStreak.ToString();
        nearMiss.text           = _nearMiss.ToString();
        


    }
	
	// Update is called once per frame
	void Update () {

        timer = mainCamera.GetComponent<GameStateController>().timer;
        totalTime = initialTime + timer;
        totalEnemies = initialEnemies + _enemiesDestroyed;

        // A total of 125.7 seconds gives 2 minutes and floor(5.7) = 5 seconds, shown as "2:05";
        // the zero padding keeps seconds at two digits.
        a_minutes = Mathf.Floor(totalTime / 60);
		a_seconds = Mathf.Floor(totalTime % 60);
        
        s_minutes = a_minutes.ToString();
        if (a_seconds < 10)
        {
            s_seconds = "0" + Mathf.RoundToInt(a_seconds).ToString();
        }
        else
        {
            s_seconds = Mathf.RoundToInt(a_seconds).ToString();
        }
        timerDisp = s_minutes + ":" + s_seconds;


        // Only the wave streak is refreshed before the record checks; the score, coins and combo
        // are compared with the values read in the previous frame or in OnEnable.
        _waveStreak = meteorSpawner.GetComponent<meteorSpawner>().waveNumber - meteorSpawner.GetComponent<meteorSpawner>().waveNumberAtStart;
        //Check if new High
        if (_score > highestScore){
            scoreBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestScore", _score);
        }
        else{
            scoreBest.gameObject.SetActive(false);
        }
        // The time record compares this run's timer alone, not the cumulative total.
        if (timer > highestTime){
            timeBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestTime", mainCamera.GetComponent<GameStateController>().timer);
            PlayerPrefs.SetString("HighestTimeDisplay", mainCamera.GetComponent<GameStateController>().timerDisp);
        }
        else{
            timeBest.gameObject.SetActive(false);
        }
        if (_waveStreak > highestWaveStreak)
        {
            WaveStreakBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestWaveStreak", _waveStreak);
        }
        else
        {
            WaveStreakBest.gameObject.SetActive(false);
        }
        if (_coinsCollected > highestCoinsCollect)
        {
            coinscollectedBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestCoinsCollected", _coinsCollected);
        }
        else
        {
            coinscollectedBest.gameObject.SetActive(false);
        }
        // The -101 placeholder can never pass, and values of 100 or more are never stored as a
        // best.
        if (_accuracy > highestAccuracy && _accuracy < 100 && _accuracy != Mathf.Infinity)
        {
            accuracyBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestAccuracy", _accuracy);
        }
        else
        {
            accuracyBest.gameObject.SetActive(false);
        }
        if (_enemiesDestroyed > HighestEnemies)
        {
            enemiesBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestEnemies", _enemiesDestroyed);
        }
        else
        {
            enemiesBest.gameObject.SetActive(false);
        }
        if (_comboStreak > highestComboStreak)
        {
            comboStrakBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestCombo", _comboStreak);
        }
        else
        {
            comboStrakBest.gameObject.SetActive(false);
        }
        if (_nearMiss > highestNearMiss)
        {
            nearMissBest.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("HighestNearMiss", _nearMiss);
        }
        else
        {
            nearMissBest.gameObject.SetActive(false);
        }

		_score = scoreManager.GetComponent<ScoreManager>().scoreCurrent;
        _shotsFired = instantiateLaser.GetComponent<instantiateLazer>().shotsFired;

        // With 15 enemies and 20 shots this gives 75; with 10 enemies or fewer, or no shots,
        // accuracy is set to -101 and shown as "-".
        if (_enemiesDestroyed > 10 && _shotsFired != 0){
            _accuracy = (_enemiesDestroyed / _shotsFired) * 100;
        }
        else{
            _accuracy = -101;
        }
        _coinsCollected = moneyManager.GetComponent<MoneyManager>().CoinCurrent - moneyManager.GetComponent<MoneyManager>().coinAtStart;
        _comboStreak = comboController.GetComponent<ComboListener>().highestCombo;

        score.text			    = _score.ToString();
        timePlayed.text			= mainCamera.GetComponent<GameStateController>().timerDisp;
        shotsFired.text			= _shotsFired.ToString();
        enemiesDestroyed.text   = _enemiesDestroyed.ToString();
        if (_accuracy != -101){
            // The "0" format rounds to a whole number, so 74.6 is shown as "75%".
            accuracy.text       = _accuracy.ToString("0") + "%";
        }
        else{
            accuracy.text       = "-";
        }
        waveStreak.text         = _waveStreak.ToString();
        coinsCollected.text     = _coinsCollected.ToString();
        comboStreak.text        = _comboStreak.ToString();
        nearMiss.text           = _nearMiss.ToString();
	}

	/// <summary>
	/// Each destroyed comet starts its own shake, so shakes that run at the same time all move the
	/// camera.
	/// </summary>
	public void increaseEnemiesDestroyed(){
        _enemiesDestroyed = _enemiesDestroyed + 1;
        StartCoroutine(Shake());
	}
    
    /// <summary>
    /// The count only rises and is compared with the stored best in Update and in OnDisable.
    /// </summary>
    public void increaseNearMiss()
    {
        _nearMiss = _nearMiss + 1;
	}

    /// <summary>
    /// Moves the main camera to random offsets for duration seconds and then puts it back at the
    /// origin. elapsed grows by the scaled frame time, so a shake does not advance while the time
    /// scale is 0.
    /// </summary>
    IEnumerator Shake()
    {
        float elapsed = 0.0f;
        // The rest position is the origin the shake centres on, not wherever another running shake
        // has left the camera.
        Vector3 originalCamPos = new Vector3(0, 0, Camera.main.transform.position.z);

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            // This local damper hides the public field. It stays 1 up to 75% of the shake, then
            // falls to 0: at 87.5% it is 4 × 0.875 − 3 = 0.5, so damper is 0.5.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 3.0f);

            // map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            x *= magnitude * damper;
            y *= magnitude * damper;

            // The offsets are set absolutely around x = y = 0 rather than added to the camera's
            // position, and z is kept.
            Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);
            yield return null;
        }

        Camera.main.transform.position = originalCamPos;
    }


    /// <summary>
    /// Slider callback: the new strength is used by the next shake and written to PlayerPrefs,
    /// which OnDisable saves.
    /// </summary>
    public void changeCameraShake(){
        magnitude = cameraShake.value;
        PlayerPrefs.SetFloat("CameraShake", magnitude);
    }
    
    

    /// <summary>
    /// Runs whenever the report is disabled or destroyed and turns this run's numbers into lifetime
    /// totals and records.
    /// </summary>
    void OnDisable(){
        PlayerPrefs.SetFloat("TotalTime", totalTime);
        // This matches totalTime, so the next run's initialTime carries on from where this run
        // ended.
        PlayerPrefs.SetFloat("previousTime", timer + initialTime);
        PlayerPrefs.SetString("TotalTimeDisplay", timerDisp);

        if (equippedShip == 0)
        {
            PlayerPrefs.SetFloat("TotalEnemies0", totalEnemies);
        }
        else if (equippedShip == 1)
        {
            PlayerPrefs.SetFloat("TotalEnemies1", totalEnemies);
        }
        else if (equippedShip == 2)
        {
            PlayerPrefs.SetFloat("TotalEnemies2", totalEnemies);
        }
        else if (equippedShip == 3)
        {
            PlayerPrefs.SetFloat("TotalEnemies3", totalEnemies);
        }

        // These checks repeat the ones in Update so that a record is also kept if it is reached in
        // the last frames before disabling.
        if (_score > highestScore){
            PlayerPrefs.SetFloat("HighestScore", _score);  
        }
        if (timer > highestTime){
            PlayerPrefs.SetFloat("HighestTime", mainCamera.GetComponent<GameStateController>().timer);
            PlayerPrefs.SetString("HighestTimeDisplay", mainCamera.GetComponent<GameStateController>().timerDisp);
        }
        // The same filter as in Update: values of 100 or more and infinity are not stored.
        if (_accuracy > highestAccuracy && _accuracy < 100 && _accuracy != Mathf.Infinity){
            PlayerPrefs.SetFloat("HighestAccuracy", _accuracy);
        }
        if (_waveStreak > highestWaveStreak){
            PlayerPrefs.SetFloat("HighestWaveStreak", _waveStreak);
        }
        if (_coinsCollected > highestCoinsCollect){
            PlayerPrefs.SetFloat("HighestCoinsCollected", _coinsCollected);
        }
        if (_enemiesDestroyed > HighestEnemies){
            PlayerPrefs.SetFloat("HighestEnemies", _enemiesDestroyed);
        }
        if (_comboStreak > highestComboStreak){
            PlayerPrefs.SetFloat("HighestCombo", _comboStreak);
        }
        if (_nearMiss > highestNearMiss){
            PlayerPrefs.SetFloat("HighestNearMiss", _nearMiss);
        }
        // Writes every key set in this class, including those set in Update and changeCameraShake.
        PlayerPrefs.Save();
    }
}
