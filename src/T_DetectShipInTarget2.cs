using UnityEngine;
using UnityEngine.UI;

public class T_DetectShipInTarget2 : MonoBehaviour {

    public bool inArea;
    public Text tutorialTimer;
    public GameObject tutorialManager;
    /// <summary>
    /// Same 5 second hold as the first target zone, restored on exit.
    /// </summary>
    private float countDown = 5f;

    // Use this for initialization
    void Start () {
        tutorialTimer.gameObject.SetActive(true);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }
	
	// Update is called once per frame
	void Update () {

        //when the player is in the area, activate the timer
        //and count down.
        if (inArea == true)
        {
            tutorialTimer.gameObject.SetActive(true);
            countDown -= Time.deltaTime;
            tutorialTimer.text = countDown.ToString("0");
        }

        //otherwise hide the timer
        else if (inArea == false)
        {
            tutorialTimer.gameObject.SetActive(false);
        }

        //when the countdown reaches 0, hide the timer and
        //set this trigger number total true.
        if (countDown <= 0)
        {
            tutorialTimer.gameObject.SetActive(false);
            ContinueTutorial();
        }

    }

    //check when the player has entered the area/trigger and set the inArea bool to true
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            inArea = true;
        }
    }

    //if the player exits the area "turn off" the bool and
    //reset the timer.
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inArea = false;
            countDown = 5f;
        }
    }

    //set this trigger total true. The player can now move on with the tutorial
    void ContinueTutorial()
    {
        // Differs from the first zone only in which TutorialManager flag it raises.
        tutorialManager.GetComponent<TutorialManager>().awayFromCenter = true;
    }
}
