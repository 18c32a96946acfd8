/*
 * Moves the comet at a steady speed toward the object named Earth960Tris, which is looked up again
 * every frame so the comet follows it, scaled by the spawner's speed modifier read once in Start.
 */
using UnityEngine;
public class FiringCometController : MonoBehaviour {
    private Rigidbody rb;

    public GameObject target;					//planet object
	public float Force = 10.0f;
	public float tumble = 1.0f;
    public float maxSize = 1.0f;
    public float minSize = 1.0f;
    public Vector3 direction;

    private Vector3 targetPos;
    private Transform myTransform;
    private float size;

    private float cometSpeedModifier;

    // Use this for initialization
    void Start () {
        cometSpeedModifier = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().cometSpeedModifier;
	}
	
	// Update is called once per frame
	void Update ()
    {
        target = GameObject.Find("Earth960Tris");
        targetPos = target.transform.position;

        direction = targetPos - transform.position;

		// Normalizing removes distance from the speed: with Force 10 and a modifier of 1.5 the
		// comet moves 15 units per second.
		transform.Translate(direction.normalized * Time.deltaTime * Force * cometSpeedModifier); //move object
    
	}
}
