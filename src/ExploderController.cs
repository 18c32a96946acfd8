/*
 * Steers an object toward the planet object every frame. Start picks a random force between
 * minForce and maxForce and reads the spawner's speed modifier. Update then recomputes the
 * direction from the target's current position, moves in world space and turns to face the target.
 */
using UnityEngine;

public class ExploderController : MonoBehaviour {
	private Rigidbody rb;
	public GameObject target;
	private Vector3 direction;
	private Vector3 targetPos;
	Transform myTransform;

	private float force;
	private float cometSpeedModifier;

	public float minForce = 1f;
	public float maxForce= 2f;
	public float tumble = 1;

	// Use this for initialization
	void Start () {
		//set the target
		target = GameObject.Find ("Earth960Tris");
		targetPos = target.transform.position;
		
		//select direction
		direction = targetPos - transform.position;

		cometSpeedModifier = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().cometSpeedModifier;
		tumble = Random.Range(0.5f,1f);
		force = Random.Range (minForce, maxForce);
	}
	
	// Update is called once per frame
	void Update () {
		targetPos = target.transform.position;
		direction = targetPos - transform.position;
		transform.Translate(direction.normalized * force * Time.deltaTime * cometSpeedModifier, Space.World);
		transform.rotation = Quaternion.LookRotation(direction.normalized);
	}
}
