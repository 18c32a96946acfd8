using UnityEngine;

public class GameMode : MonoBehaviour {

    public GameObject meteorSpawnerObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// The next scene reads GameMode from player prefs: 0 means new game, 1 means continue.
    /// </summary>
    public void NewGame()
    {
        PlayerPrefs.SetInt("GameMode", 0);
        Application.LoadLevel(2);
    }

    public void Continue()
    {
        PlayerPrefs.SetInt("GameMode", 1);
        Application.LoadLevel(2);
    }
}
