/*
 * Each frame, this turns the object about its line to the scene object named "Earth960Tris" and
 * moves it toward that object, at a speed picked once at start between minForce and maxForce.
 */
using UnityEngine;

public class TheRotationIlike : MonoBehaviour {
		Rigidbody rb;
		public GameObject target;
		float force;
		public float minForce = 1f;
		public float maxForce = 2f;
	
		private Vector3 direction;
		private Vector3 targetPos;
	
		Transform myTransform;
		public float tumble = 1.0f; //variable for control in inspector
		// Use this for initialization
		void Start () {
		target = GameObject.Find("Earth960Tris");
		targetPos = target.transform.position;
		direction = targetPos - transform.position;

		float angle = Vector3.Angle(transform.up, direction.normalized);
		// Vector3.Angle gives 0 to 180, so this gives -90 to 90, and the wrap below keeps it
		// positive; an angle of 30 gives -60, then 300.
		float correctAngle = angle - 90;
		if (correctAngle < 0)
		{
			correctAngle += 360;
		}
		Debug.Log("correctAnglePos is " + correctAngle);

		transform.rotation *= Quaternion.AngleAxis(correctAngle, direction);

		tumble = UnityEngine.Random.Range(0.5f, 1f);
		force = UnityEngine.Random.Range(minForce, maxForce);


		}

		void Update()
    {
		targetPos = target.transform.position;
		direction = targetPos - transform.position;

		float angle = Vector3.Angle(transform.up, direction.normalized);
		float correctAngle = angle - 90;
		if (correctAngle < 0)
		{
			correctAngle += 360;
		}
		Debug.Log("correctAnglePos is " + correctAngle);

		transform.rotation *= Quaternion.AngleAxis(correctAngle, direction);
		// The step is along the normalized direction in world space, so the speed is force units
		// per second whatever the distance.
		transform.Translate(direction.normalized * force * Time.deltaTime, Space.World);
		}
}
