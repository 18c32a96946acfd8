/*
 * Turns one finger into an on-screen fire stick when the saved control mode is 1. The first finger
 * to touch down while no finger is tracked becomes the stick, and its world point at depth 30
 * becomes the anchor. While that finger moves, the stick object follows it and the touch area sits
 * at the anchor, scaled to the drag length. joyStickDirection holds anchor minus finger. In any
 * other mode both visuals stay hidden.
 */
using UnityEngine;

public class JoyStickControllerFire : MonoBehaviour {


    private Transform mytransform;
    private Vector3 mousePos;
    public GameObject touchArea;
    public GameObject touchButton;
    public float scaleModifier = 1f;
    private Vector3 initialPos;
    public Vector3 joyStickDirection;
    private int controlCache;
    /// <summary>
    /// A value of -1 means no finger holds the stick, since Input fingerIds start at 0.
    /// </summary>
    private int fireID = -1;

    // Use this for initialization
    void Start()
    {
        mytransform = transform;
        // The mode is read only once, so a change to ControlMode takes effect only after the
        // object starts again.
        controlCache = PlayerPrefs.GetInt("ControlMode");

    }

    // Update is called once per frame
    void Update()
    {
        
        
		
		//Controls
        if (controlCache == 1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                
                // A finger that lands while no other holds the stick takes it and sets its anchor.
                if (Input.GetTouch(i).phase == TouchPhase.Began && fireID == -1)
                {
                    
                    Debug.Log("touch detected");
                    fireID = Input.GetTouch(i).fingerId;
                    Vector2 touchPosition = Input.touches[i].position;
                    initialPos = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, 30));
					
                }
                
                // Other fingers neither move nor hide the stick.
                if (Input.GetTouch(i).fingerId != fireID)
                {
                    continue;
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    // On Ended the same pass still reaches the check below and falls to the else
                    // branch, which hides the stick.
                    fireID = -1;
                }
			
                // A finger that is not moving still keeps the stick shown when the anchor's world
                // x is below 0.
                if (Input.GetTouch(i).phase == TouchPhase.Moved || (Input.GetTouch(i).phase != TouchPhase.Ended && initialPos.x < 0))
                {
                    
                    Debug.Log("touch detected2");
					
                    Vector2 touchPosition = Input.touches[i].position;
				
                    touchArea.gameObject.SetActive(true);
                    touchButton.gameObject.SetActive(true);
                   mousePos = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, 30));
                   mytransform.position = mousePos;
			       


                    touchArea.transform.position = initialPos;
                    
                    // With anchor (-5,0,0) and finger (-3,1,0), this gives (-2,-1,0) with length
                    // about 2.24. With scaleModifier 1, the touch area is scaled to 2.24 on each
                    // axis.
                    joyStickDirection = initialPos - mousePos;
                   
                    Debug.DrawLine(initialPos, mousePos);
                    touchArea.transform.localScale = new Vector3(joyStickDirection.magnitude * scaleModifier, joyStickDirection.magnitude * scaleModifier, joyStickDirection.magnitude * scaleModifier);
                }
                else
                {
                    touchArea.gameObject.SetActive(false);
                    touchButton.gameObject.SetActive(false);
                }
                
                

            }
        }
        else
        {
            touchArea.gameObject.SetActive(false);
            touchButton.gameObject.SetActive(false);
        }

    }

   
}
