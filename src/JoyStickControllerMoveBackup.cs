using UnityEngine;


/// <summary>
/// Mirrors drag directions into JoyStickControllerMove, splitting sides by screen half. Any finger
/// lifting clears both moved and shoot and hides both sticks.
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
	public int moveID;
	public int fireID;
	
	private bool moveDetected;
	
	private Touch touch;
	
	void Start(){
		
		mytransform = transform;
		
		// With no saved mode this reads 0, which enables touch input on the main controller.
		controlCache = PlayerPrefs.GetInt("ControlMode");
		
		if (controlCache == 0){
			joystickController.GetComponent<JoyStickControllerMove>().allowTouch = true;
			Debug.Log(controlCache);
		}
		else {
			joystickController.GetComponent<JoyStickControllerMove>().allowTouch = false;
		}
	}
	
	void Update () {
		
		
		for (int i = 0; i < Input.touches.Length; i++) {
			processATouchPerFingerCodeNumber (Input.touches [i], Input.touches [i].fingerId);
			
		}
		
		
	}
	
	void processATouchPerFingerCodeNumber(Touch t, int n) {
		
		//New Position Recorder
		if(t.phase == TouchPhase.Began) {	
			Vector2 pos = t.position;
			startPos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
			if (startPos.x < 0) {
				startPosM = startPos;
			}
			if (startPos.x > 0) {
				startPosF = startPos;
			}
			
		}//began
		
		if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled ) {
			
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
			
			if (initialPos.x < 0) {
				initialPosM = initialPos;
			}
			if (initialPos.x > 0) {
				initialPosF = initialPos;
			}
			
			
			if (initialPos.x < 0) {
				touchAreaM.gameObject.SetActive(true);
				touchButtonM.gameObject.SetActive(true);
				
				
				// The button is set before mousePosM is updated, so it shows the previous frame's
				// position.
				touchButtonM.transform.position = mousePosM;
				mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
				
				touchAreaM.transform.position = startPosM;
				
				joyStickDirectionM = startPosM - mousePosM; //direction vector for newly updated positions
				
				touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);
				
				joystickController.GetComponent<JoyStickControllerMove>().joyStickDirectionM = joyStickDirectionM;
				
				joystickController.GetComponent<JoyStickControllerMove>().moved = true;
			}
			
			
			if (initialPos.x > 0) {
				touchAreaF.gameObject.SetActive(true);
				touchButtonF.gameObject.SetActive(true);
				
				touchButtonF.transform.position = mousePosF;
				mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
				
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
