using UnityEngine;

public class cometTailrotation : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Negated so the tail faces opposite the comet's travel.
		Vector3 dir = GetComponentInParent<CometController>().direction * -1;
		transform.rotation = Quaternion.LookRotation(dir.normalized);
	}

}
