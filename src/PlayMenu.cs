/*
 * Stores the chosen play mode, later used as a scene build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayMenu : MonoBehaviour
{
    public static int mode ;

    public void PlaysoloGame(){
    	mode =1;
    }    
    public void PlayMultiGame(){
    	mode =2;
    }
}
