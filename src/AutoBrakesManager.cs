using UnityEngine;

public class AutoBrakesManager : MonoBehaviour {
    public float autoBrakesLevel;
    public GameObject playerShip;
    public float drag;
    public float RD;

    // Use this for initialization
    void Start () {

        // A missing key reads as 0 and takes the last branch. The stored value is a float compared
        // exactly against 1, 2 and 3.
        autoBrakesLevel = PlayerPrefs.GetFloat("AutoBrakesLevel");
        // A stronger brake level gives lower joystick thrust: 1 → 100, 2 → 65, 3 → 30, and
        // anything else → 150.
        if (autoBrakesLevel == 1)
        {
            // this is full level
            playerShip.GetComponent<Gravity>().joystickThrust = 100;
        }
        else if (autoBrakesLevel == 2)
        {
            // medium break level
            playerShip.GetComponent<Gravity>().joystickThrust = 65;

        }
        else if (autoBrakesLevel == 3)
        {
            playerShip.GetComponent<Gravity>().joystickThrust = 30;

        }
        else
        {
            // this is no brakes at all
            playerShip.GetComponent<Gravity>().joystickThrust = 150;

        }

    }

    // Update is called once per frame
    void Update () {
	   
	}
}
