using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded ads (bridgeunityAds calls ShowAd) and pays reward coins for an ad watched to
/// the end.
/// </summary>
public class unityAdsController : MonoBehaviour {

	public int reward = 500;

	public void ShowAd (string zone) {
		if (Advertisement.IsReady(zone)) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(zone, options);
		}
	}

	/// <summary>
	/// Skipped or failed ads pay nothing.
	/// </summary>
	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			MoneyManager.IncreaseCoins(reward);
		}
	}
}
