/*
 * Each frame, moves a comet toward the object named Earth960Tris along a jittering path, at a
 * speed scaled by the meteor spawner's modifier, which is read once in Start.
 */
using UnityEngine;

public class BabyCometController : MonoBehaviour {
    Rigidbody rb;
    public GameObject target;
    public Vector3 direction;

    public float Force = 10;
    public float tumble = 1;
    public float maxSize = 1;
    public float minSize = 1;
    Vector3 targetPos;
    Transform myTransform;
    float size;

    private float cometSpeedModifier;

    // Use this for initialization
    void Start()
    {
        cometSpeedModifier = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().cometSpeedModifier;

    }

    // Update is called once per frame
    void Update () {
        target = GameObject.Find("Earth960Tris");
        targetPos = target.transform.position;


        direction = targetPos - transform.position;

        Vector3 newDir1 = Quaternion.AngleAxis(-70, Vector3.forward) * direction;
        Vector3 newDir2 = Quaternion.AngleAxis(70, Vector3.forward) * direction;



        // A coin flip each frame picks one of two headings 70 degrees either side of the target;
        // the sideways parts cancel over time, leaving a net drift toward the target of about cos
        // 70° ≈ 0.34 of each step.
        if (Random.value < 0.5) {
            transform.Translate(newDir1.normalized * Time.deltaTime * Force * cometSpeedModifier, Space.World);
        }
        else {
            transform.Translate(newDir2.normalized * Time.deltaTime * Force * cometSpeedModifier, Space.World);
        }

    }
}
