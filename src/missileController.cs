/*
 * Steers a fired missile. After a kick opposite the joystick direction, it turns toward the enemy
 * nearest the Earth for timeLimit seconds counted only while it has a target. It then homes with a
 * proportional force each frame until it hits something or no enemy is left. theShoot runs all
 * these phases as one coroutine and calls FindClosestEnemy again whenever the target is gone. The
 * hit handler and the no-target branch both explode and pause the Earth's audio, which the homing
 * phase started.
 */
using UnityEngine;
using System.Collections;

public class missileController : MonoBehaviour
{

    
    Rigidbody rb;
    public float speed = 5;
    public GameObject target;
    public GameObject joystickController;
    public GameObject explosion;
    public GameObject targetSign;
    GameObject closest;
	GameObject earth;
    GameObject targetMarker;

    private Vector3 dir;
    private Vector3 lookSlerp;

    /// <summary>
    /// Steering gain: force = (desired velocity − current velocity) × kP.
    /// </summary>
    public float kP;
    private Vector3 desired_velocity;
    private Vector3 error;
    private Vector3 sForce;
    /// <summary>
    /// Aiming time left; counted down only in frames that have a target.
    /// </summary>
    public float timer;
    public float timeLimit = 0.5f;
    public ParticleSystem flame;
    public ParticleSystem smoke;
	
	private AudioSource aud;
	private AudioSource earthAudio;
	private bool audPlayed;
 

    void Start()
    {
        flame.emissionRate = 0f;
        smoke.emissionRate = 0f;
        aud = GetComponent<AudioSource>();
        target = FindClosestEnemy();

         earth = GameObject.Find("Earth960Tris");
        earthAudio = earth.GetComponent<AudioSource> ();


		


        joystickController = GameObject.Find("JoySticKMove");
        smoke = transform.FindChild("Torch (1)").gameObject.GetComponent<ParticleSystem>();
        flame = transform.FindChild("WhiteSmoke").gameObject.GetComponent<ParticleSystem>();
        rb = GetComponent<Rigidbody>();
        // Started with or without a target: theShoot waits for one.
        StartCoroutine(theShoot());
        // This runs after StartCoroutine, but theShoot first reads timer after its 0.4 s wait, so
        // the order holds.
        timer = timeLimit;
    }

    /// <summary>
    /// Measures from the Earth, not from the missile, using squared distance, which keeps the
    /// ordering without a square root. The result lives in the closest field, so a scan that finds
    /// nothing returns the previous result.
    /// </summary>
    GameObject FindClosestEnemy()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        earth = GameObject.Find("Earth960Tris");
        float distance = Mathf.Infinity;
        Vector3 position = earth.transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }

        return closest;


    }

    




    IEnumerator theShoot()
    {
        
        Vector3 fireDir = joystickController.GetComponent<JoyStickControllerMove>().joyStickDirectionF;
        // A one-off kick, the same at any frame rate.
        rb.AddForce(fireDir.normalized * -5f, ForceMode.Impulse);
        
        yield return new WaitForSeconds(.4f);

        // With no enemy left no marker is placed; the aiming loop below waits for one.
        if (target == null)
        {
            target = FindClosestEnemy();
        }
        if (target != null)
        {
            targetMarker = Instantiate(targetSign, target.transform.position, Quaternion.identity) as GameObject;
        }

        

        while (timer > 0)
        {
            if (target == null)
            {
                target = FindClosestEnemy();
                yield return null;
            }
            else
            {
                timer -= Time.deltaTime;
                dir = -transform.position + target.transform.position;
                // dirN is dir turned by −90°, and subtracting 90 more gives a z angle of dir's
                // angle − 180°. A target straight to the right, dir (1,0), gives −180°.
                Vector3 dirN = new Vector3(dir.y, -1 * dir.x, dir.z);
                Quaternion newRotation = Quaternion.Euler(0, 0, Mathf.Atan2(dirN.y, dirN.x) * Mathf.Rad2Deg - 90);
                // Covers a share of the turn each frame instead of snapping.
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 5);
                yield return null;
            }
        }
        yield return new WaitForSeconds(timer);
        while (true)
        {            
            if (target != null)
            {
                
                if (targetMarker != null)
                {
                    targetMarker.transform.position = target.transform.position;
                    
                }

                // Both emission rates ease toward 100 while homing.
                smoke.emissionRate = Mathf.Lerp(smoke.emissionRate, 100f, 2f * Time.deltaTime);
                flame.emissionRate = Mathf.Lerp(flame.emissionRate, 100f, 2f * Time.deltaTime);
				
				
				// audPlayed lets the missile sound and the Earth sound start only once.
				if (!aud.isPlaying && !audPlayed) 
				{
					aud.Play ();
					audPlayed = true;
					earthAudio.Play();


				}
				Debug.DrawLine(transform.position, target.transform.position);
				// For example, with speed 5, kP 2, the missile at rest and the target along +x,
				// the force is (10, 0, 0); it shrinks as the velocity nears the desired one.
				desired_velocity = (target.transform.position - transform.position).normalized * speed;
				error = desired_velocity - rb.velocity;
				sForce = error * kP;
				rb.AddForce(sForce, ForceMode.Force);
				// Faces the target with −z as up, then turns 90° about its own y axis.
				transform.LookAt(target.transform, Vector3.forward * -1);
				transform.Rotate(new Vector3(0, 90, 0),Space.Self);
                yield return null;
            }
            else
            {
                target = FindClosestEnemy();
                if (target == null)
                {
                    
                        // Destroy takes effect at the end of the frame, so the marker, explosion
                        // and audio steps below still run.
                        Destroy(gameObject);
                        if (targetMarker != null)
                            targetMarker.SetActive(false);
                        Instantiate(explosion, transform.position, Quaternion.identity);
					    earthAudio.Pause();
                        yield return null;
                }
                else
                {
                    
                    Debug.DrawLine(transform.position, target.transform.position);
                    desired_velocity = (target.transform.position - transform.position).normalized * speed;

                    error = desired_velocity - rb.velocity;

                    sForce = error * kP;
                    rb.AddForce(sForce, ForceMode.Force);
                    transform.LookAt(target.transform, Vector3.forward * -1);
                    transform.Rotate(new Vector3(0, 90, 0), Space.Self);
                    yield return null;
                }
            }
        }
                
    }

    /// <summary>
    /// Any Enemy contact explodes at the missile's position, removes the marker and pauses the
    /// Earth sound; this handler does not destroy the missile.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(targetMarker);
            earthAudio.Pause();

        }

    }
}
