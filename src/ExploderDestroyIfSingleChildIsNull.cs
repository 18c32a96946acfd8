/*
 * Once the named child is gone, spawns cometExplosion at this position, adds one to the meteor
 * spawner's destroyedUnits and destroys this object.
 */
using UnityEngine;

public class ExploderDestroyIfSingleChildIsNull : MonoBehaviour {

	public string childs1 = "Twin1";
	public GameObject cometExplosion;
	bool spawnedExplosion;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Transform childTransform1 = transform.FindChild(childs1);

		if(childTransform1 == null && !spawnedExplosion){
			//spawn Explosion
			SpawnExplosion();
		}
	}

	void SpawnExplosion(){
		// Setting the flag first stops later frames from spawning a second explosion before Unity
		// finishes the destruction.
		spawnedExplosion = true;
		Instantiate(cometExplosion, transform.position, Quaternion.identity);
		DestroySelf();

	}

	void DestroySelf(){
		GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits + 1;
		Destroy(gameObject);
	}
}
