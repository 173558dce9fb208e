/*
 * Applies the human player's kicks from a trigger that sits on a child of the player. The parent's
 * tag picks kick power and special move. Trigger enter and exit keep two flags, for touching the
 * ball and for touching the spawned AI. Update reads those flags each frame with either mouse and
 * keyboard or gamepad input. Special moves run as coroutines whose bool flags serve as cooldowns.
 * EffectsDuration hides the ball's four effect children 2.5 s after a kick.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Kick : MonoBehaviour
{
    public Transform ball;
    bool InCollisionWithBall;
    bool InCollisionWithPlayer;
    bool device;
    int power;
    bool isLobbing;
    bool isShooting;
    bool snake;
    bool eddy;
    bool koh;
    bool isPunching;
    void Start()
    {
        InCollisionWithBall = false;
        InCollisionWithPlayer = false;
        // PlayerPrefs.GetInt returns 0 when the key is missing, so mouse and keyboard is the
        // default.
        device = (PlayerPrefs.GetInt("Device") == 0);
        eddy = (transform.parent.tag == "eddy");
        koh = (transform.parent.tag == "koh");
        // Kick power is 650 for eddy, 450 for koh and 300 for every other tag. For example, a
        // default pass adds 50, giving a forward force of 350.
        power = eddy ? 650 : koh ? 450 : 300;
        snake = (transform.parent.tag == "snake");
        isLobbing = false;
        isShooting = false;
        isPunching = false;
    }

    void Update()
    {

        if (device)
        {
            if (InCollisionWithBall)
            {
                // GetMouseButton is true while the button is held, so force is added and another
                // EffectsDuration coroutine started on every frame that the button stays down
                // while the ball is in the trigger.
                if (Input.GetMouseButton(0))
                {
                    if (transform.parent.tag == "eddy")
                    {
                        FindObjectOfType<AudioManager>().Play("Ouila");
                    }
                    FindObjectOfType<AudioManager>().Play("Shoot");
                    ball.GetComponent<Rigidbody>().AddForce((Vector3.up * 300 + transform.forward * power) * Time.deltaTime);
                    if (transform.parent.tag == "eddy")
                    {
                        // The ball's child effects map by index: 0 eddy, 1 lil, 2 snake, 3 koh.
                        // The ball needs at least four children.
                        ball.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "snake")
                    {
                        ball.transform.GetChild(2).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "lil")
                    {
                        ball.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "koh")
                    {
                        ball.transform.GetChild(3).gameObject.SetActive(true);
                    }
                    StartCoroutine(EffectsDuration());
                }
                else if (Input.GetMouseButton(1))
                {
                    FindObjectOfType<AudioManager>().Play("Shoot");
                    // A pass has no upward part, only forward force at power + 50.
                    ball.GetComponent<Rigidbody>().AddForce(transform.forward * (power + 50) * Time.deltaTime);
                }
                else if (Input.GetKeyDown(InputManager.specialkey))
                {
                    if (snake && !isLobbing)
                    {
                        StartCoroutine(Lob());
                        StartCoroutine(EffectsDuration());
                    }
                    else if (eddy && !isShooting)
                    {
                        StartCoroutine(Shoot());
                        StartCoroutine(EffectsDuration());
                    }
                }
            }
            else if (InCollisionWithPlayer && koh)
            {
                // koh's special works only while the trigger touches the AI, not the ball.
                if (Input.GetKeyDown(InputManager.specialkey) && !isPunching)
                {
                    StartCoroutine(Punch());
                }
            }
        }
        else
        {
            if (InCollisionWithBall)
            {
                // The gamepad shot uses GetKey, so, as with the held mouse button, it pushes every
                // frame while the key is down.
                if (Input.GetKey(InputManager.shoot))
                {
                    FindObjectOfType<AudioManager>().Play("Shoot");
                    ball.GetComponent<Rigidbody>().AddForce((Vector3.up * 300 + transform.forward * power) * Time.deltaTime);
                    if (transform.parent.tag == "eddy")
                    {
                        ball.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "snake")
                    {
                        ball.transform.GetChild(2).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "lil")
                    {
                        ball.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    if (transform.parent.tag == "koh")
                    {
                        ball.transform.GetChild(3).gameObject.SetActive(true);
                    }
                    StartCoroutine(EffectsDuration());
                }
                else if (Input.GetKey(InputManager.pass))
                {
                    FindObjectOfType<AudioManager>().Play("Shoot");
                    ball.GetComponent<Rigidbody>().AddForce(transform.forward * (power + 50) * Time.deltaTime);
                }
                else if (Input.GetKey(InputManager.specialjoy))
                {
                    if (snake && !isLobbing)
                    {
                        StartCoroutine(Lob());
                        StartCoroutine(EffectsDuration());
                    }
                    else if (eddy && !isShooting)
                    {
                        StartCoroutine(Shoot());
                        StartCoroutine(EffectsDuration());
                    }
                }
            }
            else if (InCollisionWithPlayer && koh)
            {
                if (Input.GetKey(InputManager.specialjoy) && !isPunching)
                {
                    StartCoroutine(Punch());
                }
            }
        }

    }
    /// <summary>
    /// isLobbing stays true for 3 s, so snake can start another lob only after that.
    /// </summary>
    IEnumerator Lob()
    {
        isLobbing = true;
        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 500 * Time.deltaTime + Vector3.up * 1500 * Time.deltaTime);
        ball.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        isLobbing = false;
    }
    IEnumerator Shoot()
    {
        isShooting = true;
        // For 0.5 s the ball's mass is 1, so the large force moves it less than at the lighter
        // mass. Afterwards it is set to 0.1 whatever it was before. The whole move locks eddy's
        // special for 3 s.
        ball.GetComponent<Rigidbody>().mass = 1;
        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 40000 * Time.deltaTime + Vector3.up * 15000 * Time.deltaTime);
        ball.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        ball.GetComponent<Rigidbody>().mass = 0.1f;
        yield return new WaitForSeconds(2.5f);
        isShooting = false;
    }

    IEnumerator Punch()
    {
        isPunching = true;
        // The AI is made non-kinematic so the force can move it, then made kinematic again after 1
        // s. isPunching blocks another punch for 2 s in total.
        SpawnAI.AI.GetComponent<Rigidbody>().isKinematic = false;
        SpawnAI.AI.GetComponent<Rigidbody>().AddForce(transform.forward * 12000 * Time.deltaTime);
        yield return new WaitForSeconds(1f);
        SpawnAI.AI.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(1f);
        isPunching = false;
    }
    /// <summary>
    /// All four effects are hidden whichever was shown. When calls overlap, an earlier coroutine
    /// can hide an effect that a later kick turned on less than 2.5 s before.
    /// </summary>
    IEnumerator EffectsDuration()
    {
        yield return new WaitForSeconds(2.5f);
        ball.transform.GetChild(0).gameObject.SetActive(false);
        ball.transform.GetChild(1).gameObject.SetActive(false);
        ball.transform.GetChild(2).gameObject.SetActive(false);
        ball.transform.GetChild(3).gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            InCollisionWithBall = true;
        }
        else if (other.gameObject.tag == SpawnAI.AI.tag)
        {
            InCollisionWithPlayer = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            InCollisionWithBall = false;
        }
        else if (other.gameObject.tag == SpawnAI.AI.tag)
        {
            InCollisionWithPlayer = false;
        }
    }
}
