using UnityEngine;

public class DestroyIfSingleChildIsNull : MonoBehaviour {

	public string childs1 = "Twin1";
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Transform childTransform1 = transform.FindChild(childs1);
		// Once the named child is gone, the parent adds one destroyed unit to the spawner and
		// removes itself.
		if(childTransform1 == null){
			GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits = GameObject.Find("meteor spawner").GetComponent<meteorSpawner>().destroyedUnits + 1;
			Destroy(gameObject);
		}
	}
}
