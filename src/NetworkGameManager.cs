/*
 * Once numPlayers reaches minPlayers, every Player-tagged object gets RpcWakeThePlayer;
 * PlayerDestroyed calls RpcSleep on them when numPlayers falls below it.
 */
using UnityEngine;
using UnityEngine.Networking;

public class NetworkGameManager : NetworkManager
{
    int minPlayers = 2;

    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
        // The base call runs first so the new player counts in numPlayers; with minPlayers 2, the
        // second join wakes everyone.
        base.OnServerAddPlayer(conn, playerControllerId);

        if (numPlayers >= minPlayers)
        {
            foreach (var player in GameObject.FindGameObjectsWithTag("Player"))
            {
                player.GetComponent<PlayerStatus>().RpcWakeThePlayer();
            }
        }
    }

    public void PlayerDestroyed()
    {
        if (numPlayers < minPlayers)
        {
            foreach (var player in GameObject.FindGameObjectsWithTag("Player"))
            {
                player.GetComponent<PlayerStatus>().RpcSleep();
            }
        }
    }
}
