/*
 * Owns the ball's match flow: scoring, goal celebrations, wall-hit effects and kickoff countdowns.
 * Start zeroes the static scores, writes both labels and runs a plain countdown. A goal trigger
 * bumps one score, parks the ball kinematic at the centre spot and starts Restart(goal). That
 * coroutine shows two flames for 3 s, resets the selected player, the AI and the ball, then runs
 * the same countdown. During the countdown Time.timeScale is 0 and Timer.InGame is false, so
 * real-time waits are needed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class BallController : MonoBehaviour
{
    public GameObject[] flames;
    public GameObject shockwave1;
    public GameObject shockwave2;
    /// <summary>
    /// Static, so the values survive between instances; Start resets both to 0 each time this
    /// component starts.
    /// </summary>
    public static int score1;
    public static int score2;
    public Text Score1;
    public Text Score2;
    private Transform ball;
    /// <summary>
    /// Indexed by SelectorMenu.selected in Restart(goal), so both arrays need an entry at that
    /// index.
    /// </summary>
    public Transform[] player;
    public Transform[] AI;
    public GameObject restartDisplay;
    public Text wait;

    void Start()
    {
        score1 = 0;
        score2 = 0;
        ball = gameObject.GetComponent<Transform>();
        Score2.text = SelectorMenu.TeamName + " : " + score2;
        Score1.text = "AI : " + score1;
        StartCoroutine(Restart());
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "wall")
        {
            shockwave1.transform.position = ball.position;
            // Each hit starts a fresh coroutine. A hit within 2 s of an earlier one on the same
            // object is turned off by the earlier coroutine's timer.
            StartCoroutine(Shockwave(shockwave1));
        }
        else if (other.gameObject.tag == "wallside")
        {
            shockwave2.transform.position = ball.position;
            StartCoroutine(Shockwave(shockwave2));
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // The "But1" trigger credits score2, shown with the team name; "But2" credits score1,
        // labelled AI.
        if (other.gameObject.tag == "But1")
        {
            FindObjectOfType<AudioManager>().Play("Goal");
            score2++;
            Score2.text = SelectorMenu.TeamName + " : " + score2;
            ball.position = new Vector3(0, -0.135f, 0);
            ball.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Kinematic holds the ball still at the centre through the 3 s celebration;
            // Restart(goal) turns physics back on.
            ball.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(Restart(1));
        }
        else if (other.gameObject.tag == "But2")
        {
            FindObjectOfType<AudioManager>().Play("Goal");
            score1++;
            Score1.text = "AI : " + score1;
            ball.position = new Vector3(0, -0.135f, 0);
            ball.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ball.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(Restart(2));
        }
    }

    /// <summary>
    /// A goal of 1 lights flames 0 and 1, and any other value lights flames 2 and 3, so flames
    /// needs at least four entries. This wait uses scaled time, so it finishes before timeScale is
    /// set to 0.
    /// </summary>
    IEnumerator Restart(int goal)
    {
        if (goal == 1)
        {
            flames[0].SetActive(true);
            flames[1].SetActive(true);
            yield return new WaitForSeconds(3f);
            flames[0].SetActive(false);
            flames[1].SetActive(false);
        }
        else
        {
            flames[2].SetActive(true);
            flames[3].SetActive(true);
            yield return new WaitForSeconds(3f);
            flames[2].SetActive(false);
            flames[3].SetActive(false);
        }

        player[SelectorMenu.selected].position = new Vector3(0, -0.24f, 1);
        player[SelectorMenu.selected].rotation = Quaternion.identity;
        AI[SelectorMenu.selected].position = new Vector3(0, -0.24f, -1);
        AI[SelectorMenu.selected].rotation = Quaternion.identity;
        ball.position = new Vector3(0, -0.135f, 0);
        ball.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        Timer.InGame = false;
        // With timeScale at 0, physics stops and scaled WaitForSeconds would never finish, so the
        // countdown waits with WaitForSecondsRealtime.
        Time.timeScale = 0;
        restartDisplay.SetActive(true);
        FindObjectOfType<AudioManager>().Play("3");
        wait.text = "3";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("2");
        wait.text = "2";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("1");
        wait.text = "1";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("0");
        restartDisplay.SetActive(false);
        Time.timeScale = 1;
        Timer.InGame = true;
    }

    /// <summary>
    /// Same three-second countdown as the end of Restart(goal), with no repositioning. Start runs
    /// it for the opening kickoff.
    /// </summary>
    IEnumerator Restart()
    {
        Timer.InGame = false;
        Time.timeScale = 0;
        restartDisplay.SetActive(true);
        FindObjectOfType<AudioManager>().Play("3");
        wait.text = "3";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("2");
        wait.text = "2";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("1");
        wait.text = "1";

        yield return new WaitForSecondsRealtime(1f);
        FindObjectOfType<AudioManager>().Play("0");
        restartDisplay.SetActive(false);
        Time.timeScale = 1;
        Timer.InGame = true;
    }
    IEnumerator Shockwave(GameObject shockwave)
    {
        shockwave.SetActive(true);
        yield return new WaitForSeconds(2f);
        shockwave.SetActive(false);
    }
}
