using UnityEngine;
using UnityEngine.UI;

public class T_DetectShipInTarget : MonoBehaviour {

    public bool inArea;
    public Text tutorialTimer;
    public GameObject tutorialManager;
    /// <summary>
    /// Seconds the ship must stay in the zone; reset to 5 on exit, so leaving restarts the full
    /// wait.
    /// </summary>
    private float countDown=5f;

    // Use this for initialization
    void Start()
    {
        tutorialTimer.gameObject.SetActive(true);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }
    
    // Update is called once per frame
    void Update()
    {

        //if inArea = true display the timer then countDown. 
        if (inArea == true)
        {
            tutorialTimer.gameObject.SetActive(true);
            countDown -= Time.deltaTime;

            // "0" rounds to the nearest whole number, so 4.6 shows as 5 and the display reaches 0
            // at 0.5 seconds left.
            tutorialTimer.text = countDown.ToString("0");
        }

        //otherwise hide the timer
        else if (inArea == false)
        {
            tutorialTimer.gameObject.SetActive(false);
        }

        //if the countdown has reached 0 set the timer to false (hide it)
        //and set the stayedInCircle bool in the other script total true.
        //When this happens the player will move on with the tutorial.
        if (countDown <= 0)
        {
            tutorialTimer.gameObject.SetActive(false);
            ContinueTutorial();
        }
    }

    //when the player stays in the trigger area set inArea to true
    void OnTriggerStay(Collider other)
    {
        // OnTriggerStay only sets the flag; nothing clears it except OnTriggerExit, so inArea
        // stays true until the player leaves.
        if (other.tag == "Player")
        {
            inArea = true;
        }
    }
    
    //when the player leaves the trigger area, reset the countdown and set inArea to false
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inArea = false;
            countDown = 5f;
        }
    }

    //set the stayedInCircle to true in the other script so the player knows they've hit this spot
    void ContinueTutorial()
    {
        // Requires the tutorialManager object to carry a TutorialManager component, or this line
        // throws.
        tutorialManager.GetComponent<TutorialManager>().stayedInCirlce = true;
    }

}
