using UnityEngine;

public class BgRotate : MonoBehaviour {

	public float x,y,z;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// x, y and z are degrees per second, so speed does not depend on frame rate.
		transform.Rotate (x*Time.deltaTime, y*Time.deltaTime, z*Time.deltaTime);	
	}
}
