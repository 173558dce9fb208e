/*
 * When the server starts, creates ballPrefab at the origin, keeps it in the static ball field, and
 * spawns it on connected clients.
 */
using UnityEngine;
using UnityEngine.Networking;

public class ballSpawner : NetworkBehaviour
{
    public override void OnStartServer()
    {
        GameObject BallInstance = Instantiate(ballPrefab, Vector3.zero, Quaternion.identity);
        ball = BallInstance;
        NetworkServer.Spawn(BallInstance);
    }
    public GameObject ballPrefab;
    public static GameObject ball;
}
