/*
 * Controls pause, the end-of-run overlay, the run timer, the HUD opacity and going back to the
 * main menu. Pause state and end state are shared through the static isPaused and go flags, so
 * other scripts can read or set them. Each frame Update applies the pause or running UI, starts
 * the GameOver coroutine when go is set, toggles pause on Escape and advances the timer.
 * GameOverScriptController reads timer and timerDisp from here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStateController : MonoBehaviour {

	public static bool isPaused = false;
	public static bool go;

    //Resume and options UI

    public Text pausedtxt;

    public Button resume;
    public Button mainmenu;
    public Button settings;

    public GameObject backgroundPaused;

    public GameObject hudPanel;

    public Text waveCounter;
    public Text waveCaution;

    public GameObject gameOverBlackOut;

    //Timer

    public float minutes;
    public string s_minutes;
    public float seconds;
    public string s_seconds;
    public float timer;
    public string timerDisp;

    public Camera myCamera;

    public Slider loadProgress;
    public Text loadProgressText;

    public Slider HUDvisibiliy;
    float HUDalpha;

    bool goStarted;

	// Use this for initialization
	void Start () {
		
		// The time scale stays the same across scene loads, so it is set back to 1 here in case
		// the scene was left while paused.
		Time.timeScale = 1;
		isPaused = false;
		go = false;
        HUDalpha = PlayerPrefs.GetFloat("HUDalpha", 1);
        HUDvisibiliy.value = HUDalpha;
        hudPanel.GetComponent<CanvasGroup>().alpha = HUDalpha;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches are applied again every frame; once go is true neither runs, and the UI
		// stays as it was at that moment.
		if(GameStateController.isPaused && !go){
			Time.timeScale = 0;
			pausedtxt.enabled = true;
            waveCounter.enabled = false;
            waveCaution.enabled = false;
            resume.gameObject.SetActive(true);
            mainmenu.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            myCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
            GameObject.Find("player").GetComponent<Gravity>().shooting = false;
		}
		if(!GameStateController.isPaused && !go){
			Time.timeScale = 1;
			pausedtxt.enabled = false;
            waveCounter.enabled = true;
            waveCaution.enabled = true;
            resume.gameObject.SetActive(false);
            mainmenu.gameObject.SetActive(false);
            settings.gameObject.SetActive(false);
            myCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
		}
		
        // GameOver sets goStarted, so the coroutine starts only once.
        if (go && !goStarted)
        {
            StartCoroutine(GameOver());
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
			PauseToggle ();
		}
        
        // Time.deltaTime is scaled, so the timer stops while paused; it is formatted the same way
        // as the report's "m:ss" time.
        timer += Time.deltaTime;
        
        minutes = Mathf.Floor(timer / 60);
        seconds = Mathf.Floor(timer % 60);
        s_minutes = minutes.ToString();
        if (seconds < 10)
        {
            s_seconds = "0" + Mathf.RoundToInt(seconds).ToString();
        }
        else
        {
            s_seconds = Mathf.RoundToInt(seconds).ToString();
        }

        timerDisp = s_minutes + ":" + s_seconds;
    }

	public void PauseToggle()
	{
		isPaused = !isPaused;
	}

    public IEnumerator GameOver()
    {
        if (GameStateController.go)
        {
            goStarted = true;
            gameOverBlackOut.gameObject.SetActive(true);
            // ignoreTimeScale is true, so the fade plays even when the time scale is 0.
            gameOverBlackOut.GetComponent<Image>().CrossFadeAlpha(200, 1, true);
            pausedtxt.enabled = false;
            yield return null;
        }
    }

    public void MainMenu(){
        AsyncOperation async = Application.LoadLevelAsync(0);
        StartCoroutine(loadLevelAsync(async));
    }
    IEnumerator loadLevelAsync(AsyncOperation async)
    {
        while (!async.isDone) {
            loadProgress.gameObject.SetActive(true);
            float progressVal = async.progress;
            // Ten is added to the load progress, so a progress of 0.5 is shown as "60%".
            loadProgressText.text = ((progressVal * 100) + 10).ToString("0") + "%";
            loadProgress.value = (progressVal * 100) + 10;
            yield return null;
        }

        if (async.isDone)
        {
            loadProgress.gameObject.SetActive(false);
        }
    }

    public void OnApplicationFocus(bool focusStatus)
	{
		// Losing focus pauses the game on every platform except the Windows editor.
		if (!focusStatus && Application.platform != RuntimePlatform.WindowsEditor) {
			isPaused = true;
		}
	}

    public void ChangeAlphaSlider(){
        // The maximum is forced to 1 so the value fits the CanvasGroup alpha range of 0 to 1; the
        // value is then saved and applied at once.
        HUDvisibiliy.maxValue = 1;
        HUDalpha = HUDvisibiliy.value;
        PlayerPrefs.SetFloat("HUDalpha", HUDalpha);
        hudPanel.GetComponent<CanvasGroup>().alpha = HUDalpha;
        PlayerPrefs.Save();
    }
}
