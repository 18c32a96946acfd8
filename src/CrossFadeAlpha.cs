using UnityEngine;

public class CrossFadeAlpha : MonoBehaviour
{
	public SpriteRenderer aSprite;
	public float duration = 5.0f;
	public Color color;
	public float maxOpacity = 0.5f;
	
	// Use this for initialization
	void Start ()
	{
		aSprite = GetComponent<SpriteRenderer>();
		color = aSprite.color;
	}	
	
	// Update is called once per frame
	void Update ()
	{
		// Eases toward the starting color at maxOpacity alpha; a larger duration gets there
		// faster.
		aSprite.color = Color.Lerp(aSprite.color, new Color(color.r, color.g, color.b, maxOpacity), Time.deltaTime*duration);
	}

	/// <summary>
	/// Restores the original color so the fade starts over when re-enabled.
	/// </summary>
	void OnDisable(){
		aSprite.color = color;
	}
}
