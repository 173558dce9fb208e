/*
 * Activates the selected character and exposes it statically as AI.
 */
using UnityEngine;

public class SpawnAI : MonoBehaviour
{   
    public GameObject[] charac;
    public static GameObject AI;

    void Start()
    {
        charac[SelectorMenu.selected].SetActive(true);
        AI = charac[SelectorMenu.selected];
    }
}
