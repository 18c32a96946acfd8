using UnityEngine;
using UnityEngine.UI;

public class HyperBeam : MonoBehaviour
{
   
    public float speed;
    public GameObject explosion;

    // Use this for initialization
    void Start()
    {
        // The beam lives 0.2 s; at speed 50 it travels about 10 units.
        Destroy(this.gameObject, 0.2f);
        // Changes the shared static fire rate on each beam spawn, so it affects every later shot.
        instantiateLazer.fireRate = 0.03f;
        speed = 50;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, -1, 0) * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
