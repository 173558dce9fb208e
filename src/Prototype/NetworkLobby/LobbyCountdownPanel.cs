using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Prototype.NetworkLobby
{
    //Simple counter to display the countdown to the match start (network and ui for each player)
    public class LobbyCountdownPanel : MonoBehaviour
    {
        /// <summary>
        /// This is only a text reference; the class updates nothing itself.
        /// </summary>
        public Text UIText;
    }
}
