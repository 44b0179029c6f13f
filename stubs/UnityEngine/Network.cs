// Stand-in for Unity's legacy networking (not Unity itself): two game processes on this machine
// talk over loopback TCP. This device's address comes from UNITY_IP (default 127.0.0.1); the LAN
// is the folder UNITY_LAN (default /tmp/game-lan), where a serving game leaves a file named
// IP_PORT that holds the loopback port it really listens on. Nothing but 127.0.0.1 is dialled.
// Messages are read on background threads and handled at the start of a frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// A server binds a free loopback port and writes that port into a LAN file named by address
    /// and requested port, and a client reads the file and dials loopback. Threads only read
    /// sockets and queue actions into the inbox; Poll runs them during the frame, so admitting
    /// players, accept or refuse replies, RPC calls and close events all touch peers and buffered
    /// on one thread. A server replays its buffered calls to each player it admits. Each RPC is one
    /// line: object name, method name, then tab-separated fields, each tagged with a type letter.
    /// </summary>
    public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }

    public enum NetworkConnectionError { NoError, ConnectionFailed, TooManyConnectedPlayers, AlreadyConnectedToAnotherServer }

    public struct NetworkPlayer
    {
        public string ipAddress { get { return Environment.GetEnvironmentVariable("UNITY_IP") ?? "127.0.0.1"; } }
    }

    public static class Network
    {
        // One connection to the other game.
        sealed class Peer
        {
            public TcpClient client;
            public StreamWriter writer;

            public void Send(string line)
            {
                try
                {
                    lock (this) writer.WriteLine(line);
                }
                catch (Exception)
                {
                    // A closed connection is reported by its reader.
                }
            }
        }

        static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
        static readonly List<Peer> peers = new List<Peer>();
        static readonly List<string> buffered = new List<string>();
        static TcpListener listener;
        static string lanFile;
        static int maxConnections;

        static Network()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Disconnect();
        }

        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
        public static bool isServer { get { return listener != null; } }
        public static bool isClient { get; private set; }

        static string Lan { get { return Environment.GetEnvironmentVariable("UNITY_LAN") ?? "/tmp/game-lan"; } }

        /// <summary>
        /// In this stub this always gives false, unlike Unity, which checks whether the machine has
        /// a public address.
        /// </summary>
        public static bool HavePublicAddress() { return false; }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            if (isClient) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
            if (listener != null) return NetworkConnectionError.NoError;
            // Here listenPort only names the LAN file, and useNat is ignored. The socket takes any
            // free loopback port, unlike Unity, which listens on listenPort itself.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            maxConnections = connections;
            Directory.CreateDirectory(Lan);
            lanFile = Path.Combine(Lan, player.ipAddress + "_" + listenPort);
            File.WriteAllText(lanFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString(CultureInfo.InvariantCulture));
            TcpListener serving = listener;
            new Thread(() => Accept(serving)) { IsBackground = true }.Start();
            return NetworkConnectionError.NoError;
        }

        static void Accept(TcpListener serving)
        {
            try
            {
                while (true)
                {
                    var peer = Open(serving.AcceptTcpClient());
                    inbox.Enqueue(() => Admit(peer));
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        // On the server: a new player is accepted, if there is room, and hears the buffered calls.
        static void Admit(Peer peer)
        {
            if (listener == null || peers.Count >= maxConnections)
            {
                peer.Send("refuse");
                peer.client.Close();
                return;
            }
            peers.Add(peer);
            peer.Send("accept");
            foreach (string line in buffered) peer.Send(line);
            new Thread(() => Read(peer)) { IsBackground = true }.Start();
            Engine.Broadcast("OnPlayerConnected", new NetworkPlayer());
        }

        /// <summary>Connects to the game serving at that address; this peer stops serving.</summary>
        public static NetworkConnectionError Connect(string ip, int remotePort)
        {
            Disconnect();
            string file = Path.Combine(Lan, ip + "_" + remotePort);
            try
            {
                var client = new TcpClient();
                client.Connect(IPAddress.Loopback, int.Parse(File.ReadAllText(file), CultureInfo.InvariantCulture));
                Peer peer = Open(client);
                new Thread(() => Read(peer)) { IsBackground = true }.Start();
            }
            catch (Exception)
            {
                inbox.Enqueue(() => Engine.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed));
            }
            return NetworkConnectionError.NoError;
        }

        static Peer Open(TcpClient client)
        {
            return new Peer { client = client, writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true } };
        }

        static void Read(Peer peer)
        {
            try
            {
                var reader = new StreamReader(peer.client.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string message = line;
                    inbox.Enqueue(() => Receive(peer, message));
                }
            }
            catch (Exception)
            {
                // Closed.
            }
            inbox.Enqueue(() => Closed(peer));
        }

        static void Receive(Peer peer, string line)
        {
            if (line == "accept")
            {
                peers.Add(peer);
                isClient = true;
                Engine.Broadcast("OnConnectedToServer", null);
            }
            else if (line == "refuse")
            {
                Engine.Broadcast("OnFailedToConnect", NetworkConnectionError.TooManyConnectedPlayers);
            }
            else if (peers.Contains(peer))
            {
                Invoke(line.Split('\t'));
            }
        }

        static void Closed(Peer peer)
        {
            if (!peers.Remove(peer)) return;
            peer.client.Close();
            if (isClient)
            {
                isClient = false;
                Engine.Broadcast("OnDisconnectedFromServer", null);
            }
            else
            {
                Engine.Broadcast("OnPlayerDisconnected", new NetworkPlayer());
            }
        }

        // Each message is handled as it came; objects it activated start before the next one.
        internal static void Poll()
        {
            while (inbox.TryDequeue(out Action action))
            {
                action();
                Engine.StartPending();
            }
        }

        /// <summary>Closes every connection and stops serving (the LAN file and the buffered calls go).</summary>
        public static void Disconnect()
        {
            foreach (var peer in peers) peer.client.Close();
            peers.Clear();
            buffered.Clear();
            isClient = false;
            if (listener != null)
            {
                listener.Stop();
                listener = null;
                File.Delete(lanFile);
            }
        }

        internal static void Reset()
        {
            Disconnect();
            while (inbox.TryDequeue(out _)) { }
        }

        internal static void Send(string objectName, string method, RPCMode mode, object[] args)
        {
            string line = objectName + "\t" + method + string.Concat(args.Select(a => "\t" + Encode(a)));
            if (mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered) buffered.Add(line);
            foreach (var peer in peers) peer.Send(line);
        }

        // On the object with that name, active or not.
        static void Invoke(string[] fields)
        {
            GameObject target = Engine.objects.FirstOrDefault(o => o.name == fields[0] && o.GetComponent<NetworkView>() != null);
            if (target != null) target.GetComponent<NetworkView>().Invoke(fields[1], fields.Skip(2).Select(Decode).ToArray());
        }

        static string Encode(object value)
        {
            var c = CultureInfo.InvariantCulture;
            if (value is int i) return "i" + i.ToString(c);
            if (value is float f) return "f" + f.ToString("R", c);
            if (value is bool b) return b ? "b1" : "b0";
            if (value is Vector3 v) return "v" + v.x.ToString("R", c) + "," + v.y.ToString("R", c) + "," + v.z.ToString("R", c);
            return "s" + PlayerPrefs.Escape((string)value);
        }

        static object Decode(string field)
        {
            var c = CultureInfo.InvariantCulture;
            string rest = field.Substring(1);
            switch (field[0])
            {
                case 'i': return int.Parse(rest, c);
                case 'f': return float.Parse(rest, c);
                case 'b': return rest == "1";
                case 'v':
                    float[] xyz = rest.Split(',').Select(p => float.Parse(p, c)).ToArray();
                    return new Vector3(xyz[0], xyz[1], xyz[2]);
                default:
                    return PlayerPrefs.Unescape(rest);
            }
        }
    }

    public class NetworkView : Behaviour
    {
        /// <summary>Sends an [RPC] call to the other game, then calls it here (All, AllBuffered).</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            Network.Send(gameObject.name, name, mode, args);
            if (mode == RPCMode.All || mode == RPCMode.AllBuffered) Invoke(name, args);
        }

        internal void Invoke(string name, object[] args)
        {
            foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                var method = Engine.Method(b.GetType(), name);
                if (method != null) Engine.Invoke(b, method, args);
            }
        }
    }
}
