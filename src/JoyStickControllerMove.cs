/*
 * Turns touches into a move direction (joyStickDirectionM), an aim direction (joyStickDirectionF)
 * and shoot, swipe and aim flags on this component, and places the on-screen stick sprites to
 * match. Start loads the saved control mode and sensitivity. Each frame, Update runs the countdown
 * timers and passes every touch to processSwipeTouch when controlCache is 1, or to
 * processTwinStickTouch when it is 0, as long as allowTouch is set. In swipe mode a fast drag
 * becomes the move stick, a finger held still past sensitivity seconds aims, and a short tap fires
 * toward where it began; coroutines clear shoot, moved, moved2 and the tap block after short
 * delays. In twin-stick mode the screen half a finger lands on picks the move or fire stick, and
 * ChangeControlMode and changeSensitivity read the sliders and store the choices in PlayerPrefs.
 */
using System;
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class JoyStickControllerMove : MonoBehaviour {
	
	Transform mytransform;
	
	public GameObject touchAreaM;
	public GameObject touchButtonM;
	
	public GameObject touchAreaF;
	public GameObject touchButtonF;

	/// <summary>
	/// Aim vectors are measured from this object's position, pointing from the touch toward the
	/// ship.
	/// </summary>
	public  GameObject playerShip;

	public GameObject sensitivitySlider;
	public GameObject autoBrakesManager;
	
	/// <summary>
	/// Multiplier from drag length in world units to the move area's uniform scale in swipe mode;
	/// at 1, a 2-unit drag gives scale 2 on every axis.
	/// </summary>
	public float scaleModifier = 1f;

	public GameObject lineRendererM;
	public GameObject lineRendererF;

	private Vector3 initialPos;
	private Vector3 initialPos2;
	
	private Vector3 startPos;
	private Vector3 startPos2;
	private Vector3 startPosM;	//touch start position
	private Vector3 startPosM2;	//touch start position of the second touch
	private Vector3 startPosF ;
	private Vector3 initialPosM;	//initial position
	private Vector3 initialPosF;
	private Vector3 mousePos;
	private Vector3 mousePosM;	//mouse position during mouse action
	private Vector3 mousePosM2;
	public	Vector3 mousePosF;
	public	Vector3 mousePosF2;
	
	public	Vector3 joyStickDirection;
	public	Vector3 joyStickDirectionF;	//- Fire direction of Ship
	public	Vector3 joyStickDirectionM;	//- Move direction
	
	/// <summary>
	/// 0 selects twin-stick handling and 1 swipe handling in Update; any other value processes no
	/// touches.
	/// </summary>
	private int controlCache;
	
	private int count;
	/// <summary>
	/// 21 means no finger owns the stick in twin-stick mode; Start and the owning finger's release
	/// restore it.
	/// </summary>
	public int moveID = 21;
	public int fireID = 21;

	
	private bool moveDetected;
	
	private Touch touch;
	/// <summary>
	/// Seconds a finger must stay stationary in swipe mode before it starts aiming; Update drops it
	/// to 0 while a swipe flag is set and clampTimer has run out.
	/// </summary>
	public float sensitivity = 0.03f;
	
	private float timer;
	private float timer2;
	private float timeIncrement;
	/// <summary>
	/// Seconds since the latest touch began while startTapTimer is set; a release under 0.2 s
	/// counts as a tap shot.
	/// </summary>
	public float tapTimer ;
	public float tapTimerIncrement;
	private float cutOffTimer;
	
	public bool startTapTimer;
	/// <summary>
	/// Raised for 0.1 s by a tap shot through StartShooting; while set, a held first finger neither
	/// starts aiming nor draws the swipe stick.
	/// </summary>
	public bool shoot;
	/// <summary>
	/// Set while the first finger aims in swipe mode, or once the fire stick has been dragged in
	/// twin-stick mode.
	/// </summary>
	public bool StationaryShooting;
	public bool StationaryShooting2;
	/// <summary>
	/// moved marks the first finger swiping; moved2 marks the second finger swiping, and in
	/// twin-stick mode a dragged move stick.
	/// </summary>
	public bool moved;
	public bool moved2;
	public bool secondTouch;
	/// <summary>
	/// When false, Update processes no touches; JoyStickControllerMoveBackup sets it from the saved
	/// mode.
	/// </summary>
	public bool allowTouch = true;
	
	public Slider controlSlider;

	public Text swipeText;
	public Text joystickText;
	
	public Text swipeSensitivityText;
	public Slider swipSensitivitySlider;
	
	public Color colorEnabled;
	public Color colorDisabled;

	public	TextMesh mText;
	public	TextMesh fText;

	bool left;
	bool right;
	/// <summary>
	/// Both IDs start at 0, so the first Update sets secondTouchID to 1.
	/// </summary>
	int secondTouchID;
	int firstTouchID;
	float savedSensitivity;
	bool firstFingerSwiped;

	/// <summary>
	/// Taps fire only while set; it starts false, is set 0.31 s after a finger lifts through
	/// EndMoving or EndMoving2, and is cleared by every swipe frame.
	/// </summary>
	bool allowshoot;
	public  float fireCoolDown;
	/// <summary>
	/// Restarted at 0.3 s by each fast swipe frame and counted down in Update.
	/// </summary>
	public float clampTimer;



	public Color color2;
	
	private string joystick;
	
	void Start(){
		mytransform = transform; //cache transform
		
		// Level index 2 forces swipe mode and leaves the settings UI untouched.
		if (Application.loadedLevel == 2){ //2 = tutorial
			controlCache = 1;
		}
		else {
			controlCache = PlayerPrefs.GetInt("ControlMode",0);
		}

		// Defaults to 0.05 s when nothing is saved.
		sensitivity = PlayerPrefs.GetFloat("Sensitivity",0.05f);
		// savedSensitivity keeps the chosen sensitivity so Update can put it back after zeroing it
		// during a swipe.
		savedSensitivity= sensitivity;
		
		sensitivitySlider.GetComponent<Slider>().value = sensitivity;
		
		clampTimer = 0.3f;
		fireID = 21;
		moveID = 21;
		// The control slider is synced only outside level 2.
		if (Application.loadedLevel != 2)
			controlSlider.value = controlCache;
		
		// Swipe mode hides both sticks, which processSwipeTouch shows again while dragging;
		// twin-stick mode below keeps them shown.
		if (controlCache == 1) {
			if (Application.loadedLevel != 2){
				swipeText.color = colorEnabled;
				sensitivitySlider.GetComponent<Slider>().interactable = true;
				swipeSensitivityText.color = colorEnabled;
				joystickText.color = colorDisabled;
			}
				touchAreaF.SetActive(false);
				touchAreaM.SetActive(false);
				touchButtonM.SetActive(false);
				touchButtonF.SetActive(false);
		}
		else if (controlCache == 0){
			if (Application.loadedLevel != 2){
				swipeText.color = colorDisabled;
				sensitivitySlider.GetComponent<Slider>().interactable = false;
				swipeSensitivityText.color = colorDisabled;
				joystickText.color = colorEnabled;
			}
				touchAreaF.SetActive(true);
				touchAreaM.SetActive(true);
				touchButtonM.SetActive(true);
				touchButtonF.SetActive(true);
		}

	}
	
	void Update () {

		// Counts down to 0 and stays there until a swipe resets it to 0.3.
		clampTimer -= Time.deltaTime;

		if (clampTimer <= 0)
			clampTimer = 0;

		// While either swipe flag is set and clampTimer has run out, the hold threshold drops to 0
		// so any stationary frame counts as a hold; otherwise the saved threshold is restored
		// every frame.
		if ((moved || moved2) && clampTimer == 0){
				sensitivity = 0;
		}
		else
			sensitivity = savedSensitivity;

		// Counts down from 0.5 s after a tap shot; while above 0, a moving second finger drives
		// the move stick.
		fireCoolDown -= Time.deltaTime;


		if (fireCoolDown <= 0)
			fireCoolDown = 0;



		// When the two IDs collide at 0 or 1, the second is flipped to the other index; other
		// equal values are left as they are.
		if (firstTouchID == secondTouchID){
			if (firstTouchID == 0)
				secondTouchID = 1;
			else if (firstTouchID == 1)
				secondTouchID = 0;
		}

		for (int i = 0; i < Input.touches.Length; i++) {

			if (allowTouch && controlCache == 1){
				processSwipeTouch (Input.touches [i], Input.touches [i].fingerId);
			}else if (allowTouch && controlCache == 0){
				processTwinStickTouch (Input.touches[i], Input.touches[i].fingerId);
			}
		}

		// These are set after the touch loop, so touch handling in a frame uses the previous
		// frame's deltaTime.
		timeIncrement = Time.deltaTime;
		tapTimerIncrement = Time.deltaTime;

		
		// tapTimer grows only while a touch is being timed and drops to 0 otherwise.
		if (startTapTimer == true){
			tapTimer += tapTimerIncrement;
		} 
		else { tapTimer = 0f;}
		


		
	}//update

	/// <summary>
	/// Swipe-mode handler for one touch, n being its fingerId; it sorts fingers into first and
	/// second through firstTouchID and secondTouchID and updates the move stick, aim vector and
	/// flags for each phase.
	/// </summary>
	void processSwipeTouch(Touch t, int n) {
	

		
		if(t.phase == TouchPhase.Began) {	
		
			tapTimer = 0;


			// A touch that begins while the first finger aims or swipes becomes the second finger.
			if (StationaryShooting || moved) {
				
				secondTouch = true;
				secondTouchID = n;

			}
			else if (Input.touchCount > 1 ){
				if (secondTouchID == 0){
					firstTouchID = 1;
				}

				else if (secondTouchID == 1 || secondTouchID == 21 || secondTouchID ==20){
					firstTouchID = 0;
				}
			
			}
			else firstTouchID = n;
			
			// The first finger's start anchors startPosM and the second's startPosM2; each is also
			// the target of that finger's tap shot.
			if (n != secondTouchID) {
				startTapTimer = true;
				Vector2 pos = t.position; 		// position recorded 
				// ScreenToWorldPoint with z 30 maps the touch onto a plane 30 units in front of
				// the camera.
				startPos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30)); //Convert it to world space
				startPosM = startPos; 
	
				
			}
			if (n == secondTouchID) {
				startTapTimer = true;
				Vector2 pos = t.position; 		// position recorded 
				startPos2 = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30)); //Convert it to world space
				startPosM2 = startPos2; 

				
			}
			
		}//began

		if(t.phase == TouchPhase.Stationary) {

			// The first finger accumulates hold time in timer, which is cleared only when a finger
			// ends.
			if (n == firstTouchID){
				timer += timeIncrement;
				
				
				// Aiming starts once hold time exceeds sensitivity, unless the first finger is
				// swiping with no second swipe, the second finger already aims, or a tap shot is
				// live.
				if (timer > sensitivity){
					if (!moved || moved2){
						if (!StationaryShooting2 && !shoot){
							StationaryShooting = true;
							mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x,t.position.y,30));
							// The aim vector points from the touch toward the ship.
							joyStickDirectionF = playerShip.GetComponent<Transform> ().position - mousePosF;
							Debug.DrawLine (playerShip.GetComponent<Transform> ().position, mousePosF);
						}

					}

				}
				
				// A swiping first finger that pauses keeps the stick drawn from its start point to
				// the finger.
				if (moved && !shoot) {

					Vector2 pos = t.position; // record touch information so that startPos can remain detached to provide reference to draw the joyStick
					initialPos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
					
					touchAreaM.gameObject.SetActive(true);
					touchButtonM.gameObject.SetActive(true);
					

					touchButtonM.transform.position = mousePosM;
					mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
					touchAreaM.transform.position = startPosM;
					
					joyStickDirectionM = startPosM - mousePosM; //direction vector for newly updated positions
					Debug.DrawLine (mousePosM, startPosM);
					
					// The area scales with drag length times scaleModifier, so a 1.5-unit drag at
					// modifier 2 gives scale 3.
					touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);


		
				}
				
			}
			
			if (n == secondTouchID){
				timer2 += timeIncrement;


				// The second finger can only aim after the first has swiped (firstFingerSwiped) and
				// while it is not swiping itself.
				if (timer2 > sensitivity && firstFingerSwiped && !moved2){
					StationaryShooting2 = true; 
					mousePosF2 = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x,t.position.y,30));
					joyStickDirectionF = playerShip.GetComponent<Transform> ().position - mousePosF2;
					Debug.DrawLine (playerShip.GetComponent<Transform> ().position, mousePosF2);
				}
				
				// A paused second-finger swipe redraws the stick from startPosM2.
				if (moved2&& !shoot) {
					Vector2 pos = t.position; // record touch information so that startPos can remain detached to provide reference to draw the joyStick
					
					mousePosM2 = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
					touchAreaM.gameObject.SetActive(true);
					touchButtonM.gameObject.SetActive(true);
					
					
					
					touchButtonM.transform.position = mousePosM2;
					touchAreaM.transform.position = startPosM2;
					joyStickDirectionM = startPosM2 - mousePosM2; //direction vector for newly updated positions
					
					
					touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);
				}

				
				
			}
			

			
			
			
		}//stationary
		
		// Lifting either finger resets both hold timers and the shared tap timing.
		if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled ) {

			timer = 0;
			timer2 = 0;
			startTapTimer = false;
			
			// These ID tests overlap: a finger that is neither first nor second passes both this
			// and the next, clearing both aim states.
			if (n != firstTouchID || n == secondTouchID)
				StationaryShooting2 = false;

			if (n == firstTouchID  || n != secondTouchID){
				StationaryShooting = false;
				firstFingerSwiped = false;
			}

			// On a non-first or second-finger release, moved2 clears after 0.01 s, and the stick
			// hides now unless the first finger is still swiping.
			if (n != firstTouchID || n == secondTouchID){
				StartCoroutine(EndMoving2());
				if (!moved){
					touchAreaM.gameObject.SetActive(false);
					touchButtonM.gameObject.SetActive(false);

				}
				// A tap is a release under 0.2 s with no aim or swipe active and allowshoot set:
				// it aims at where the finger began, holds shoot for 0.1 s, sets a 0.5 s cooldown
				// and moves the second ID to the other index. The return skips the first-finger
				// block and the secondTouch reset.
				if (tapTimer < 0.2f &&  !StationaryShooting2 && !StationaryShooting && !moved && !moved2 && allowshoot){
					joyStickDirectionF = playerShip.GetComponent<Transform> ().position - startPos2;
					shoot = true; 
					
					StartCoroutine(StartShooting());

					fireCoolDown = 0.5f;
					
					if (firstTouchID == 0){
						secondTouchID = 1;
					}
					
					else if (firstTouchID == 1){
						secondTouchID = 0;
					}
					return;
				}
			}
			
			// A first-finger release runs the same steps with EndMoving, moved and startPos, and
			// swaps the first ID instead.
			if (n == firstTouchID || n != secondTouchID ){
				StartCoroutine(EndMoving());
				if (!moved2){
					touchAreaM.gameObject.SetActive(false);
					touchButtonM.gameObject.SetActive(false);
				}
				
			if (tapTimer < 0.2f && !StationaryShooting2 && !StationaryShooting && !moved2&& !moved && allowshoot){

				joyStickDirectionF = playerShip.GetComponent<Transform> ().position - startPos;
				shoot = true; 
				StartCoroutine(StartShooting());
				fireCoolDown = 0.5f;
				
				
				if (secondTouchID == 1){
					firstTouchID = 0;
				}
				
				else if (secondTouchID == 0){
					firstTouchID = 1;
				}
				return;
			}
			}


				secondTouch = false;
			
		}//ended or cancellled
		
		
		if(t.phase == TouchPhase.Moved) {
			// The first finger drives the stick only while it is not aiming, or while the second
			// finger aims.
			if (n  == firstTouchID && n != secondTouchID)
			{
				if (!StationaryShooting || StationaryShooting2){



				Vector2 pos = t.position;
				
				mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
				touchButtonM.transform.position = mousePosM;
				touchAreaM.transform.position = startPosM;
				
				joyStickDirectionM = startPosM - mousePosM;
				

			
				
				touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);
				

				
				// deltaPosition is in screen pixels since the last frame, so more than 8 in one
				// frame counts as a swipe; it blocks taps, restarts clampTimer and skips the aim
				// update below.
				if (t.deltaPosition.magnitude > 8){
					Debug.DrawLine (mousePosM, startPosM);
					moved = true;
					clampTimer = 0.3f;
					allowshoot = false;
					firstFingerSwiped = true;

					touchAreaM.gameObject.SetActive(true);
					touchButtonM.gameObject.SetActive(true);
					return;
				}
				}
				
				// An aiming first finger steers the aim as it slides slowly.
				if (StationaryShooting){

					mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x,t.position.y,30));

					
					joyStickDirectionF = playerShip.GetComponent<Transform> ().position - mousePosF;
				}
					}
			
			if (n != firstTouchID && n == secondTouchID)
			{
				// The second finger drives the stick from startPosM2 while the first aims, while
				// it already swipes, or during a tap cooldown; its swipe threshold is 6 pixels per
				// frame.
				if (StationaryShooting || moved2 || fireCoolDown > 0) {


					Vector2 pos = t.position;
					
					mousePosM2 = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 30));
					touchButtonM.transform.position = mousePosM2;
					touchAreaM.transform.position = startPosM2;
					
					joyStickDirectionM = startPosM2 - mousePosM2;
					touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier,joyStickDirectionM.magnitude * scaleModifier);
					
					if (t.deltaPosition.magnitude > 6){
						Debug.DrawLine (mousePosM2, startPosM2);
						moved2 = true;
						clampTimer = 0.3f;
						allowshoot = false;
						touchAreaM.gameObject.SetActive(true);
						touchButtonM.gameObject.SetActive(true);
						return;
					}
				}
				
			
			// If the first finger is not aiming, the moving second finger steers the aim.
			if (!StationaryShooting){

				mousePosF2 = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x,t.position.y,30));
				
				
				joyStickDirectionF = playerShip.GetComponent<Transform> ().position - mousePosF2;
			}
					}
		}
	}
	
	/// <summary>
	/// Twin-stick handler: the world-space half a touch lands in, left or right of x 0, claims the
	/// move or fire stick, and that finger alone drives the stick until it ends; a touch exactly at
	/// x 0 claims neither.
	/// </summary>
	void processTwinStickTouch(Touch t , int n){
		
		if (t.phase == TouchPhase.Began) {
						Vector2 pos = t.position;
						startPos = Camera.main.ScreenToWorldPoint (new Vector3 (pos.x, pos.y, 30));
						if (startPos.x < 0) {
								left = true;
								moveID = n;
								startPosM = startPos;
								
								// Sprites start fully transparent, and the TextCrossFadeAlpha
								// component's IncreaseOpacityM coroutine is started on it by name.
								touchAreaM.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
								touchButtonM.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);

								touchAreaM.transform.position = startPosM;
								touchButtonM.transform.position = startPosM;

							GetComponent<TextCrossFadeAlpha>().StartCoroutine ("IncreaseOpacityM");
						}

			else if (startPos.x > 0) {
				right = true;
				fireID = n;
				startPosF = startPos;
				
				touchAreaF.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
				touchButtonF.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
				
				touchAreaF.transform.position = startPosF;
				touchButtonF.transform.position = startPosF;

				GetComponent<TextCrossFadeAlpha>().StartCoroutine ("IncreaseOpacityF");
			}

				}
		else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
			// Only the owning finger releases a stick; its ID returns to 21 and resetPositionM
			// eases the stick back to its rest spot.
			if (n == moveID){
				left = false;
				moved = false;
				moved2 = false;
				moveID = 21;
				StartCoroutine(resetPositionM());
				lineRendererM.SetActive(false);
			}
			
			else if (n == fireID){
				right = false;
				StationaryShooting = false;
				StationaryShooting2 = false;
				StartCoroutine(resetPositionF());
				lineRendererF.SetActive(false);
				fireID = 21;
			}
				}
		else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) {
			Vector2 pos = t.position;
			initialPos = Camera.main.ScreenToWorldPoint (new Vector3 (pos.x, pos.y, 30));
			if (n == moveID){
				initialPosM = initialPos;
			}
			if (n == fireID){
				initialPosF = initialPos;
			}
			
			if (n == moveID) {
					touchButtonM.transform.position = mousePosM;
					mousePosM = Camera.main.ScreenToWorldPoint (new Vector3 (pos.x, pos.y, 30));
					touchAreaM.transform.position = startPosM;
					joyStickDirectionM = startPosM - mousePosM;
				
					// The button is clamped to 95% of the area's x scale as a radius around
					// startPosM: with scale 2 and the finger 3 units away, it sits 1.9 units out
					// toward the finger. joyStickDirectionM itself stays unclamped.
					if (joyStickDirectionM.magnitude > touchAreaM.transform.localScale.x){
						touchButtonM.transform.position = ((joyStickDirectionM *-1).normalized) * (touchAreaM.transform.localScale.x * 0.95f) + startPosM;
					}
				
					else {
						joyStickDirectionM = startPosM - mousePosM;
						touchButtonM.transform.position = mousePosM;
				}
				
					// More than 2 pixels of movement in a frame shows the line and sets moved2,
					// which stays set until this finger ends.
					if (t.deltaPosition.magnitude > 2){
							lineRendererM.SetActive(true);
							moved2 = true;
					}

				
				
				}
			else if (n == fireID) {
							touchButtonF.transform.position = mousePosF;
							mousePosF = Camera.main.ScreenToWorldPoint (new Vector3 (pos.x, pos.y, 30));
							touchAreaF.transform.position = startPosF;
							joyStickDirectionF = startPosF - mousePosF;
				
							// The same clamp applies to the fire stick around startPosF.
							if (joyStickDirectionF.magnitude > touchAreaF.transform.localScale.x){
								touchButtonF.transform.position = ((joyStickDirectionF *-1).normalized) * (touchAreaF.transform.localScale.x * 0.95f) + startPosF;
							}
							
							else {
								joyStickDirectionF = startPosF - mousePosF;
								touchButtonF.transform.position = mousePosF;
							}
				
							// Dragging the fire stick sets StationaryShooting until its finger
							// ends.
							if (t.deltaPosition.magnitude > 2){
							lineRendererF.SetActive(true);
							StationaryShooting = true;
				}
							

				
				
							}
				}
		
	}
	
	/// <summary>
	/// Holds shoot for 0.1 s after a tap shot.
	/// </summary>
	IEnumerator StartShooting(){
		yield return new WaitForSeconds(0.1f);
		shoot = false;
		yield return null;
	}
	
	
	/// <summary>
	/// Clears moved 0.01 s after the first finger lifts, so the release handling in that frame
	/// still sees it set, then re-enables taps 0.3 s later.
	/// </summary>
	IEnumerator EndMoving(){
		
		yield return new WaitForSeconds(0.01f);
		moved = false;
		yield return new WaitForSeconds(0.3f);
		allowshoot = true;
		yield return null;
	}
	
	/// <summary>
	/// The same sequence for moved2.
	/// </summary>
	IEnumerator EndMoving2(){

		yield return new WaitForSeconds(0.01f);
		moved2 = false;
		
		
		yield return new WaitForSeconds(0.3f);
		allowshoot = true;
		yield return null;
	}
	
	/// <summary>
	/// Saves the slider value as the new sensitivity, kept in savedSensitivity as well so it
	/// survives Update's zeroing.
	/// </summary>
	public void changeSensitivity(){
		sensitivity = sensitivitySlider.GetComponent<Slider>().value;
		savedSensitivity = sensitivitySlider.GetComponent<Slider >().value;
		PlayerPrefs.SetFloat("Sensitivity",sensitivity);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// For up to 1 s, stopping early once the fire stick is aimed or touched again, eases the stick
	/// toward (12, -4, 0) by 5·deltaTime of the remaining distance per frame and fades its sprites,
	/// text and line colour. timer here is a local, not the field. Afterwards it clears the line
	/// renderer's corStarted.
	/// </summary>
	IEnumerator resetPositionF(){
		
		float timer = 1;
		

		while (timer > 0 && !StationaryShooting && !right){
			
			timer -= Time.deltaTime;
			touchAreaF.transform.position = Vector3.Lerp(touchAreaF.transform.position,new Vector3(12,-4,0),5 * Time.deltaTime);
			touchButtonF.transform.position = Vector3.Lerp(touchButtonF.transform.position,new Vector3(12,-4,0),5 * Time.deltaTime);
			
			SpriteRenderer areaSprite = touchAreaF.GetComponent<SpriteRenderer>();
			SpriteRenderer buttonSprite = touchButtonF.GetComponent<SpriteRenderer>();

			areaSprite.color = Color.Lerp(areaSprite.color,new Color(areaSprite.color.r,areaSprite.color.g,areaSprite.color.b,0.1f), Time.deltaTime * 10);
			
			buttonSprite.color = Color.Lerp(buttonSprite.color, color2, Time.deltaTime * 5);
			fText.color = Color.Lerp (fText.color, color2, Time.deltaTime * 5);

			lineRendererF.GetComponent<lineRenderer>().c1 = Color.Lerp(lineRendererF.GetComponent<lineRenderer>().c1,new Color(0,0,0,0), Time.deltaTime * 15);
						
			yield return null;
		}

		lineRendererF.GetComponent<lineRenderer>().corStarted = false;
	}

	
	/// <summary>
	/// Mirror of resetPositionF for the move stick: it eases toward (-12, -4, 0) and stops if
	/// moved2 or left is set.
	/// </summary>
	IEnumerator resetPositionM(){
		
		float timer = 1;
		
		
		while (timer > 0 && !moved2 && !left){
			timer -= Time.deltaTime;
			touchAreaM.transform.position = Vector3.Lerp(touchAreaM.transform.position,new Vector3(-12,-4,0),5 * Time.deltaTime);
			touchButtonM.transform.position = Vector3.Lerp(touchButtonM.transform.position,new Vector3(-12,-4,0),5 * Time.deltaTime);
			
			SpriteRenderer areaSprite = touchAreaM.GetComponent<SpriteRenderer>();
			SpriteRenderer buttonSprite = touchButtonM.GetComponent<SpriteRenderer>();

			areaSprite.color = Color.Lerp(areaSprite.color,new Color(areaSprite.color.r,areaSprite.color.g,areaSprite.color.b,0.1f), Time.deltaTime * 5);
			
			buttonSprite.color = Color.Lerp(buttonSprite.color, color2, Time.deltaTime * 5);
			mText.color = Color.Lerp (mText.color, color2, Time.deltaTime * 5);

			lineRendererM.GetComponent<lineRenderer>().c1 = Color.Lerp(lineRendererM.GetComponent<lineRenderer>().c1,new Color(0,0,0,0), Time.deltaTime * 15);
						
			yield return null;
		}

		lineRendererM.GetComponent<lineRenderer>().corStarted = false;


	}//reset


	/// <summary>
	/// Reads the control slider as the mode, saves it, and shows or hides the sticks and settings
	/// as Start does, with no level 2 check; values other than 0 and 1 are saved but change no
	/// visuals.
	/// </summary>
	public void ChangeControlMode(){

		controlCache = (int)controlSlider.value;
		
		PlayerPrefs.SetInt("ControlMode",controlCache);
		
		if (controlCache == 1) {
			swipeText.color = colorEnabled;
			sensitivitySlider.GetComponent<Slider>().interactable = true;
			swipeSensitivityText.color = colorEnabled;
			joystickText.color = colorDisabled;
			
			touchAreaF.SetActive(false);
			touchAreaM.SetActive(false);
			touchButtonM.SetActive(false);
			touchButtonF.SetActive(false);
		}
		else if (controlCache == 0){
			swipeText.color = colorDisabled;
			sensitivitySlider.GetComponent<Slider>().interactable = false;
			swipeSensitivityText.color = colorDisabled;
			joystickText.color = colorEnabled;
			
			touchAreaF.SetActive(true);
			touchAreaM.SetActive(true);
			touchButtonM.SetActive(true);
			touchButtonF.SetActive(true);
		}
		
		PlayerPrefs.Save();
	}
	
}
