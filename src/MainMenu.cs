/*
 * Quits the application when called from a menu; the Editor ignores Application.Quit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void QuitGame()
    {
        Application.Quit();
    }
}
