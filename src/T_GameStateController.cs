using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class T_GameStateController : MonoBehaviour {
    //associated buttons with the pause feature
    public static bool go;
    public Text pausedtxt;
    public UnityEngine.UI.Button resume;
    public UnityEngine.UI.Button mainmenu;
    public UnityEngine.UI.Button settings;
    //backround of text and buttons for readability
    public GameObject backgroundPaused;
    //texts in the middle of the screen
    public Text waveCounter;
    public Text waveCaution;
    public GameObject gameOverBlackOut;


    //the timer and its variables
    public float minutes;
    public string s_minutes;
    public float seconds;
    public string s_seconds;
    public float timer;
    public string timerDisp;
    //blurring the background 
    public Camera myCamera;
    //bool for calling the pause  menu.
    public static bool isPaused = false;
    //loading the following levels
    public Slider loadProgress;
    public Text loadProgressText;
    //begin game over sequence
    private bool goStarted;


    // Use this for initialization
    void Start ()
    {
        // Time.timeScale is global and may still be 0 from a previous pause or game over, so it is
        // restored on scene start.
        Time.timeScale = 1f;
        isPaused = false;
        go = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        //when the game is paused
        if (isPaused == true && go == false)
        {
            //pause it
            Time.timeScale = 0;
            //show the texts and the buttons
            pausedtxt.enabled = true;
            waveCounter.enabled = false;
            waveCaution.enabled = false;
            resume.gameObject.SetActive(true);
            mainmenu.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            //blur the following gameObject aka the background main camera
            myCamera.GetComponent<BlurOptimized>().enabled = true;

        }

        //otherwise
        //do not pause
        if (isPaused == false && go == false)
        {
            Time.timeScale = 1f;
            //shut off the texts and the buttons
            pausedtxt.enabled = false;
            waveCounter.enabled = true;
            waveCaution.enabled = true;
            resume.gameObject.SetActive(false);
            mainmenu.gameObject.SetActive(false);
            settings.gameObject.SetActive(false);
            //turn off the blur
            myCamera.GetComponent<BlurOptimized>().enabled = false;
        }

        //when the lcocal boolean becomes true
        //start this coroutine
        if (go == true && goStarted == false)
        {
            StartCoroutine(GameOver());
        }

        //this is the pause input
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseToggle();
        }

        //begin the timer, setting the time elapsed to the variable
        //calculate the minutes
        timer += Time.deltaTime;
        // Example: timer 125.4 gives minutes 2 and seconds 5, displayed as "2:05".
        minutes = Mathf.Floor(timer/60f);
        //calculate the seconds minus the minutes count as a whole number
        seconds = Mathf.Floor(timer % 60f);

        //convert the numerical values to strings as they are whole integers
        s_minutes = minutes.ToString();
        //this is the try at trying to get the seconds to align on the left column independently
        if (seconds < 10)
        {
            // Pads single digits with a leading zero so the seconds always take two characters.
            s_seconds = "0" + Mathf.RoundToInt(seconds);
        }
        //if above 10 then the seconds will JUST appear in its right column
        else
        {
            s_seconds = Mathf.RoundToInt(seconds).ToString();
        }
        //display these two readings in the time variable
        timerDisp = s_minutes + ":" + s_seconds;
    }  

    public void PauseToggle()
    {
        isPaused = !isPaused;
    }

    public IEnumerator GameOver()
    {
        if (go == true)
        {
            //make sure that the sequence only runs once
            goStarted = true;
            //display a transition black out screen
            gameOverBlackOut.gameObject.SetActive(true);
            //set the texts off
            //fade the colour of the black screen
            //wait until the colour is filled
            gameOverBlackOut.GetComponent<Image>().CrossFadeAlpha(200f, 1f , true);
            pausedtxt.enabled = false;
            // WaitForSeconds uses scaled time; the timeScale is still 1 here, so it resumes after
            // one second and then freezes time.
            yield return new WaitForSeconds(1f);
            //stop time
            Time.timeScale = 0;
        }
    }


    public void MainMenu()
    {
        //loads the level while setting it as the variable
        AsyncOperation async = Application.LoadLevelAsync(0);
        //start a coroutine to play the following script
        StartCoroutine(loadLevelAsync(async));
    }

    IEnumerator loadLevelAsync(AsyncOperation async)
    {
        while (!async.isDone)
        {
            //represent the progress on a slider and display it as text
            loadProgress.gameObject.SetActive(true);
            float progress = async.progress;
            // Progress 0..1 is shown as 10..110; for example progress 0.9 shows "100%".
            loadProgressText.text = ((progress * 100) + 10).ToString("0") + "%";
            loadProgress.value = (progress * 100) + 10;
            yield return null;
        }

        if (async.isDone)
        {
            loadProgress.gameObject.SetActive(false);
        }
    }
}
