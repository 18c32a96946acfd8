/*
 * Oscillates the object's local Y along a sine wave each frame, keeping local X and Z unchanged.
 */
using UnityEngine;

public class VibratingChildController : MonoBehaviour {

    Vector3 vLastPos;
    float fTime = 10;
    public float CurveSpeed = 1000;
    public float Amplitude = 1000;
    public float sinY;
    Transform myTransform;
    
    // Use this for initialization
    void Start () {
        myTransform = transform;
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Phase advances by CurveSpeed radians per second, independent of frame rate.
        fTime += Time.deltaTime * CurveSpeed;
        // Result ranges from -Amplitude to +Amplitude.
        sinY = Amplitude * Mathf.Sin(fTime);
        
        myTransform.localPosition = new Vector3 (myTransform.localPosition.x, sinY, myTransform.localPosition.z);
    }
}
