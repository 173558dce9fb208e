/*
 * Shows one character model at a time from charac and spins it while the left mouse button is
 * held. It keeps the pick, team name, mode and difficulty in static fields for later scenes, and
 * LaunchGame loads the scene whose build index PlayMenu set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectorMenu: MonoBehaviour
{   
    public GameObject[] charac;
    public Text teamnameInput;
    public static string TeamName;
    public static int selected = 0;
    public GameObject background;
    private Transform character;
    public static bool _1v1;
    public static int diff;
    public Dropdown modeDropdown;

    void Start()
    {
        // selected is static, so returning here reopens the last pick, while _1v1 and diff go back
        // to their defaults.
        charac[selected].SetActive(true);
        _1v1=true;
        diff=1;
    }

    void Update(){
        if(Input.GetMouseButton(0)){
            charac[selected].transform.Rotate(new Vector3(0,Input.GetAxis("Mouse X")*5,0));
        }
    }
    
    public void Selector(int index){
        charac[selected].transform.SetPositionAndRotation(charac[selected].transform.position, new Quaternion(0f, 180f, 0f, 0f));
        // An out-of-range or unchanged index leaves the current model shown.
        if(index!=selected && index>=0 && index<charac.Length){
            charac[selected].SetActive(false);
            selected=index;
            charac[selected].SetActive(true);
        }
    }

    public void LaunchGame(){
        TeamName = teamnameInput.text;
        background.SetActive(true);
        SceneManager.LoadScene(PlayMenu.mode);     
    }

    public void Back(){
        Selector(0);
    }

    public void ChangeMode(int mode){
        // Dropdown index 0 means one versus one, and any other index clears it.
        if (mode==0){
            _1v1 = true;
        }else{
            _1v1 = false;
        }
    }

    public void ChangeDiff(int dif){
        diff = dif;
    }
}
