/*
 * Moves a player body each frame. It wraps the body across the edges at x = ±17 and y = ±10 and
 * spawns two teleport effects. It pulls the body toward an object named BlackHole while
 * insideBlackHole is set, and once insideEventHorizon is set it drags the body into
 * BlackHole(Clone) and starts the game-over. It also turns joystick state from a
 * JoyStickControllerMove component into aiming and thrust. The trigger callbacks at the end write
 * both flags, and Update reads them. The shoot branch runs before the move branch, so it sees
 * directionOfMouse as the move branch left it on an earlier frame.
 */
using UnityEngine;

public class Gravity : MonoBehaviour
{
    private Transform myTransform;
    public float gravitationalConstant = 20f;
    private Camera myCamera;
    public float thrust = 5f;
    private Rigidbody rb;
    public GameObject target;
    private Transform targetPosition;
    public float forceValue;
    public float planetMass;
    public float sunMass;
    public float distance;
    public float forceLimit = 20f;
    public Vector3 direction;
    public Vector3 worldPos;
    public Vector3 inputPos;
    public Vector3 directionOfMouse;
    public GameObject projectile;
    public float speedOfBullet = 10f;
    public float fireRate = 0.5f;
    public float speedLimit = 10f;
    public bool canShoot = false;
    private float nextFire;
    public Quaternion newRotation;
    public Vector3 newPosition;
    private Vector3 initialDirection;
    private float initialDistance;
    public bool shooting = false;
    public bool insideBlackHole;
    public bool insideEventHorizon;

    //possible controller variables
    public GameObject JoystickControllerMove;
    public float joystickThrust = 100f;
    private int controllerModeCache;
   
