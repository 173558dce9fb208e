using UnityEngine;

public class SpawnPlayer : MonoBehaviour
{   
    public GameObject[] charac;

    void Start()
    {
        FindObjectOfType<AudioManager>().Stop("Theme");
        FindObjectOfType<AudioManager>().Play("Game");
        Cursor.lockState = CursorLockMode.Locked; //Verouiller le curseur au centre de l'ecran
        Cursor.visible = false; // Rend le curseur invisible
        // Pausing and the end of a match both leave the time scale at 0, so it is restored here.
        Time.timeScale = 1f; // Reprend le temps
        charac[SelectorMenu.selected].SetActive(true);
    }
}
