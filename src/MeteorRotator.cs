using System;
using UnityEngine;

public class MeteorRotator : MonoBehaviour {
	private float tumble;
	
	// Use this for initialization
	void Start () {
		// Random.value lies in [0, 1], so the spin is between 0 and 1000 degrees per second. For
		// example, 0.25 spins at 250°/s about the local x axis.
		tumble = UnityEngine.Random.value; // min 0.0 max 1.0
	}

	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3(tumble * 1000 * Time.deltaTime, 0, 0), Space.Self);
	}
	
}
