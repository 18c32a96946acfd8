using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitialize : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The false argument turns off Unity Ads test mode; the game ID must be a real ID.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
