using UnityEngine;

public class CoinValuePopupMover : MonoBehaviour {

	public Transform coinTextPositionOnScreen;
	public float factor = 1f;
	public Camera myCamera;
	Vector3 myPosition;

	// Use this for initialization
	void Start () {
		myPosition = transform.position;
		coinTextPositionOnScreen = GameObject.Find("coinTextPositionOnScreen").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame covers Time.deltaTime*factor of the remaining gap, so it slows on approach; z
		// becomes 0.
		transform.position = Vector2.Lerp(transform.position, coinTextPositionOnScreen.position, Time.deltaTime * factor);
	}
}
