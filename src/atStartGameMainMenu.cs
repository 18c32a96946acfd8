/*
 * Shows a fade panel when the scene starts, then after one second hides it, plays the audio source
 * and enables the light object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class atStartGameMainMenu : MonoBehaviour {

	public GameObject fadeinPanel;
	public GameObject sptolight;
	public AudioSource soundManager;
	public Text waveToshow;
	// Use this for initialization
	void Start () {
		// Time scale carries over between scenes, and WaitForSeconds never completes while it is
		// zero.
		Time.timeScale=1;
		StartCoroutine(LoadLevel());
		fadeinPanel.SetActive(true);
	}

	IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds (1.0f);
		fadeinPanel.SetActive (false);
		soundManager.Play ();
		sptolight.SetActive (true);
	}

}
