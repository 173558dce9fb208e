using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Spawns one ball when the server starts and keeps a static handle to that spawned instance.
/// </summary>
public class ballSpawner : NetworkBehaviour
{
    public override void OnStartServer()
    {
        Vector3 position = new Vector3(0, 0, 0);
        Quaternion quaternion = Quaternion.Euler(0, 0, 0);
        GameObject BallInstance = Instantiate(ballPrefab, position, quaternion);
        // The static field holds the scene instance, not the prefab, so other code can reach the
        // live ball.
        ballPrefab2 = BallInstance;
        NetworkServer.Spawn(BallInstance);
    }
    public GameObject ballPrefab;
    public static GameObject ballPrefab2;
}
