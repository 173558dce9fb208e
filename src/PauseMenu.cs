using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static, so the paused state is shared by every instance; Quit clears it before leaving.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    static bool IsPaused = false;
    bool device;

    void Start(){
        // Device 0 is the choice that shows the key panel in SettingsMenu; with it Escape pauses,
        // otherwise the InputManager.pause key does.
        device = PlayerPrefs.GetInt("Device") == 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(Timer.InGame){
            if(Input.GetKeyDown(device ? KeyCode.Escape : InputManager.pause)){
                if(IsPaused){
                    Resume();
                }else{
                    Pause();
                }
            }
        }
    }

    public void Resume(){
        FindObjectOfType<AudioManager>().Play("ButtonSound");
        Cursor.lockState = CursorLockMode.Locked; //Le verouille au centre de l'ecran
        Cursor.visible = false; // rend le curseur invisible
    
    	pauseMenu.SetActive(false);
    	Time.timeScale = 1f;
    	IsPaused = false;
    }

    void Pause(){
        FindObjectOfType<AudioManager>().Play("Pause");
        Cursor.lockState = CursorLockMode.None; //Libere le verrou
        Cursor.visible = true; // rend le curseur visible
    
    	pauseMenu.SetActive(true);
    	// A time scale of 0 makes Time.deltaTime 0, which also freezes the Timer countdown.
    	Time.timeScale = 0f;
    	IsPaused = true;
    }

    public void Quit(){
        FindObjectOfType<AudioManager>().Play("ConfirmButton");
        // Time scale is global and survives scene loads, so it is reset before leaving.
        Time.timeScale = 1f;
        IsPaused = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 1);
        FindObjectOfType<AudioManager>().Stop("Game");
        FindObjectOfType<AudioManager>().Play("Theme");
    }
}
