using UnityEngine;

/// <summary>
/// Releases a shock wave around the ship once enough kills have built up. The kills needed
/// depend on the "ShockWaveLevel" upgrade: level 1 needs 30, level 2 needs 20, level 3 needs 10;
/// level 0 (not bought) never releases one.
/// </summary>
public class ShockWaveManager : MonoBehaviour {

	public float killCount;
	public GameObject achievementsManager;

	private float shockWaveLevel;
	private float killsNeeded;

	// Use this for initialization
	void Start () {
		shockWaveLevel = PlayerPrefs.GetFloat("ShockWaveLevel");
		if (shockWaveLevel == 1) {
			killsNeeded = 30;
		}
		else if (shockWaveLevel == 2) {
			killsNeeded = 20;
		}
		else if (shockWaveLevel >= 3) {
			killsNeeded = 10;
		}
	}

	// Update is called once per frame
	void Update () {
		if (killsNeeded > 0 && killCount >= killsNeeded) {
			killCount = 0;
			Instantiate(Resources.Load("ShockWaveWithCollider"), GameObject.Find("player").transform.position, Quaternion.identity);
			achievementsManager.GetComponent<AchievementsManager>().IncreaseRoundShockwaves();
		}
	}
}
