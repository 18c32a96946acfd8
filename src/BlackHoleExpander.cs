using UnityEngine;

public class BlackHoleExpander : MonoBehaviour {
	
	public float speed;					// spin speed
	public float Radiusx;					// radius of spin
	public float Radiusy;					// radius of spin
	Vector3 pos;
	
	void Update () 
	{

		pos =  transform.position;
		// Only x and y are overwritten, tracing an ellipse around the world origin while z stays
		// put.
		pos.x = Mathf.Cos(Time.time * speed) * Radiusx;
		pos.y = Mathf.Sin(Time.time * speed) * Radiusy;
		
		// Apply Position to Transform of GameObject
		transform.position = pos;
	}
}
