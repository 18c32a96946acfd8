/*
 * Runs a scripted tutorial. Start launches one long coroutine that shows text and fakes taps and
 * swipes by writing fields on a JoyStickControllerMove component, then ends by showing a target
 * circle. After that, Update polls flags and the spawn markers, which count only once no object
 * tagged Enemy remains, and launches each follow-up coroutine once. The stages chain from the
 * circle to a meteor, a comet, a second circle, then Earth and a wave, and finally a reload of
 * scene 0. Disabling the component stores a tutorialPlayed preference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

	public GameObject meteor;
    public GameObject comet;
    public GameObject earth;
    public GameObject halo1;

    public Text TutorialText;
    public Image tutorialArrow;
    public GameObject playerShip;
    public GameObject targetLocation;
    public GameObject targetLocation2;

    public GameObject handPointer;
    public GameObject joystickContoller;
    public GameObject joystickMove;
    public GameObject touchArea;
    public GameObject touchBlock;
    public GameObject tapHand;
    public GameObject tapHand2;
    public GameObject watchingtext;

    /// <summary>
    /// Set through StayedInCircle; once true, Update starts the meteor stage.
    /// </summary>
    public bool stayedInCirlce;
    /// <summary>
    /// Nothing in this class sets this; it has to be set from outside for the Earth stage to begin.
    /// </summary>
    public bool awayFromCenter;

    /// <summary>
    /// These five flags guard the follow-up coroutines; Update runs every frame while the trigger
    /// conditions stay true, so without them a stage would restart each frame.
    /// </summary>
    bool isContinueTutorialActive;
    bool isContinueTutorialActive1;
    bool isContinueTutorialActive2;
    bool isContinueTutorialActive3;
    bool isContinueTutorialActive4;

    /// <summary>
    /// Set when the matching enemies are instantiated; combined with no Enemy-tagged object
    /// remaining, each one marks that stage as cleared.
    /// </summary>
    bool spawnedMeteor;
    bool spawnedComet;
    bool spawnedWave;

    /// <summary>
    /// Seconds of idle time after each scripted tap in TapShoot.
    /// </summary>
    float tapPause = 0.8f;
	// Use this for initialization
	void Start () {

        StartCoroutine(Tutorial());
        isContinueTutorialActive = false;

	}
	
	// Update is called once per frame
	void Update () {
        // The debug line draws only in the editor's Scene view and has no effect on play.
        Debug.DrawLine(playerShip.transform.position, tapHand.transform.position);

        if (stayedInCirlce && !isContinueTutorialActive)
        {
            StartCoroutine(ContinueTutorial());
            isContinueTutorialActive = true;
        }

        // FindWithTag searches the scene on every frame this check reaches, so the stage advances
        // only once every Enemy-tagged object is gone.
        if (spawnedMeteor && !isContinueTutorialActive1 && GameObject.FindWithTag("Enemy") == null)
        {
            StartCoroutine(ContinueTutorial1());
            isContinueTutorialActive1 = true;

        }
        if (spawnedComet && !isContinueTutorialActive2 && GameObject.FindWithTag("Enemy") == null)
        {
            StartCoroutine(ContinueTutorial2());
            isContinueTutorialActive2 = true;
        }
        // Unlike the enemy stages, this one does not wait for the scene to be clear of enemies.
        if (awayFromCenter && !isContinueTutorialActive3)
        {
            StartCoroutine(ContinueTutorial3());
            isContinueTutorialActive3 = true;
        }
        if (spawnedWave && !isContinueTutorialActive4 && GameObject.FindWithTag("Enemy") == null)
        {
            StartCoroutine(ContinueTutorial4());
            isContinueTutorialActive4 = true;
        }


    }

    public IEnumerator Tutorial()
    {

       


        // Player touch is blocked while the tutorial feeds scripted input; it is allowed again
        // before the recoil demonstration.
        joystickContoller.GetComponent<JoyStickControllerMove>().allowTouch = false;

        TutorialText.text = "This is your ship";

        tutorialArrow.gameObject.SetActive(true);

        // The third argument ignores time scale, so the fade runs even if time is slowed.
        tutorialArrow.CrossFadeAlpha(220f, .2f, true);

        yield return new WaitForSeconds(3f);

        tutorialArrow.CrossFadeAlpha(0f, .2f, true);
        tutorialArrow.gameObject.SetActive(false);
        TutorialText.text = "Tap any where to start shooting..";
        yield return  new WaitForSeconds (2f);
        TutorialText.text = "The ship will fire in the direction of your touch";


        // Yielding a started coroutine waits until it finishes, so each demonstration completes
        // before the next text appears.
        yield return StartCoroutine(TapShoot());
        TutorialText.text = "You can tap or keep pressing to fire continously";
        yield return StartCoroutine(StationaryShooting());


        TutorialText.text = "To move your ship, swipe anywhere on the screen";

        yield return new WaitForSeconds(4f);

        TutorialText.text = "Then use this joystick to move your ship";
        Rigidbody rb = playerShip.GetComponent<Rigidbody>();

        // The body is made non-kinematic so that forces from firing and moving can move it; the
        // constraints keep it in the Z plane, turning only about Z.
        rb.isKinematic = false;
        
        rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        yield return StartCoroutine(MoveHand());

        yield return new WaitForSeconds(3f);

        TutorialText.text = "You can move and fire at the same time";

        // Firing thrust is zeroed for the combined demonstration, so any push comes only from the
        // swipe; it is set to 150 afterwards.
        playerShip.GetComponent<TutorialPlayerScript>().joystickThrust = 0f;
        yield return StartCoroutine(Both());

        yield return new WaitForSeconds(3f);

        playerShip.GetComponent<TutorialPlayerScript>().joystickThrust = 150f;

        TutorialText.text = "But..You are floating in space!";
        yield return new WaitForSeconds(3f);

        TutorialText.text = "Shooting will push you back in the opposite direction. TRY IT!";
        // From here real touches control the ship.
        joystickContoller.GetComponent<JoyStickControllerMove>().allowTouch = true;

        watchingtext.SetActive(false);

        yield return new WaitForSeconds(5f);

        TutorialText.text = "To slow down or stop, release your finger";
        yield return new WaitForSeconds(5f);
        TutorialText.text = "Now, try to keep your ship inside the circled area for 5 seconds";
        
        // The script now waits for StayedInCircle to be called before it continues.
        targetLocation.gameObject.SetActive(true);
        

    }


        /// <summary>
        /// Four scripted taps at fixed world points; each fires for 0.2 s, keeps the hand shown 0.5
        /// s more, then waits tapPause seconds before the next tap.
        /// </summary>
        IEnumerator TapShoot()
        {

        yield return new WaitForSeconds(1f);
        tapHand.SetActive(true);

        tapHand.transform.position = new Vector3(12f,0f,0f);
        // The aim vector is ship minus tap, and TutorialPlayerScript pushes along it, away from
        // the tap. With the ship at the origin, a tap at (12,0,0) gives (-12,0,0).
        joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand.transform.position + playerShip.transform.position;
        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = true;

        yield return new WaitForSeconds(.2f);

        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = false;

        yield return new WaitForSeconds(.5f);
        tapHand.SetActive(false);
        yield return new WaitForSeconds(tapPause);

        tapHand.SetActive(true);

        tapHand.transform.position = new Vector3(12f, 5f, 0f);
        joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand.transform.position + playerShip.transform.position;
        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = true;

        yield return new WaitForSeconds(.2f);

        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = false;

        yield return new WaitForSeconds(.5f);
        tapHand.SetActive(false);
        yield return new WaitForSeconds(tapPause);

        tapHand.SetActive(true);

        tapHand.transform.position = new Vector3(0f, 6f, 0f);
        joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand.transform.position + playerShip.transform.position;
        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = true;

        yield return new WaitForSeconds(.2f);

        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = false;

        yield return new WaitForSeconds(.5f);
        tapHand.SetActive(false);
        yield return new WaitForSeconds(tapPause);

        tapHand.SetActive(true);

        tapHand.transform.position = new Vector3(-12f, -5f, 0f);
        joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand.transform.position + playerShip.transform.position;
        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = true;

        yield return new WaitForSeconds(.2f);

        joystickContoller.GetComponent<JoyStickControllerMove>().shoot = false;

        yield return new WaitForSeconds(.5f);
        tapHand.SetActive(false);
        yield return new WaitForSeconds(tapPause);








    }

    /// <summary>
    /// Holds StationaryShooting on for about six seconds of frame time and re-aims at tapHand2
    /// every frame, so the aim follows if the hand or the ship moves.
    /// </summary>
    IEnumerator StationaryShooting()
    {

        yield return new WaitForSeconds(1f);
        tapHand2.SetActive(true);

        

        
        // The loop stops on the first frame that the remaining time reaches zero or below.
        float timer2 = 6f;
        while(timer2 > 0)
        {
            timer2 = timer2 - Time.deltaTime;

            joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand2.transform.position + playerShip.transform.position;
            joystickContoller.GetComponent<JoyStickControllerMove>().StationaryShooting = true;
            yield return null;

        }
        joystickContoller.GetComponent<JoyStickControllerMove>().StationaryShooting = false;
        tapHand2.SetActive(false);

        yield return null;
        

    }




    /// <summary>
    /// Fakes a joystick swipe for about six seconds; the objects it switches on are switched off
    /// again and moved is cleared at the end.
    /// </summary>
    IEnumerator MoveHand()

    {
        handPointer.SetActive(true);

        float timer = 6f;

        touchArea.SetActive(true);
        joystickMove.SetActive(true);
        touchBlock.SetActive(true);
        

        // touchArea stays pinned where the hand pointer started, so each move vector runs from the
        // pointer's previous-frame position, set below, back to that start point.
        touchArea.transform.position = handPointer.transform.position;

        while(timer > 0 )
        {
            timer = timer - Time.deltaTime;

            // On the first pass joystickMove is still at its own position; the vector only
            // reflects the hand pointer from the second frame on.
            Vector3 joyStickDirectionM = touchArea.transform.position - joystickMove.transform.position;
            joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionM = joyStickDirectionM;
            joystickContoller.GetComponent<JoyStickControllerMove>().moved = true;
            joystickMove.transform.position = handPointer.transform.position;
            // The ring grows with swipe length, 0.7 per unit of distance; a distance of 2 gives a
            // scale of 1.4.
            touchArea.transform.localScale = new Vector3( joyStickDirectionM.magnitude*0.7f, joyStickDirectionM.magnitude * 0.7f, joyStickDirectionM.magnitude * 0.7f);

            yield return null;
        }

        handPointer.SetActive(false);
        touchArea.SetActive(false);
        joystickMove.SetActive(false);
        touchBlock.SetActive(false);

        // Clearing moved ends the movement branch in TutorialPlayerScript.
        joystickContoller.GetComponent<JoyStickControllerMove>().moved = false;

    }

    /// <summary>
    /// Runs the firing and swipe demonstrations together in a single loop, so the ship turns, fires
    /// and moves on every frame.
    /// </summary>
    IEnumerator Both()
    {

        tapHand2.SetActive(true);
        handPointer.SetActive(true);

        float timer = 6f;

        touchArea.SetActive(true);
        joystickMove.SetActive(true);
        touchBlock.SetActive(true);


        touchArea.transform.position = handPointer.transform.position;

        while (timer > 0)
        {
            timer = timer - Time.deltaTime;

            joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionF = -tapHand2.transform.position + playerShip.transform.position;

            Debug.DrawLine(tapHand2.transform.position, playerShip.transform.position);

            joystickContoller.GetComponent<JoyStickControllerMove>().StationaryShooting = true;

            Vector3 joyStickDirectionM = touchArea.transform.position - joystickMove.transform.position;
            joystickContoller.GetComponent<JoyStickControllerMove>().joyStickDirectionM = joyStickDirectionM;
            joystickContoller.GetComponent<JoyStickControllerMove>().moved = true;
            joystickMove.transform.position = handPointer.transform.position;
            touchArea.transform.localScale = new Vector3(joyStickDirectionM.magnitude * 0.7f, joyStickDirectionM.magnitude * 0.7f, joyStickDirectionM.magnitude * 0.7f);

            yield return null;
        }

        handPointer.SetActive(false);
        touchArea.SetActive(false);
        joystickMove.SetActive(false);
        touchBlock.SetActive(false);

        joystickContoller.GetComponent<JoyStickControllerMove>().moved = false;
        // Both input flags are cleared so the ship stops firing and moving once the demonstration
        // ends.
        joystickContoller.GetComponent<JoyStickControllerMove>().StationaryShooting = false;
        tapHand2.SetActive(false);

    }


    /// <summary>
    /// Hides the first circle and, after the messages, spawns the meteor; spawnedMeteor lets Update
    /// see when it has been destroyed.
    /// </summary>
    public IEnumerator ContinueTutorial()
    {
        isContinueTutorialActive = true;

        targetLocation.gameObject.SetActive(false);
        TutorialText.text = "Great! Now that you know the basics of control";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Let's start saving Earth!";
        yield return new WaitForSeconds(3f);
        TutorialText.text = "Get ready, a stray Meteor is coming. Shoot at it!";
        yield return new WaitForSeconds(1f);
        SpawnFirstMeteor();


    }
    /// <summary>
    /// Starts once the meteor is cleared and ends by spawning the comet, which arms the next enemy
    /// check.
    /// </summary>
    public IEnumerator ContinueTutorial1()
    {

        isContinueTutorialActive1 = true;
        TutorialText.text = "Good shooting!";
        
        yield return new WaitForSeconds(4f);

        TutorialText.text = "That was a Meteor, they're fast but big,Easy to shoot";

        yield return new WaitForSeconds(4f);

        TutorialText.text = "Comets are tricky, they're big and slow..";
        yield return new WaitForSeconds(4f);
        TutorialText.text = "But once hit, they split to smaller & faster comets";
        yield return new WaitForSeconds(4f);
        TutorialText.text = "Here comes a Comet. Shoot at it..";
        yield return new WaitForSeconds(1f);
        TutorialText.text = "And all what remains of it!";

        SpawnFirstComet();




    }
    /// <summary>
    /// Shows the second circle; the next stage waits on awayFromCenter.
    /// </summary>
    public IEnumerator ContinueTutorial2()
    {
        isContinueTutorialActive2 = true;

        TutorialText.text = "You're getting better & better! ";

        yield return new WaitForSeconds(4f);

        TutorialText.text = "As you advance, you'll discover new & More challenging hazards";
        yield return new WaitForSeconds(4f);
        TutorialText.text = "Now move to the circled area,Stay there for 5 seconds";
        targetLocation2.gameObject.SetActive(true);
        
        
       
    }
    public IEnumerator ContinueTutorial3()
    {

        isContinueTutorialActive3 = true;
        // The second circle is hidden as soon as this stage starts.
        targetLocation2.gameObject.SetActive(false);

        TutorialText.text = "Good job! Now let me introduce you to mother Earth ";
        yield return new WaitForSeconds(1f);

        earth.SetActive(true);
        // Activating an object does not re-enable components that were disabled on it, so the
        // collider and the first MeshRenderer found in it or its children are enabled here as
        // well.
        earth.GetComponent<Collider>().enabled = true;
        earth.GetComponentInChildren<MeshRenderer>().enabled = true;
        halo1.SetActive(true);

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Don't let earth get hit!";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Don't let an asteroid hit your ship!";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "If your ship hits earth..";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "It will automatically blast away from it..";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Careful not to lose control!";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Now try your first Wave!";

        // spawnedWave arms the last enemy check in Update.
        SpawnFirstWave();
        

    }

    public IEnumerator ContinueTutorial4()
    {

        isContinueTutorialActive4 = true;
        TutorialText.text = "Good shooting!Now you are a pro!";

        yield return new WaitForSeconds(3f);

        TutorialText.text = "Remember, you get coins for each enemy you destroy..";

        yield return new WaitForSeconds(4f);

        TutorialText.text = "Use them to upgrade your ships and weapons!";
        yield return new WaitForSeconds(4f);
        // With the wait before it, this message stays up for 8 seconds.
        yield return new WaitForSeconds(4f);

        TutorialText.text = "Now captain , Go back to the main menu and start a new game ";
        yield return new WaitForSeconds(4f);


        // Loads the first scene in the build settings; unloading this scene disables this
        // component, which also runs OnDisable.
        Application.LoadLevel(0);
        

    }
    /// <summary>
    /// The enemy is placed at a fixed point to the right of the origin; the flag is set right away,
    /// so Update starts watching for it to be cleared.
    /// </summary>
    public void SpawnFirstMeteor()
    {
       Instantiate(meteor, new Vector3(18.2f, 0f, 0f), Quaternion.identity);
        spawnedMeteor = true;

    }
    public void SpawnFirstComet()
    {
        Instantiate(comet, new Vector3(5f, 11.2f, 0f), Quaternion.identity);
        spawnedComet = true;

    }
    public void SpawnFirstWave()
    {
        // The wave is a comet, a meteor and a second comet, with the first two placed at the same
        // points used by the earlier single spawns.
        Instantiate(comet, new Vector3(18.2f, 0f, 0f), Quaternion.identity);
        Instantiate(meteor, new Vector3(5f, 11.2f, 0f), Quaternion.identity);
        Instantiate(comet, new Vector3(-18.2f, 11.2f, 0f), Quaternion.identity);
        spawnedWave = true;

    }
    /// <summary>
    /// Public entry used by other objects to report that the ship held position in the first
    /// circle.
    /// </summary>
    public void StayedInCircle()
    {
        stayedInCirlce = true;

    }

    /// <summary>
    /// OnDisable runs whenever the component is disabled or destroyed, scene changes included, so
    /// the preference is set on any exit from this scene.
    /// </summary>
    private void OnDisable()
    {
        PlayerPrefs.SetInt("tutorialPlayed", 1);
        Debug.Log("tutorial was finished");
    }







}
