using UnityEngine;

public class TutorialInstantiateLazer : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares one rate and the last Start to run decides it.
	/// </summary>
	public static float fireRate = 0.2f;
	private float nextFire;

	//assign the bullets to be loaded into the gun
	public GameObject projectile;
	public GameObject attachmentObject;
	public static int bulletUpgrade;

	//readjust the position of the bullet if required
	//usually in cases where the model moves
	public float correctionx;
	public float correctiony; 
	public float correctionz;
	
	//change preferences for fireate for each upgrade

    public GameObject sound;
    public AudioSource soot;

    bool mutedAtStart;
	
	// Use this for initialization
	void Start () {
		
		// Levels other than 0 to 3 keep the inspector projectile and the 0.2 rate.
		bulletUpgrade = PlayerPrefs.GetInt("BulletLevel");

        soot = sound.GetComponent<AudioSource>();
        mutedAtStart = soot.mute;

        if (bulletUpgrade == 0) {
		projectile = Resources.Load("Lazer") as GameObject;
		fireRate = 0.2f;
		}
		else if (bulletUpgrade == 1) {
		projectile = Resources.Load("Lazer2") as GameObject;
		fireRate = 0.15f;
		}
		else if (bulletUpgrade == 2) {
		projectile = Resources.Load("DoubleLazer") as GameObject;
		fireRate = 0.1f;
		}
		else if (bulletUpgrade == 3) {
		projectile = Resources.Load("HyperBeamEmpty") as GameObject;
		// At 0.01 seconds the gap is below most frame times, so this level fires about once per
		// frame.
		fireRate = 0.01f;
        }
    
	}
	
	// Update is called once per frame
	void Update () {
        // Only the top level plays the looping sound, and only while the left mouse button or a
        // touch is held.
        if (bulletUpgrade == 3 && Input.GetMouseButton(0)) {
            soot = sound.GetComponent<AudioSource>();
            soot.mute = false;
            if (!soot.isPlaying) {
            soot.Play();
            }
        }
        else {
        soot.mute = true;
        }
		//start the bullets going when the thing is true
		if (attachmentObject.GetComponent<TutorialPlayerScript>().shooting == true) {
			//start shooting method
			Invoke("shooting", 0.05f);
		}

	}

	private Vector3 pos;
	private Quaternion rot;
	void shooting() {
		//instantiate a bullet and define a rotation for it
		if (attachmentObject.GetComponent<TutorialPlayerScript>().shooting == true && Time.time > nextFire) {
			rot = attachmentObject.GetComponent<TutorialPlayerScript> ().newRotation;
			// Corrections are world axis offsets, not rotated with the ship.
			Instantiate (projectile, new Vector3(transform.position.x+correctionx,transform.position.y+correctiony,transform.position.z+correctionz), rot);
				nextFire = Time.time + fireRate;
		}
	}
}
