/*
 * Draws the twin sticks from raw touches and writes each stick's direction and the moved and shoot
 * flags onto the JoyStickControllerMove held by joystickController. Start chooses from the saved
 * control mode whether that controller keeps handling touches itself. Update then feeds every
 * touch, in any mode, through processTwinStickTouch. There, Began assigns a finger to a stick by
 * screen half, and Moved or Stationary frames redraw that stick and publish its values.
 */
using UnityEngine;


/// <summary>
/// Mirrors drag directions into JoyStickControllerMove, each finger driving the stick of the screen
/// half it landed on. Any finger lifting clears both moved and shoot and hides both sticks.
/// </summary>
public class JoyStickControllerMoveBackup : MonoBehaviour {
	
	Transform mytransform;
	
	private Vector3 mousePos;
	private Vector3 mousePosM;
	private Vector3 mousePosF;
	
	public GameObject touchAreaM;
	public GameObject touchButtonM;
	
	public GameObject touchAreaF;
	public GameObject touchButtonF;
	public GameObject joystickController; //object holding the JoyStickControllerMove script; its public variables are set from here
	
	public float scaleModifier = 1f;
	
	private Vector3 initialPos;
	private Vector3 startPos;
	private Vector3 startPosM;
	private Vector3 startPosF;
	private Vector3 initialPosM;
	private Vector3 initialPosF;
	
	public	Vector3 joyStickDirection;
	public	Vector3 joyStickDirectionF;
	public	Vector3 joyStickDirectionM;
	
	private string joystick;
	
	private int controlCache;
	
	private int count;
	/// <summary>
	/// -1 marks a stick with no finger.
	/// </summary>
	public int moveID = -1;
	public int fireID = -1;
	
	private bool moveDetected;
	
	private Touch touch;
	
	void Start(){
		
		mytransform = transform;
		
		// GetInt without a default returns 0 for a missing key, which selects mode 0 here as in
		// the main controller.
		controlCache = PlayerPrefs.GetInt("ControlMode");
		
		// Mode 0 leaves the main controller's touch handling on; any other mode turns it off.
		if (controlCache == 0){
			joystickController.GetComponent<JoyStickControllerMove>().allowTouch = true;
			Debug.Log(controlCache);
		}
		else {
			joystickController.GetComponent<JoyStickControllerMove>().allowTouch = false;
		}
	}
	
	void Update () {
		
		
		// This runs in every mode, whatever Start decided.
		for (int i = 0; i < Input.touches.Length; i++) {
			processTwinStickTouch (Input.touches [i], Input.touches [i].fingerId);
			
		}
		
		
	}
	
	void processTwinStickTouch(Touch t, int n) {
		
		//New Position Recorder
		if(t.phase == TouchPhase.Began) {	
			Vector2 pos = t.position;
			startPos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
			// A finger exactly at world x 0 claims neither stick, and a new finger in a half takes
			// that stick over from any finger already holding it.
			if (startPos.x < 0) {
				startPosM = startPos;
				moveID = n;
			}
			if (startPos.x > 0) {
				startPosF = startPos;
				fireID = n;
			}
			
		}//began
		
		if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled ) {
			
			if (n == moveID) {
				moveID = -1;
			}
			if (n == fireID) {
				fireID = -1;
			}
			joystickController.GetComponent<JoyStickControllerMove>().moved = false;
			joystickController.GetComponent<JoyStickControllerMove>().shoot = false;
			
			
			touchAreaM.gameObject.SetActive(false);
			touchButtonM.gameObject.SetActive(false);
			
			touchAreaF.gameObject.SetActive(false);
			touchButtonF.gameObject.SetActive(false);
			
			
		}//ended or cancellled
		
		
		if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) {
			
			Vector2 pos = t.position; // record touch information so that startPos can remain detached to provide reference to draw the joyStick
			initialPos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
			
			// initialPosM and initialPosF follow whichever half any moving finger is in, not only
			// the stick owner.
			if (initialPos.x < 0) {
				initialPosM = initialPos;
			}
			if (initialPos.x > 0) {
				initialPosF = initialPos;
			}
			
			
			if (n == moveID) {
				touchAreaM.gameObject.SetActive(true);
				touchButtonM.gameObject.SetActive(true);
				
				
				mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
				touchButtonM.transform.position = mousePosM;
				
				touchAreaM.transform.position = startPosM;
				
				joyStickDirectionM = startPosM - mousePosM; //direction vector for newly updated positions
				
				// Area scale follows drag length times scaleModifier, so a 1.2-unit drag at 1
				// gives 1.2.
				touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);
				
				// Each frame the move direction and moved flag are copied onto the main
				// controller; the fire stick copies its direction and shoot the same way.
				joystickController.GetComponent<JoyStickControllerMove>().joyStickDirectionM = joyStickDirectionM;
				
				joystickController.GetComponent<JoyStickControllerMove>().moved = true;
			}
			
			
			if (n == fireID) {
				touchAreaF.gameObject.SetActive(true);
				touchButtonF.gameObject.SetActive(true);
				
				mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
				touchButtonF.transform.position = mousePosF;
				
				touchAreaF.transform.position = startPosF;
				
				joyStickDirectionF = startPosF - mousePosF; //direction vector for newly updated positions
				
				touchAreaF.transform.localScale = new Vector3(joyStickDirectionF.magnitude * scaleModifier,joyStickDirectionF.magnitude * scaleModifier,joyStickDirectionF.magnitude * scaleModifier);
				
				Debug.Log ("fire!!!!");
				
				joystickController.GetComponent<JoyStickControllerMove>().joyStickDirectionF = joyStickDirectionF;
				
				joystickController.GetComponent<JoyStickControllerMove>().shoot = true;
				
				
			}
		}
	}
}
