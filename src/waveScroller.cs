/*
 * Builds a scrollable list of wave buttons, one for each wave from 1 up to the highest wave saved
 * in PlayerPrefs, each tinted by its range. Clicking a button saves that wave under
 * "WaveNumberLoaded" and starts loading scene index 1 in the background. A coroutine then shows
 * the load progress in the slider and text until loading completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class waveScroller : MonoBehaviour
{

    public GameObject waveButton;

    public GameObject scrollList;
    public Slider loadProgress;
    public Text loadProgressText;

    public Color red;
    public Color blue;
    public Color green;
    public Color yellow;

    int[] waves;
    float highestwave;
    float waveNumber;

    float buttonHeight;
    float buttonWidth;

    public int rows;
    public int columns = 100;
    // Use this for initialization
    void Start()
    {
        highestwave = PlayerPrefs.GetFloat("WaveNumber");
        // A missing key reads as 0, so raising it to 1 guarantees that at least the wave 1 button
        // is created.
        if (highestwave == 0)
        {
            highestwave = 1;
        }

        for (int i = 1; i <= highestwave; i++)
        {
            GameObject newButton = Instantiate(waveButton) as GameObject;
            Text newText = newButton.GetComponentInChildren<Text>();
            newText.text = i.ToString();
            newButton.transform.SetParent(scrollList.transform, false);
            // The for-loop variable is shared across iterations, so this copy gives each listener
            // its own wave number.
            int tempInt = i;
            newButton.GetComponent<Button>().onClick.AddListener(() => populate(tempInt));
            Image tempImage = newButton.GetComponent<Image>();

            // Colour bands: 1–25 blue, 26–50 green, 51–75 yellow, above 75 red; for example, wave
            // 60 is yellow.
            if (i <= 25)
            {
                tempImage.color = blue;
            }
            else if (i > 25 && i <= 50)
            {
                tempImage.color = green;
            }
            else if (i > 50 && i <= 75)
            {
                tempImage.color = yellow;
            }
            else if (i > 75)
            {
                tempImage.color = red;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void populate(int i)
    {
        PlayerPrefs.SetInt("WaveNumberLoaded", i);
        AsyncOperation async = Application.LoadLevelAsync(1);

        StartCoroutine(loadLevelAsync(async));

    }

    IEnumerator loadLevelAsync(AsyncOperation async)
    {
        while (!async.isDone)
        {
            loadProgress.gameObject.SetActive(true);
            float progress = async.progress;
            // The shown percent is progress times 100 plus 10, so a progress of 0.5 displays
            // "60%".
            loadProgressText.text = (progress * 100f + 10).ToString("0") + "%";
            loadProgress.value = (progress * 100) + 10;
            yield return null;
        }
        if (async.isDone)
        {
            loadProgress.gameObject.SetActive(false);
        }
    }
}
