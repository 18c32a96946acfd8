/*
 * Looks up both named children every frame. Once both are gone, it adds one to the meteor
 * spawner's destroyedUnits and destroys this parent.
 */
using UnityEngine;

public class DestroyIfChildIsNull : MonoBehaviour {

	public string childs1 = "Twin1";
	public string childs2 = "Twin2";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Transform childTransform1 = transform.FindChild(childs1);
		Transform childTransform2 = transform.FindChild(childs2);
		if(childTransform1 == null && childTransform2 == null){
			GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits + 1;
			Destroy(gameObject);
		}
	}
}
