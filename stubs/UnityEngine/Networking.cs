// Part of the engine stand-in (stubs/UnityEngine): the network layer, for one machine that plays host (the
// server and its own client). There is no network between machines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Networking
{
    /// <summary>Marks a method that the server has run on every client; the host is the only client, so it runs where it is called.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute { }

    public class NetworkConnection { }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isServer => NetworkServer.active;

        public virtual void OnStartServer() { }
    }

    public static class NetworkServer
    {
        public static bool active { get; internal set; }

        /// <summary>Starts a new object on the server: its network behaviours' OnStartServer runs.</summary>
        public static void Spawn(GameObject obj)
        {
            foreach (NetworkBehaviour b in Behaviours(obj)) b.OnStartServer();
        }

        static IEnumerable<NetworkBehaviour> Behaviours(GameObject go) =>
            go.components.OfType<NetworkBehaviour>().Concat(go.transform.children.SelectMany(c => Behaviours(c.gameObject)));

        internal static void Start()
        {
            active = true;
            foreach (NetworkBehaviour b in Object.FindObjectsOfType<NetworkBehaviour>()) b.OnStartServer();
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        readonly Dictionary<NetworkConnection, GameObject> players = new Dictionary<NetworkConnection, GameObject>();

        public GameObject playerPrefab;
        public int numPlayers => players.Count;

        /// <summary>Makes the server active and starts the scene's network objects.</summary>
        public void StartHost() => NetworkServer.Start();

        /// <summary>Makes the connection's player from playerPrefab and starts it on the server.</summary>
        public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
        {
            GameObject player = Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
            players[conn] = player;
            NetworkServer.Spawn(player);
        }

        /// <summary>Takes the connection's player out of the count, then destroys it.</summary>
        public virtual void OnServerDisconnect(NetworkConnection conn)
        {
            if (!players.Remove(conn, out GameObject player)) return;
            Destroy(player);
        }
    }
}

namespace UnityEngine.Networking.Match
{
    /// <summary>Goal.cs imports this namespace and uses none of it; this keeps the namespace in the assembly.</summary>
    internal static class NamespaceHolder { }
}
