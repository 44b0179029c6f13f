// Stand-in for Unity's legacy networking (not Unity itself). This device's address comes from
// UNITY_IP (default 127.0.0.1).
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }

    public enum NetworkConnectionError { NoError, ConnectionFailed, TooManyConnectedPlayers }

    public struct NetworkPlayer
    {
        public string ipAddress { get { return Environment.GetEnvironmentVariable("UNITY_IP") ?? "127.0.0.1"; } }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
        public static bool isServer { get; private set; }
        public static bool isClient { get; private set; }

        public static bool HavePublicAddress() { return false; }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            isServer = true;
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(string ip, int remotePort)
        {
            Engine.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
            return NetworkConnectionError.NoError;
        }

        internal static void Poll() { }

        internal static void Disconnect() { isServer = isClient = false; }

        internal static void Reset() { Disconnect(); }
    }

    public class NetworkView : Behaviour
    {
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            if (mode == RPCMode.All || mode == RPCMode.AllBuffered)
            {
                foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    var method = Engine.Method(b.GetType(), name);
                    if (method != null) Engine.Invoke(b, method, args);
                }
            }
        }
    }
}
