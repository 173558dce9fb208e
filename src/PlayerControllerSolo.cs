/*
 * Moves and animates the local player each frame from mouse and keyboard or from a gamepad, as set
 * by the "Device" pref. Start reads the object's tag to set character flags, speed and jump
 * cooldown. Movement translates the transform directly in local space, and each direction sets its
 * own Walk animator bool. Jump, and lil's dash, add Rigidbody forces and use coroutine flags as
 * cooldowns. The other specials only play animations here, since Kick applies all ball forces.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerControllerSolo : MonoBehaviour
{
    private Transform player;
    private Rigidbody playerrigid;
    private Animator anim;
    private float speed;
    bool isJumping;
    float jump;
    bool device;
    float jumptime;
    bool isDashing;
    bool snake;
    bool lil;
    bool eddy;
    bool koh;

    void Start()
    {
        isJumping = false;
        playerrigid = gameObject.GetComponent<Rigidbody>();
        player = gameObject.GetComponent<Transform>();
        anim = GetComponent<Animator>();
        device = (PlayerPrefs.GetInt("Device") == 0);
        // This is the jump cooldown: 0.5 s for lil, 0.8 s for everyone else.
        jumptime = (player.tag == "lil") ? 0.5f : 0.8f;
        isDashing = false;
        snake = (player.tag == "snake");
        lil = (player.tag == "lil");
        eddy = (player.tag == "eddy");
        koh = (player.tag == "koh");
        // Speed in units per second is 3 for snake, 2 for koh and 2.5 for others. Rotation
        // multiplies by this speed as well.
        if (snake)
        {
            speed = 3;
        }
        else
        {
            if (player.tag == "koh")
            {
                speed = 2;
            }
            else
            {
                speed = 2.5f;
            }

        }
    }

    void Update()
    {
        if (device)
        {
            if (Input.GetKeyDown(InputManager.dance1key))
            {
                anim.Play("Dab", -1, 0f);
            }
            if (Input.GetKeyDown(InputManager.dance2key))
            {
                anim.Play("Troll", -1, 0f);
            }
            if (Input.GetKeyDown(InputManager.dance3key))
            {
                anim.Play("BestFriend", -1, 0f);
            }
            if (Input.GetMouseButtonDown(0))
            {
                anim.Play("Shoot", -1, 0f);
            }
            if (Input.GetMouseButtonDown(1))
            {
                anim.Play("Pass", -1, 0f);
            }
            // Each direction is checked on its own, so held keys combine. For example, forward
            // plus right at speed 2.5 moves about 3.54 units per second diagonally.
            if (Input.GetKey(InputManager.forward))
            {
                player.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.SetBool("WalkFront", true);
            }
            else
            {
                anim.SetBool("WalkFront", false);
            }
            if (Input.GetKey(InputManager.left))
            {
                player.Translate(Vector3.left * speed * Time.deltaTime);
                anim.SetBool("WalkLeft", true);
            }
            else
            {
                anim.SetBool("WalkLeft", false);
            }
            if (Input.GetKey(InputManager.backward))
            {
                player.Translate(Vector3.back * speed * Time.deltaTime);
                anim.SetBool("WalkBack", true);
            }
            else
            {
                anim.SetBool("WalkBack", false);
            }
            if (Input.GetKey(InputManager.right))
            {
                player.Translate(Vector3.right * speed * Time.deltaTime);
                anim.SetBool("WalkRight", true);
            }
            else
            {
                anim.SetBool("WalkRight", false);
            }
            if ((Input.GetKey(InputManager.jumpkey)) && !isJumping)
            {
                anim.Play("Jump", -1, 0f);
                StartCoroutine(Jump());
            }
            // The turn rate is mouse delta × speed × 80 per second, so faster characters also turn
            // faster.
            player.Rotate(Vector3.up * Input.GetAxis("Mouse X") * speed * Time.deltaTime * 80);
            if (Input.GetKeyDown(InputManager.specialkey))
            {
                // lil dashes only when no dash is running. A lil press during the 3 s cooldown
                // skips the koh and eddy checks and lands in the final else, which plays Lob.
                if (lil && !isDashing)
                {
                    StartCoroutine(Dash());
                }
                else if (koh)
                {
                    anim.Play("Punch", -1, 0f);
                }
                else if (eddy)
                {
                    anim.Play("PowerKick", -1, 0f);
                }
                else
                {
                    anim.Play("Lob", -1, 0f);
                }
            }
        }
        else
        {
            // In gamepad mode, snake's keyboard special key also plays the Shoot animation.
            if (Input.GetKeyDown(InputManager.shoot) || ((snake) && Input.GetKeyDown(InputManager.specialkey)))
            {
                anim.Play("Shoot", -1, 0f);
            }
            if (Input.GetKeyDown(InputManager.pass))
            {
                anim.Play("Pass", -1, 0f);
            }
            // 0.5 acts as a dead zone on the stick. A negative vertical axis moves the player
            // forward and a positive one moves it back.
            if (Input.GetAxis("VerticalJoyLeft") < -0.5f)
            {
                player.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.SetBool("WalkFront", true);
            }
            else
            {
                anim.SetBool("WalkFront", false);
            }
            if (Input.GetAxis("HorizontalJoyLeft") < -0.5f)
            {
                player.Translate(Vector3.left * speed * Time.deltaTime);
                anim.SetBool("WalkLeft", true);
            }
            else
            {
                anim.SetBool("WalkLeft", false);
            }
            if (Input.GetAxis("VerticalJoyLeft") > 0.5f)
            {
                player.Translate(Vector3.back * speed * Time.deltaTime);
                anim.SetBool("WalkBack", true);
            }
            else
            {
                anim.SetBool("WalkBack", false);
            }
            if (Input.GetAxis("HorizontalJoyLeft") > 0.5f)
            {
                player.Translate(Vector3.right * speed * Time.deltaTime);
                anim.SetBool("WalkRight", true);
            }
            else
            {
                anim.SetBool("WalkRight", false);
            }
            if ((Input.GetKey(InputManager.jumpjoy)) && !isJumping)
            {
                anim.Play("Jump", -1, 0f);
                StartCoroutine(Jump());
            }
            // Right-stick turning is all-or-nothing past ±0.5, at speed × 80 degrees per second.
            if (Input.GetAxis(InputManager.horizontalright) > 0.5f)
            {
                player.Rotate(Vector3.up * speed * Time.deltaTime * 80);
            }
            if (Input.GetAxis(InputManager.horizontalright) < -0.5f)
            {
                player.Rotate(-Vector3.up * speed * Time.deltaTime * 80);
            }
            if (Input.GetKeyDown(InputManager.specialjoy))
            {
                if (lil && !isDashing)
                {
                    StartCoroutine(Dash());
                }
                else if (koh)
                {
                    anim.Play("Punch", -1, 0f);
                }
                else if (eddy)
                {
                    anim.Play("PowerKick", -1, 0f);
                }
                else
                {
                    anim.Play("Lob", -1, 0f);
                }
            }
            // The d-pad axes must equal exactly -1 or 1. The animation restarts from frame 0 on
            // every frame the axis is held.
            if (Input.GetAxis(InputManager.verticalarrow) == -1)
            {
                anim.Play("Dab", -1, 0f);
            }
            if (Input.GetAxis(InputManager.horizontalarrow) == -1)
            {
                anim.Play("Troll", -1, 0f);
            }
            if (Input.GetAxis(InputManager.horizontalarrow) == 1)
            {
                anim.Play("BestFriend", -1, 0f);
            }
        }
    }
    /// <summary>
    /// A single AddForce of 200 in the default Force mode acts for one physics step. isJumping then
    /// blocks new jumps for jumptime.
    /// </summary>
    System.Collections.IEnumerator Jump()
    {
        jump = 200f;
        isJumping = true;
        playerrigid.AddForce(Vector3.up * jump);
        yield return new WaitForSeconds(jumptime);
        isJumping = false;
    }
    System.Collections.IEnumerator Dash()
    {
        anim.Play("Dash", -1, 0f);
        isDashing = true;
        // This is a one-off push of 500 along the facing. The WalkFront set below is overwritten
        // on the next Update by the movement input checks.
        playerrigid.AddForce(player.forward * 500);
        anim.SetBool("WalkFront", true);
        yield return new WaitForSeconds(3);
        isDashing = false;
    }
}
