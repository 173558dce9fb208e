/*
 * Counts a three-minute match down each frame, shows snow at ten seconds and plays a sound for
 * each of the last seconds. At zero it freezes time, frees the cursor and shows the winner. The
 * static InGame flag lets PauseMenu pause only while the match runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public static bool InGame = true;
    public GameObject neige;
    public Text time;
    public GameObject end;
    public Text winner;

    private int min;
    private float sec;
    private float timer;
    void Start()
    {
        timer = 180f;
    }

    // Update is called once per frame
    void Update()
    {
        // The whole second before this frame: each countdown sound plays once, as its second begins.
        int last = (int)timer;
        timer -= Time.deltaTime;
        if(timer > 0){
            // This check has no last-second guard, so SetActive runs on every frame within that
            // second.
            if((int)timer == 10){
                neige.SetActive(true);
            }if((int)timer == 3 && last != 3){
                FindObjectOfType<AudioManager>().Play("3");
            }if((int)timer == 2 && last != 2){
                FindObjectOfType<AudioManager>().Play("2");
            }if((int)timer == 1 && last != 1){
                FindObjectOfType<AudioManager>().Play("1");
            }if((int)timer == 0 && last != 0){
                FindObjectOfType<AudioManager>().Play("0");
            }
            // Example: timer 125.4 gives min 2 and sec 5.4, shown as "2 : 5".
            sec = timer%60;
            min = (int)timer / 60;
        }else{
            // With timeScale 0, deltaTime stays 0, so this branch reruns every frame and the
            // display keeps its last min and sec.
            InGame = false;
            Cursor.lockState = CursorLockMode.None; //Le libere
            Cursor.visible = true; // rend le curseur visible
            Time.timeScale = 0f;
            if(BallController.score2 > BallController.score1){
                winner.text = SelectorMenu.TeamName +LanguageSolo.W;
            }else if(BallController.score2 < BallController.score1){
                winner.text = "AI" +LanguageSolo.W;
            }else{
                winner.text = LanguageSolo.D;
            }
            end.SetActive(true);
        }
        time.text = min.ToString() + " : " + ((int)sec).ToString();
    }
}
