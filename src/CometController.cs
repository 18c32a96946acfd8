/*
 * Moves a comet in a straight line toward the planet object's position at the time of spawning.
 * Start picks a random uniform scale, reads the spawner's speed modifier and fixes the direction
 * once.
 */
using UnityEngine;

public class CometController : MonoBehaviour {
	Rigidbody rb;
	public GameObject target;
	
	public float minForce = 50f;
	public float maxForce= 40f;
	public float tumble = 1;
	public float maxSize = 1;
	public float minSize = 1;
	
	public Vector3 direction;
	Vector3 targetPos;
	Transform myTransform;
	
	public float force = 0.5f;
	
	float size;

	float cometSpeedModifier;

	// Use this for initialization
	void Start () {
		cometSpeedModifier = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().cometSpeedModifier;

		size = Random.Range(minSize, maxSize);
		myTransform = transform;
		myTransform.localScale = new Vector3(size, size, size);

		target = GameObject.Find ("Earth960Tris");
		targetPos = target.transform.position;

		//select direction
		direction = targetPos - transform.position;
		
		//get rigidbody
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		// Translate defaults to local space, so the world-space direction is applied along the
		// comet's own axes.
		transform.Translate(direction.normalized * force * Time.deltaTime * cometSpeedModifier);
	}
}
