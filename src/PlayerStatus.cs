using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Freezes a player until the NetworkGameManager has enough players, and tells it when the player
/// leaves.
/// </summary>
public class PlayerStatus : NetworkBehaviour
{
    [ClientRpc]
    public void RpcWakeThePlayer()
    {
        //The player can move again
        GetComponent<Rigidbody>().isKinematic = false;
    }

    [ClientRpc]
    public void RpcSleep()
    {
        //The player is frozen where it stands
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    void OnDestroy()
    {
        // While the scene is left, the manager may be destroyed before this player.
        NetworkGameManager manager = FindObjectOfType<NetworkGameManager>();
        if (isServer && manager != null)
        {
            manager.PlayerDestroyed();
        }
    }
}
