using UnityEngine;
using UnityEngine.UI;

public class InitialSceneScript : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        // Shows the splash scene for 2 seconds, then loads scene 1.
        Invoke("StartMainMenu", 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }


    
    public void StartMainMenu()
    {
        // Loads by build index: scene 1.
        Application.LoadLevel(1);
    }

}
