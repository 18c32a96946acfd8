using UnityEngine;
using System.Collections;

/// <summary>
/// Draws a twin stick's line from its touch area (position 0) to its button (position 1) in c1,
/// fading c1 in to shownColor when the line is shown. JoyStickControllerMove's resetPositionM/F
/// fade c1 out and clear corStarted.
/// </summary>
public class lineRenderer : MonoBehaviour {

	public Color c1;
	public bool corStarted;
	public GameObject touchArea;
	public GameObject touchButton;

	/// <summary>
	/// The colour faded in to. Kept apart from c1 because the reset fades c1 towards clear black,
	/// even while this object is inactive.
	/// </summary>
	public Color shownColor = Color.white;
	public float fadeTime = 0.5f;

	private LineRenderer line;

	void Start () {
		line = GetComponent<LineRenderer>();
	}

	void OnEnable () {
		if (!corStarted) {
			StartCoroutine(FadeIn());
		}
	}

	// Update is called once per frame
	void Update () {
		line.SetPosition(0, touchArea.transform.position);
		line.SetPosition(1, touchButton.transform.position);
		line.SetColors(c1, c1);
	}

	IEnumerator FadeIn () {
		corStarted = true;
		// Only the alpha fades: the colour is shownColor's from the first frame.
		Color from = new Color(shownColor.r, shownColor.g, shownColor.b, c1.a);
		float t = 0;
		while (t < 1) {
			t += Time.deltaTime / fadeTime;
			c1 = Color.Lerp(from, shownColor, t);
			yield return null;
		}
	}
}
