using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a twin-stick graphic back in when its touch lands: JoyStickControllerMove makes the
/// stick's sprites transparent at touch-down and starts IncreaseOpacityM or IncreaseOpacityF by
/// name. This is the reverse of its resetPositionM/F.
/// </summary>
public class TextCrossFadeAlpha : MonoBehaviour {

	public float fadeTime = 1f;

	private JoyStickControllerMove joy;
	private Color areaMColor, buttonMColor, mTextColor;
	private Color areaFColor, buttonFColor, fTextColor;

	// Use this for initialization
	void Start () {
		// The colours as set up in the scene are the ones faded back to.
		joy = GetComponent<JoyStickControllerMove>();
		areaMColor = joy.touchAreaM.GetComponent<SpriteRenderer>().color;
		buttonMColor = joy.touchButtonM.GetComponent<SpriteRenderer>().color;
		mTextColor = joy.mText.color;
		areaFColor = joy.touchAreaF.GetComponent<SpriteRenderer>().color;
		buttonFColor = joy.touchButtonF.GetComponent<SpriteRenderer>().color;
		fTextColor = joy.fText.color;
	}

	IEnumerator IncreaseOpacityM () {
		return Fade(true);
	}

	IEnumerator IncreaseOpacityF () {
		return Fade(false);
	}

	/// <summary>
	/// Lerps the move (or fire) stick's sprites and text from their colours at touch-down to their
	/// Start colours over fadeTime, stopping early once the stick's finger lifts (its ID back to
	/// 21).
	/// </summary>
	IEnumerator Fade (bool move) {
		SpriteRenderer area = (move ? joy.touchAreaM : joy.touchAreaF).GetComponent<SpriteRenderer>();
		SpriteRenderer button = (move ? joy.touchButtonM : joy.touchButtonF).GetComponent<SpriteRenderer>();
		TextMesh text = move ? joy.mText : joy.fText;
		Color areaFrom = area.color, buttonFrom = button.color, textFrom = text.color;
		Color areaTo = move ? areaMColor : areaFColor;
		Color buttonTo = move ? buttonMColor : buttonFColor;
		Color textTo = move ? mTextColor : fTextColor;

		float t = 0;
		while (t < 1 && (move ? joy.moveID : joy.fireID) != 21) {
			t += Time.deltaTime / fadeTime;
			area.color = Color.Lerp(areaFrom, areaTo, t);
			button.color = Color.Lerp(buttonFrom, buttonTo, t);
			text.color = Color.Lerp(textFrom, textTo, t);
			yield return null;
		}
	}
}
