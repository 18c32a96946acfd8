using UnityEngine;

/// <summary>
/// The game ship's gun: fires the bullet of the "BulletLevel" upgrade while Gravity is shooting,
/// counts the shots, and with the "RktLevel" upgrade also launches homing missiles while
/// shooting (level 1 every 3 s, level 2 every 2 s, level 3 every 1 s; level 0 none).
/// </summary>
public class instantiateLazer : MonoBehaviour {

	/// <summary>
	/// Static, so HyperBeam can change it; Start sets it from the bullet level.
	/// </summary>
	public static float fireRate = 0.2f;
	private float nextFire;

	public GameObject projectile;
	public GameObject attachmentObject;
	public GameObject missile;
	public GameObject sound;
	public float shotsFired;

	private int bulletUpgrade;
	private AudioSource beamSound;
	private float missileInterval;
	private float nextMissile;

	// Use this for initialization
	void Start () {

		// Levels other than 0 to 3 keep the inspector projectile and the 0.2 rate.
		bulletUpgrade = PlayerPrefs.GetInt("BulletLevel");
		beamSound = sound.GetComponent<AudioSource>();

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
			fireRate = 0.01f;
		}

		// 0 leaves missileInterval at 0, which means no missiles.
		float rktLevel = PlayerPrefs.GetFloat("RktLevel");
		if (rktLevel >= 1) {
			missileInterval = 4 - Mathf.Min(rktLevel, 3);
		}
		nextMissile = Time.time + missileInterval;
	}

	// Update is called once per frame
	void Update () {
		bool isShooting = attachmentObject.GetComponent<Gravity>().shooting;

		// Only the top level plays the looping hyper-beam sound, and only while shooting.
		if (bulletUpgrade == 3 && isShooting) {
			beamSound.mute = false;
			if (!beamSound.isPlaying) {
				beamSound.Play();
			}
		}
		else {
			beamSound.mute = true;
		}

		if (isShooting) {
			Invoke("shooting", 0.05f);

			if (missileInterval > 0 && Time.time > nextMissile) {
				Instantiate(missile, transform.position, Quaternion.identity);
				nextMissile = Time.time + missileInterval;
			}
		}
	}

	void shooting () {
		Gravity gravity = attachmentObject.GetComponent<Gravity>();
		if (gravity.shooting && Time.time > nextFire) {
			Instantiate(projectile, transform.position, gravity.newRotation);
			shotsFired++;
			nextFire = Time.time + fireRate;
		}
	}
}
