using UnityEngine;

/// <summary>
/// Moves the bullets "Lazer", "Lazer2" and "DoubleLazer" along their local -y (toward the touch)
/// and ends them after a short flight, as HyperBeam does for "HyperBeamEmpty".
/// </summary>
public class LazerMover : MonoBehaviour {

	public float speed = 25f;
	public float lifeTime = 0.8f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject, lifeTime);
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0, -1, 0) * speed * Time.deltaTime);
	}
}