	public float pushLimit = 10f;
	public float MagnitudeofPush;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        myTransform.position = new Vector3(8, 5, 0);
        rb = GetComponent<Rigidbody>();
        // The direction (0.3, -1, 0) normalizes to about (0.29, -0.96, 0), so the starting impulse
        // has magnitude 1, down and slightly right.
        rb.AddForce(new Vector3(0.3f, -1, 0).normalized * 1f, ForceMode.Impulse);
        // planetMass is copied from the Rigidbody once here, so later mass changes do not reach
        // the gravity formula.
        planetMass = rb.mass;
        // With directionOfMouse at (0,0,0), Atan2 returns 0 and the start rotation is -90 degrees
        // about z.
        newRotation = Quaternion.Euler(0, 0, Mathf.Atan2(directionOfMouse.y, directionOfMouse.x) * Mathf.Rad2Deg - 90);
        newPosition = this.transform.position;
        controllerModeCache = PlayerPrefs.GetInt("ControlMode");
        

    }

    // Update is called once per frame
    void Update()
    {
        myTransform = transform;

        // Leaving past x = 17 puts the body at -17 with y and z kept. No wrapping happens while
        // the body is being drawn into the event horizon.
        if (myTransform.position.x > 17 && insideEventHorizon == false)
        {
            myTransform.position = new Vector3(-17, myTransform.position.y, myTransform.position.z);
            //TeleportCheck
            if (GameObject.Find("TeleportEffect(Clone)") == null)
            {
                // Looking up a clone by name lets only one of each effect exist at a time. The
                // second effect goes at the mirrored x, which after the jump to -17 is the exit
                // edge at 17.
                Instantiate(Resources.Load("TeleportEffect"), transform.position, Quaternion.identity);
            }
            if (GameObject.Find("TeleportEffect1(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect1"), new Vector3(-transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            }
        }
        if (myTransform.position.x < -17 && insideEventHorizon == false)
        {
            myTransform.position = new Vector3(17, myTransform.position.y, myTransform.position.z);
            //TeleportCheck
            
            if (GameObject.Find("TeleportEffect(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect"), transform.position, Quaternion.identity);
            }
            if (GameObject.Find("TeleportEffect1(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect1"), new Vector3(-transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            }
        }

        // The vertical wrap works the same way on y, with the second effect mirrored in y.
        if (myTransform.position.y > 10 && insideEventHorizon == false)
        {
            myTransform.position = new Vector3(myTransform.position.x, -10, myTransform.position.z);
            
            if (GameObject.Find("TeleportEffect(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect"), transform.position, Quaternion.identity);
            }
            if (GameObject.Find("TeleportEffect1(Clone)") == null)
            {
            Instantiate(Resources.Load("TeleportEffect1"), new Vector3(transform.position.x, -transform.position.y, transform.position.z), Quaternion.identity);
            }
        }
        if (myTransform.position.y < -10 && insideEventHorizon == false)
        {
            myTransform.position = new Vector3(myTransform.position.x, 10, myTransform.position.z);
           
            if (GameObject.Find("TeleportEffect(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect"), transform.position, Quaternion.identity);
            }
            if (GameObject.Find("TeleportEffect1(Clone)") == null)
            {
                Instantiate(Resources.Load("TeleportEffect1"), new Vector3(transform.position.x, -transform.position.y, transform.position.z), Quaternion.identity);
            }
        }


        //Center Gravity when both objects are alive
        if (GameObject.Find ("BlackHole") != null && insideBlackHole) {

            GameObject center = GameObject.Find ("BlackHole").gameObject;
			targetPosition = center.GetComponent<Transform> ();
			Debug.Log ("center found");
		
			Debug.Log ("found Black hole");
            direction = targetPosition.position - (myTransform.position);
            distance = direction.magnitude;
            // Inverse-square pull with a fixed 1 for the other mass. With G = 20 and mass 1,
            // distance 2 gives 5, and distance 0.5 gives 80, which the cap cuts to forceLimit (20
            // by default). At distance 0 the value is infinite and gets capped, but the zero
            // direction normalizes to zero, so no force is added.
            forceValue = (gravitationalConstant * planetMass * (1f)) / Mathf.Pow(distance, 2);
            if (forceValue > forceLimit)
            {
                forceValue = forceLimit;
            }
            rb.AddForce(direction.normalized * forceValue, ForceMode.Force);

            
            }

		//Event Horizon Action 
		if(insideEventHorizon){
            GetComponent<AudioSource>().enabled = true;

			// Kinematic mode and a disabled collider stop physics and further triggers, so only
			// the transform steps below move the body.
			rb.isKinematic = true;
			GetComponent<Collider> ().enabled = false;
			GameObject center = GameObject.Find("BlackHole(Clone)").gameObject;
			targetPosition = center.GetComponent<Transform>();
			Debug.DrawRay(transform.position, center.transform.position);
			Vector3 holePosition = center.transform.position;
			// Each frame covers a deltaTime*7 share of the remaining distance (about 0.12 at 60
			// fps), with z forced to 0. Meanwhile the body spins at 400 degrees per second and its
			// scale shrinks toward zero.
			transform.position = Vector3.Lerp(transform.position, new Vector3(holePosition.x, holePosition.y, 0),Time.deltaTime*7);
			transform.Rotate(0, 0, 400 * Time.deltaTime);
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime*2);
		  // GameOverNow is called only while that component's gameOverNowStarted is false. This
		  // class never clears insideEventHorizon, so this branch runs on every later frame.
		  if(GetComponent<PlayerdestroyOnImpact>().gameOverNowStarted == false){
				GetComponent<PlayerdestroyOnImpact> ().GameOverNow ();

			}
		}
			
		if(((JoystickControllerMove.GetComponent<JoyStickControllerMove>().shoot && !insideEventHorizon) || (JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting&& !insideEventHorizon) || (JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting2&& !insideEventHorizon))){
			
			shooting = true;
			
			Vector3 screenPos = JoystickControllerMove.GetComponent<JoyStickControllerMove>().joyStickDirectionF;
			
			// Subtracting 90 degrees points the body's up axis along the stick: up (0,1) gives 0
			// degrees, and right (1,0) gives -90.
			newRotation = Quaternion.Euler(0, 0, (Mathf.Atan2(screenPos.y, screenPos.x) * Mathf.Rad2Deg) - 90);
			
            //added Pushlimit
            if (directionOfMouse.magnitude > pushLimit)
            {
                directionOfMouse = directionOfMouse.normalized * pushLimit;
            }

            MagnitudeofPush = directionOfMouse.magnitude;


            //Use this if u want limit on velocity
            if (rb.velocity.magnitude > speedLimit)
            {
                rb.velocity = rb.velocity.normalized * speedLimit;
            }
			// Thrust is scaled by deltaTime, so with joystickThrust 100 at 60 fps each frame adds
			// a force of about 1.7 along the stick.
			rb.AddForce(screenPos.normalized * joystickThrust * Time.deltaTime, ForceMode.Force);
			
			newPosition = transform.position;			
			
			worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));			
			// newRotation takes effect only through this Slerp, whether it was set here or in the
			// move branch, so the body turns only while shooting.
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 20);

		}else{
            shooting = false;
        }
        if (JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved || JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved2)
        {
            
			
			// If the stick vector has length 15 and pushLimit is 10, it is scaled to length 10
			// with the same direction.
			directionOfMouse = JoystickControllerMove.GetComponent<JoyStickControllerMove>().joyStickDirectionM;
            //added Pushlimit
            if (directionOfMouse.magnitude > pushLimit)
            {
                directionOfMouse = directionOfMouse.normalized * pushLimit;
            }

            MagnitudeofPush = directionOfMouse.magnitude;


            // The push runs opposite to the stick and scales with the Rigidbody's drag: drag 2
            // gives 200 times the stick vector per second, and drag 0 gives no push.
            float dragThrust = rb.drag * 100f;
            rb.AddForce(directionOfMouse * dragThrust * -1f * Time.deltaTime, ForceMode.Force);
			
            //Use this if u want limit on velocity
            if (rb.velocity.magnitude > speedLimit)
            {
                rb.velocity = rb.velocity.normalized * speedLimit;
            }
			
			newPosition = transform.position;			
			
			worldPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));			
			
			// The move stick sets the aim only when no second touch, second move or second-stick
			// stationary shooting is active.
			if(!JoystickControllerMove.GetComponent<JoyStickControllerMove>().secondTouch && !JoystickControllerMove.GetComponent<JoyStickControllerMove>().moved2 && !JoystickControllerMove.GetComponent<JoyStickControllerMove>().StationaryShooting2){
			Vector3 screenPos = JoystickControllerMove.GetComponent<JoyStickControllerMove>().joyStickDirectionM;
			newRotation = Quaternion.Euler(0, 0, (Mathf.Atan2(screenPos.y, screenPos.x) * Mathf.Rad2Deg) - 90);
			}
			
            
        }



    }
	
	

    /// <summary>
    /// With several overlapping triggers, the last OnTriggerStay call in a physics step decides the
    /// flag. Only staying in a trigger updates it, so after the body leaves all triggers it keeps
    /// its last value.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "BlackHole")
        {
            insideBlackHole = true;
            
        }
        else
        {
            insideBlackHole = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Only entering a trigger sets this flag, and nothing in this class sets it back to false.
        if (other.tag == "EventHorizon")
        {
            insideEventHorizon = true;

        }
       
    }
}
