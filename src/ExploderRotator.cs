using UnityEngine;

public class ExploderRotator : MonoBehaviour {

	public float tumble = 1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local x at tumble*600 degrees per second.
		this.transform.Rotate (new Vector3(tumble * 600 * Time.deltaTime,0,0), Space.Self);
	}
}
