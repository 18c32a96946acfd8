using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class T_JoyStickControllerMove : MonoBehaviour {

    private Transform mytransform;
    public GameObject touchAreaM;
    public GameObject touchButtonM;
    public GameObject touchAreaF;
    public GameObject touchButtonF;
    public GameObject playerShip;
    private Vector3 initialPos;
    private Vector3 initialPos2;

    private Vector3 startPos;
    private Vector3 startPos2;
    private Vector3 startPosM;
    private Vector3 startPosM2;
    private Vector3 startPosF;

    private Vector3 initialPosM;
    private Vector3 initialPosF;

    private Vector3 mousePos;
    private Vector3 mousePosM;
    private Vector3 mousePosM2;
    private Vector3 mousePosF;
    private Vector3 mousePosF2;

    public Vector3 joyStickDirection;
    public Vector3 joyStickDirectionF;
    public Vector3 joyStickDirectionM;

    private int controlCache;

    public float scaleModifier = 1f;
    public float sensitivity = 0.03f;
    private int count;

    public int moveID;
    public int fireID;
    private bool moveDetected;

    //detect touches
    private Touch touch;

    //timers
    private float timer;
    private float timer2;
    private float timeIncrement;
    private float tapTimer;
    private float cutOffTimer;
    private bool startTapTimer;

    //triggers
    public bool shoot;
    public bool StationaryShooting = false;
    public bool StationaryShooting2 = false;
    public bool moved = false;
    public bool moved2 = false;
    public bool secondTouch = false;
    // 20 stands for no finger, as after a tap.
    private int secondTouchID = 20;
    private int firstTouchID;
    private bool firstFingerSwiped = false;

    private string joystick;

    void Start()
    {
        //initialise the transform
        mytransform = transform;
        // Read once at start; later changes to the preference are not seen until the scene
        // reloads.
        controlCache = PlayerPrefs.GetInt("ControlMode");
    }

    //update loop
    void Update()
    {
        for (var i = 0; i < Input.touches.Length; i++)
        {
            // Each finger is handled separately by its fingerId so two thumbs can move and aim at
            // once.
            processSwipeTouch(Input.touches[i], Input.touches[i].fingerId);
        }

        //increment the timer per second using time.deltatime.
        timeIncrement = Time.deltaTime;

        //if i assign a second timer like in the method above I can call it
        //rather than count up the one used there.
        if (startTapTimer == true)
        {
            // Adds up while a finger is down, so the tap checks compare the press time against
            // 0.2 seconds.
            tapTimer += Time.deltaTime;
        }
        else
        {
            tapTimer = 0;
        }
    }

    //this is the method which defines my touch inputs
    void processSwipeTouch(Touch t, int n)
    {

        //the touch has started
        if (t.phase == TouchPhase.Began)
        {
            // A touch that begins while the first is already aiming or moving becomes the second
            // finger.
            if (StationaryShooting == true || moved == true)
            {
                secondTouch = true;
                secondTouchID = n;
            }
            else
            {
                firstTouchID = n;
            }
            //set the start position
            if (n != secondTouchID)
            {
                //start the timer
                startTapTimer = true;
                startPos = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                startPosM = startPos;
            }
            if (n == secondTouchID)
            {
                //start the timer
                startTapTimer = true;
                startPos2 = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                startPosM2 = startPos2;
            }
            return;
        }

        //the touch is stationary, increase the timer
        //if the timer hits its max then show the input is 
        //stationary.
        if (t.phase == TouchPhase.Stationary)
        {
            if (n == firstTouchID)
            {
                timer += timeIncrement;
                // sensitivity is in seconds of held stillness before a still finger counts as
                // aiming.
                if (timer > sensitivity)
                {

                    if (moved == false || moved2 == true)
                    {
                        StationaryShooting = true;
                        mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                        joyStickDirectionF = playerShip.GetComponent<Transform>().position - mousePosF;
                        Debug.DrawLine(playerShip.GetComponent<Transform>().position, mousePosF);
                    }
                }

                //if the inputs are detecting movement then show the graphics for it
                //and draw a debug ray
                if (moved == true)
                {
                    Vector2 position = t.position;
                    initialPos = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 30.0f));
                    touchAreaM.gameObject.SetActive(true);
                    touchButtonM.gameObject.SetActive(true);
                    // The knob is placed at the previous position before mousePosM is refreshed,
                    // so it lags one frame.
                    touchButtonM.transform.position = mousePosM;
                    mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 30.0f));
                    touchAreaM.transform.position = startPosM;
                    joyStickDirectionM = startPosM - mousePosM;
                    Debug.DrawLine(mousePosM, startPosM);
                    // The ring scales with drag length, so a longer drag draws a larger touch
                    // area.
                    touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier);
                }
            }
            if (n == secondTouchID)
            {
                timer2 += timeIncrement;
                if (timer2 > sensitivity && firstFingerSwiped == true && moved2 == false)
                {
                    StationaryShooting2 = true;
                    mousePosF2 = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                    joyStickDirectionF = playerShip.GetComponent<Transform>().position - mousePosF2;
                    Debug.Log("sway 4");
                    Debug.DrawLine(playerShip.GetComponent<Transform>().position, mousePosF2);
                }
            }
        }

        //the touch has ended
        //remove all inputs, set the timers back to 0
        //and the stationary trigger to be false.
        if (((t.phase == TouchPhase.Ended) || (t.phase == TouchPhase.Canceled)))
        {
            // Read before the flags are cleared below, so a finger that aimed does not also tap.
            bool aiming = StationaryShooting, aiming2 = StationaryShooting2;
            // The hold timers reset on any finger lift, also restarting the hold count for the
            // other finger.
            timer = 0;
            timer2 = 0;
            startTapTimer = false;
            if (n != firstTouchID || n == secondTouchID)
            {
                // These conditions use OR, so a finger that is neither ID still clears both aiming
                // flags.
                StationaryShooting2 = false;
            }
            if (n == firstTouchID || n != secondTouchID)
            {
                StationaryShooting = false;
                firstFingerSwiped = false;
            }
            if (n != firstTouchID || n == secondTouchID)
            {
                StartCoroutine(EndMoving2());
                touchAreaM.gameObject.SetActive(false);
                touchButtonM.gameObject.SetActive(false);
                //if the second input is detecting a ended input without any movement
                //then shoot
                if (tapTimer < 0.2f && moved == false && moved2 == false && aiming2 == false)
                {
                    joyStickDirectionF = playerShip.GetComponent<Transform>().position - startPos2;
                    StartCoroutine(StartShooting());
                    shoot = true;
                    Debug.Log("Sway!!");
                    //reset the input integer
                    secondTouchID = 20;
                    // Returning skips the secondTouch reset below for a tap shot.
                    return;
                }
            }
            if (n == firstTouchID || n != secondTouchID)
            {
                StartCoroutine(EndMoving());
                touchAreaM.gameObject.SetActive(false);
                touchButtonM.gameObject.SetActive(false);
                //if the first input is detecting a ended input without any movement
                //then shoot
                if (tapTimer < 0.2f && moved == false && moved2 == false && aiming2 == false && aiming == false)
                {
                    joyStickDirectionF = playerShip.GetComponent<Transform>().position - startPos;
                    StartCoroutine(StartShooting());
                    shoot = true;
                    Debug.Log("Sway1222!");
                    //reset the input integer
                    firstTouchID = 20;
                    return;
                }
            }
            secondTouch = false;
            return;
        }

        //the first input is detecting movement and the secon has ended
        if (t.phase == TouchPhase.Moved)
        {
            if (n == firstTouchID && n != secondTouchID)
            {
                if (StationaryShooting == false)
                {
                    Vector2 position = t.position;
                    mousePosM = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 30.0f));
                    touchButtonM.transform.position = mousePosM;
                    touchAreaM.transform.position = startPosM;
                    joyStickDirectionM = startPosM - mousePosM;
                    touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier);
                    // deltaPosition is in pixels per frame, so only a move faster than 8 pixels in
                    // one frame counts as a drag.
                    if (t.deltaPosition.magnitude > 8.0f)
                    {
                        Debug.DrawLine(mousePosM, startPosM);
                        moved = true;
                        firstFingerSwiped = true;
                        touchAreaM.gameObject.SetActive(true);
                        touchButtonM.gameObject.SetActive(true);
                    }
                }
                // Once the first finger is aiming, further movement steers the aim rather than the
                // joystick.
                if (StationaryShooting == true)
                {
                    mousePosF = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                    joyStickDirectionF = playerShip.GetComponent<Transform>().position - mousePosF;
                }
            }

            //the first input was detected to stop, and the second has moved
            if (n != firstTouchID && n == secondTouchID)
            {
                if (StationaryShooting == true)
                {
                    Vector2 position = t.position;
                    mousePosM2 = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 30.0f));
                    touchButtonM.transform.position = mousePosM2;
                    touchAreaM.transform.position = startPosM2;
                    joyStickDirectionM = startPosM2 - mousePosM2;
                    touchAreaM.transform.localScale = new Vector3(joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier, joyStickDirectionM.magnitude * scaleModifier);
                    if (t.deltaPosition.magnitude > 8.0f)
                    {
                        Debug.DrawLine(mousePosM2, startPosM2);
                        moved2 = true;
                        touchAreaM.gameObject.SetActive(true);
                        touchButtonM.gameObject.SetActive(true);
                    }
                }
                if (StationaryShooting != true && moved == true)
                {
                    mousePosF2 = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 30.0f));
                    joyStickDirectionF = playerShip.GetComponent<Transform>().position - mousePosF2;
                }
            }
            return;
        }
    }

    /// <summary>
    /// shoot stays true for about 0.1 seconds so other scripts polling it can see a tap.
    /// </summary>
    IEnumerator StartShooting()
    {
        //attempt to reset the shooting input quickly
        yield return new WaitForSeconds(0.1f);
        shoot = false;
        yield return null;
    }

    IEnumerator EndMoving()
    {
        //reset the movement bool
        yield return new WaitForSeconds(0.001f);
        moved = false;
        yield return null;
    }

    IEnumerator EndMoving2()
    {
        yield return new WaitForSeconds(0.001f);
        moved2 = false;
        yield return null;
    }

}
