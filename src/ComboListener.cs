/*
 * Tracks kill combos from the destroyed-enemy total kept by the game-over controller. A countdown
 * of comboTimeLimit seconds runs every frame. Three or more kills since the countdown last reset
 * show a "Combo x" label, drive the slider and its fill colour, and add the combo count to the
 * score. When the countdown reaches zero, it and the starting total are both reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ComboListener : MonoBehaviour {

	public float comboTimeLimit = 10f;
	public GameObject gameOverScript;
	public float enemiesDestroyedTotal;
	public float enemiesDestroyednew;
	bool scoreIncreased;
	public float enemiesDestroyedAtStart;
	public float enemiesDestroyedTotal0;
	public Text comboCountDisplay;
	public Slider comboSlider;
	public GameObject comboSliderFill;


	public Color originalColor;

	public float highestCombo;
	public float comboCount;
	public float timerStart = 3f;

	// Use this for initialization
	void Start () {
		timerStart = comboTimeLimit;
		comboSlider.GetComponent<Slider>().maxValue = comboTimeLimit;
		originalColor = comboSliderFill.GetComponent<Image>().color;

	}
	
	// Update is called once per frame
	void Update () {


		if (comboCount > highestCombo){
			updateHighestCombo();
		}

		enemiesDestroyedTotal = gameOverScript.GetComponent<GameOverScriptController>()._enemiesDestroyed;
		StartCoroutine(delayedCompare());

		timerStart -= Time.deltaTime;
		// delayedCompare sets enemiesDestroyedTotal0 at the end of each frame, so this is true
		// only in a frame whose total changed. For example, with a limit of 10 and a timer of 4.5,
		// one kill gives about 5.5, capped at 10.
		if(enemiesDestroyedTotal != enemiesDestroyedTotal0){
			timerStart++;
			if (timerStart > comboTimeLimit){
				timerStart = comboTimeLimit;
			}
		}



		if(timerStart > 0f){
			enemiesDestroyednew = enemiesDestroyedTotal - enemiesDestroyedAtStart;
			if(enemiesDestroyednew >= 3){
				comboCount = enemiesDestroyednew;
				comboCountDisplay.text = "Combo x"+comboCount + " !";
				comboCountDisplay.gameObject.SetActive(true);

				//slider
				comboSlider.GetComponent<Slider>().value = timerStart;

				//change slider color
				Image comboSliderFillImage = comboSliderFill.GetComponent<Image>();
				var tempColor = comboSliderFillImage.color;
				// The colour follows the remaining time over three seconds: at 1.5 seconds, red,
				// green, blue and alpha are all 0.5.
				tempColor.r = 1f-(timerStart/3);
				tempColor.g = timerStart/3;
				tempColor.a = timerStart/3;
				tempColor.b = tempColor.g = timerStart/3;
				comboSliderFillImage.color = tempColor;

				// IncreaseScore keeps the flag set for three seconds, so while the combo lasts the
				// bonus repeats at most once every three seconds.
				if (!scoreIncreased){
					StartCoroutine(IncreaseScore());
				}
			}else{
				comboCountDisplay.gameObject.SetActive(false);
				comboCount = 0;

				Image comboSliderFillImage = comboSliderFill.GetComponent<Image>();
				comboSliderFillImage.color = originalColor;
			}
		}


		if(timerStart <= 0f){
			timerStart = comboTimeLimit;
			updateEnemiesAtStart();
		}
	}

	void updateEnemiesAtStart(){
		enemiesDestroyedAtStart = enemiesDestroyedTotal;
	}
	IEnumerator delayedCompare(){
		yield return new WaitForEndOfFrame();
		enemiesDestroyedTotal0 = enemiesDestroyedTotal;
	}

	IEnumerator IncreaseScore(){
		scoreIncreased = true;
		ScoreManager.score = ScoreManager.score + (int)comboCount;
		yield return new WaitForSeconds(3f);
		scoreIncreased = false;
	}

	void updateHighestCombo(){
		highestCombo = comboCount;
	}
}
