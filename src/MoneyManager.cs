using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coins, kept in the int key "Coins" across games and scenes. The static methods change the
/// balance and store it at once.
/// </summary>
public class MoneyManager : MonoBehaviour {

	public static int coinNow;
	public int CoinCurrent;
	public int coinAtStart;
	public Text coinText;

	// Use this for initialization
	void Start () {
		coinNow = PlayerPrefs.GetInt("Coins");
		coinAtStart = coinNow;
		CoinCurrent = coinNow;
	}

	// Update is called once per frame
	void Update () {
		CoinCurrent = coinNow;
		coinText.text = coinNow.ToString();
	}

	public static void IncreaseCoins (int amount) {
		coinNow += amount;
		PlayerPrefs.SetInt("Coins", coinNow);
	}

	public static void DecreaseCoins (int amount) {
		coinNow -= amount;
		PlayerPrefs.SetInt("Coins", coinNow);
	}
}
