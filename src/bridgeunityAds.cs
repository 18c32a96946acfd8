/*
 * Finds the ad controller object by name at start, then forwards showAd calls to it and shows a
 * thank-you panel when asked.
 */
using UnityEngine;

public class bridgeunityAds : MonoBehaviour {

	public GameObject unityAdsManager;
	public GameObject thanksForWatching;

	private void Start () {
		unityAdsManager = GameObject.Find("UnityAdsController");
	}

	public void showAd () {
		unityAdsManager.GetComponent<unityAdsController>().ShowAd("rewardedVideoZone");
	}

	public void showPrompt () {
		thanksForWatching.SetActive(true);
	}

}
