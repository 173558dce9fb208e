/*
 * Sets AIController's static InCollision flag when a collider tagged Ball enters this trigger, and
 * clears it when the ball leaves.
 */
using UnityEngine;

public class KickAI : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            AIController.InCollision = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            AIController.InCollision = false;
        }
    }
}
