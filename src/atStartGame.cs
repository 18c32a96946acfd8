/*
 * Sets Time.timeScale to 1 on start, shows the fade-in panel, and a coroutine hides it again after
 * half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class atStartGame : MonoBehaviour {

	public GameObject fadeinPanel;
	public Text waveToshow;
	// Use this for initialization
	public void Start () {
		Time.timeScale = 1;
		StartCoroutine (LoadLevel ());
		fadeinPanel.SetActive (true);
	}

	IEnumerator LoadLevel (){
		yield return new WaitForSeconds (0.5f);
		fadeinPanel.SetActive (false);
	}

}
