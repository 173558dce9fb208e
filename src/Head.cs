/*
 * Pushes the ball upward and along this object's facing when a collider tagged Ball enters its
 * trigger.
 */
using UnityEngine;

public class Head : MonoBehaviour
{
    public Transform ball;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            ball.GetComponent<Rigidbody>().AddForce(Vector3.up * 200 * Time.deltaTime + gameObject.GetComponent<Transform>().forward * 250 * Time.deltaTime);
        }
    }
}
