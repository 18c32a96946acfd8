/*
 * Flies an object straight at the object named Earth960Tris, re-aimed every frame. Speed is random
 * between minForce and maxForce, times a modifier read once from the meteor spawner. It spins
 * about Z at 75 to 150 degrees per second.
 */
using UnityEngine;

public class TwinController : MonoBehaviour {
	
	
	Rigidbody rb;
	
	public GameObject target;

	Vector3 direction;
	Vector3 targetPos;
	Transform myTransform;
	
	float force;
	float cometSpeedModifier;
	
	public float minForce = 1f;
	public float maxForce = 2f;
	public float tumble = 1f;




	void Start () {
		 target = GameObject.Find("Earth960Tris");

		
		
		targetPos = target.transform.position;

		direction = targetPos - transform.position;


		cometSpeedModifier = GameObject.Find ("meteor spawner").GetComponent<meteorSpawner>().cometSpeedModifier;


		
		tumble = Random.Range(0.5f, 1f);


		
		force = Random.Range(minForce,maxForce);

	}

	// Update is called once per frame
	void Update () {
		targetPos = target.transform.position;

		direction = targetPos - transform.position;

		// Normalizing the direction keeps the speed independent of distance to the target.
		transform.Translate(direction.normalized * force * Time.deltaTime*cometSpeedModifier, Space.World);
		transform.Rotate(new Vector3(0f, 0f, tumble*150f )* Time.deltaTime, Space.Self);
	}


	
}
