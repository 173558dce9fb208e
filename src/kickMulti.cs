/*
 * Keeps static fields shared by all instances: whether a collider tagged "ball" is inside this
 * trigger, and a kick power that Start resets to 300.
 */
using UnityEngine;
using UnityEngine.Networking;

public class kickMulti : NetworkBehaviour
{
    public static bool inCollision;
    public static int power;
    void Start()
    {
        inCollision = false;
        power = 300;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ball")
        {
            inCollision = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ball")
        {
            inCollision = false;
        }
    }
}
