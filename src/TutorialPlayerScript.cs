/*
 * Moves the tutorial ship from fields on a JoyStickControllerMove component instead of reading
 * touches itself. While any shooting flag is set, the ship turns toward the aim vector and
 * joystickThrust pushes it along that vector. While a move flag is set, it is pushed opposite the
 * move vector, scaled by drag. Position wraps at ±17 in x and ±9.5 in y, and speed is capped at
 * speedLimit.
 */
using UnityEngine;

public class TutorialPlayerScript : MonoBehaviour {

	private Transform myTransform;
	private Camera myCamera;
	private Rigidbody rb;

	public GameObject target;

	 private Transform targetPosition;
	

	public float forceValue;
	
	
	public float planetMass;
	public float sunMass;
	
	public float distance;
	
	public Vector3 direction;

	public float gravitationalConstant = 20f;
	public float thrust = 5f;
	public float forceLimit = 20f;
	public float speedOfBullet = 10f;
	public float fireRate = 0.5f;

	public float speedLimit = 10f;
	
	public Vector3 worldPos;
	public Vector3 inputPos;
	public Vector3 directionOfMouse;
	
	public GameObject projectile;
	public bool canShoot;
	float nextFire;
	
	public Quaternion newRotation;
	public Vector3 newPosition;

	Vector3 initialDirection;
	float initialDistance;

	public bool shooting;
	public float pushLimit = 10f;

	public GameObject JoystickControllerMove;
	
	public float joystickThrust = 100f;

	public float MagnitudeofPush;

	void Start()
	{


		myTransform = transform;
		myTransform.position = new Vector3(0, 0, 0);

		rb = GetComponent<Rigidbody>();

		// The ship's Rigidbody mass is copied into planetMass once, at start.
		planetMass = rb.mass;
		



		newRotation = Quaternion.Euler(0f,0f,(Mathf.Atan2(directionOfMouse.y, directionOfMouse.x) * Mathf.Rad2Deg)-90f);
		newPosition = transform.position;


	}

	void Update()
	{


		myTransform = transform;
		// Crossing an edge places the ship at the opposite edge: an x above 17 becomes -17.
		if (myTransform.position.x > 17)
		{
			myTransform.position = new Vector3(-17, myTransform.position.y, myTransform.position.z);
		}

		if (myTransform.position.x < -17)
		{
			myTransform.position = new Vector3(17, myTransform.position.y, myTransform.position.z);
		}

		if (myTransform.position.y > 9.5f)
		{
			myTransform.position = new Vector3(myTransform.position.x, -9.5f, myTransform.position.z);
		}

		if (myTransform.position.y < -9.5f)
		{
			myTransform.position = new Vector3(myTransform.position.x, 9.5f, myTransform.position.z);
		}



		if(JoystickControllerMove.GetComponent<JoyStickControllerMove>().shoot||JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting 
			||JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting2)
		{
			shooting = true;

			Vector3 directionOFaim = JoystickControllerMove.GetComponent<JoyStickControllerMove>().joyStickDirectionF;


			// Atan2 gives the aim's angle from +x, and subtracting 90 turns the ship's local up
			// toward it; an aim of (0,1) gives 90-90 = 0.
			newRotation = Quaternion.Euler(0f,0f,(Mathf.Atan2(directionOFaim.y, directionOFaim.x) * Mathf.Rad2Deg)-90f);

			if (directionOfMouse.magnitude > pushLimit)
			{
				directionOfMouse = directionOfMouse.normalized*pushLimit;
			}

			MagnitudeofPush = directionOfMouse.magnitude;
			if (rb.velocity.magnitude > speedLimit)
			{
				rb.velocity = rb.velocity.normalized * speedLimit;
			}

		 // Force is scaled by frame time so the push per second holds across frame rates; with
		 // joystickThrust at 0, firing gives no push.
		 rb.AddForce(directionOFaim.normalized * joystickThrust * Time.deltaTime);

			newPosition = transform.position;
			worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));


			// A Slerp factor of deltaTime*20 closes most of the turn within a few frames.
			transform.rotation = Quaternion.Slerp(transform.rotation,newRotation,Time.deltaTime*20f);
			Debug.Log("sway3");
			
		}
		else
		{
			shooting = false;
		}

		//MOVEMENT THROUGH TOUCH
		
		if (JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved || JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved2)
		{
			
			
			directionOfMouse = JoystickControllerMove.GetComponent<JoyStickControllerMove>().joyStickDirectionM;
			
			
			// The move vector is clamped to pushLimit; for example, length 15 with a limit of 10
			// becomes length 10 in the same direction.
			if (directionOfMouse.magnitude > pushLimit)
			{
				directionOfMouse = directionOfMouse.normalized*pushLimit;
			}

			MagnitudeofPush = directionOfMouse.magnitude;

			// The push grows with the body's drag, so a drag of 0 gives no push here; the -1 moves
			// the ship opposite the move vector.
			float rigidbodyDrag = rb.drag*100f;

			rb.AddForce(directionOfMouse  * rigidbodyDrag * -1f * Time.deltaTime);
			if (rb.velocity.magnitude > speedLimit)
			{
				rb.velocity = rb.velocity.normalized * speedLimit;
			}

			newPosition = transform.position;
			worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));

			



			if (!JoystickControllerMove.GetComponent<JoyStickControllerMove>().secondTouch && !JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved2 && !JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting2)
			{
				Debug.Log("sway2");
			}

		}





		
	}
	
}
