using UnityEngine;
using UnityEngine.UI;

public class InitialSceneScript : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        // Shows the splash scene for 2 seconds before loading the menu.
        Invoke("StartMainMenu", 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }


    
    public void StartMainMenu()
    {
        // Loads by build index, so the main menu must be scene 1 in the build settings.
        Application.LoadLevel(1);
    }

}
