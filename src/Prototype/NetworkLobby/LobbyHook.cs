using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Prototype.NetworkLobby;

namespace Prototype.NetworkLobby
{
    // Subclass this to specify how lobby player are passed on to the game player, or just use the two provide hook.
    // (Done this way to avoid Coroutine being stopped if script is disabled)
    public abstract class LobbyHook : MonoBehaviour
    {
        /// <summary>
        /// Does nothing by default; a subclass overrides it to pass data from the lobby player to
        /// the game player.
        /// </summary>
        public virtual void OnLobbyServerSceneLoadedForPlayer(NetworkManager manager, GameObject lobbyPlayer, GameObject gamePlayer)
        {

        }
    }
}
