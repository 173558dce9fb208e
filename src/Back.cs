using UnityEngine;
using UnityEngine.SceneManagement;

//This script is called when the player wants to get back to the menu UI
public class Back : MonoBehaviour
{

    /// <summary>
    /// Reparenting under a new root puts this object in the active scene, so loading scene 0
    /// destroys it along with that scene.
    /// </summary>
    public void GoBack()
    {
        //Create an empty gameObject
        GameObject root = new GameObject();
        //Make it the parent of the object that holds this script
        gameObject.transform.parent = root.transform;
        // The end of a match leaves the time scale at 0, and it survives scene loads.
        Time.timeScale = 1f;
        //Load the first scene, that is the menuUI
        SceneManager.LoadScene(0);

    }
}
