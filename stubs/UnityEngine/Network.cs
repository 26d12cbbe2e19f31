// Stand-in for Unity's legacy networking: Network, NetworkPlayer, NetworkPeerType, RPCMode, NetworkConnectionError,
// NetworkDisconnection, NetworkMessageInfo and the [RPC] attribute. A server listens on 127.0.0.1:port (the port the
// code names, shifted by ARMOREDCAR_NET_PORT_OFFSET); clients connect to it over TCP. RPCs pass through the server.
// Received RPCs and the Unity events (OnServerInitialized, OnConnectedToServer, OnFailedToConnect, OnPlayerConnected,
// OnPlayerDisconnected, OnDisconnectedFromServer) reach the game at the start of a frame, on its thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
	/// <summary>
	/// Only the unbuffered modes exist; Unity also has OthersBuffered and AllBuffered, which replay
	/// a call to players who join later.
	/// </summary>
	public enum RPCMode { Server = 0, Others = 1, All = 2 }
	public enum NetworkConnectionError
	{
		NoError = 0, ConnectionFailed = 15, TooManyConnectedPlayers = 18,
		AlreadyConnectedToAnotherServer = -1, CreateSocketOrThreadFailure = -2, IncorrectParameters = -3
	}
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

	[AttributeUsage(AttributeTargets.Method)] public class RPCAttribute : Attribute { }

	/// <summary>A peer of the game: index 0 is the server, clients count from 1.</summary>
	public partial struct NetworkPlayer
	{
		internal int index;
		public string ipAddress { get; private set; }
		public int port { get; private set; }
		public string guid { get; private set; }
		internal NetworkPlayer(int index, string ipAddress, int port, string guid) : this() { this.index = index; this.ipAddress = ipAddress; this.port = port; this.guid = guid; }
		internal static NetworkPlayer None { get { return new NetworkPlayer(-1, "0.0.0.0", 0, "0"); } }
		public override bool Equals(object o) { return o is NetworkPlayer && ((NetworkPlayer)o).index == index; }
		public override int GetHashCode() { return index; }
		public override string ToString() { return index.ToString(); }
	}

	public partial struct NetworkMessageInfo
	{
		public NetworkPlayer sender;
		public double timestamp;
		public NetworkView networkView;
	}

	public static partial class Network
	{
		// message kinds
		const byte Welcome = 1, Refused = 2, Call = 3, Bye = 4;

		static NetworkPeerType m_peerType;
		static NetworkPlayer m_player = NetworkPlayer.None, serverPlayer;
		static LoopbackListener listener;
		static LoopbackLink server;
		static Dictionary<LoopbackLink, NetworkPlayer> clients = new Dictionary<LoopbackLink, NetworkPlayer>();
		static int maxConnections, lastIndex;
		static System.Random random = new System.Random();

		public static NetworkPeerType peerType { get { return m_peerType; } }
		public static bool isServer { get { return m_peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return m_peerType == NetworkPeerType.Client; } }
		/// <summary>This peer.</summary>
		public static NetworkPlayer player { get { return m_player; } }
		/// <summary>The server's clients, or a client's server.</summary>
		public static NetworkPlayer[] connections
		{
			get
			{
				if (isServer) return clients.Values.OrderBy(p => p.index).ToArray();
				if (isClient) return new[] { serverPlayer };
				return new NetworkPlayer[0];
			}
		}

		static string NewGuid() { return ((ulong)random.NextInt64(1L << 60)).ToString(); }

		/// <summary>Listens on 127.0.0.1:listenPort for up to 'connections' clients; OnServerInitialized follows.</summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			// useNat is never read in this stub; in Unity it asks for NAT punch-through.
			if (m_peerType != NetworkPeerType.Disconnected) { Debug.LogError("Failed to initialize network interface: already connected"); return NetworkConnectionError.AlreadyConnectedToAnotherServer; }
			LoopbackListener l;
			try
			{
				l = LoopbackListener.Start(Loopback.Port(listenPort), link => Loopback.Post(() => Accept(link)));
			}
			catch (SocketException e)
			{
				Debug.LogError("Failed to initialize network interface. Is the listen port already in use? " + e.Message);
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			listener = l;
			maxConnections = connections;
			lastIndex = 0;
			m_peerType = NetworkPeerType.Server;
			m_player = serverPlayer = new NetworkPlayer(0, "127.0.0.1", l.Port, NewGuid());
			Loopback.Post(() => { if (listener == l) Loopback.Broadcast("OnServerInitialized"); });
			return NetworkConnectionError.NoError;
		}

		/// <summary>Connects to a server on this machine; OnConnectedToServer or OnFailedToConnect follows.</summary>
		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (m_peerType != NetworkPeerType.Disconnected) { Debug.LogError("Failed to connect: already connected"); return NetworkConnectionError.AlreadyConnectedToAnotherServer; }
			IPAddress address = Loopback.LocalAddress(IP);
			if (address == null) { Debug.LogError("Failed to connect to " + IP + ": the network stand-in reaches only this machine"); return NetworkConnectionError.IncorrectParameters; }
			m_peerType = NetworkPeerType.Connecting;
			try
			{
				LoopbackLink link = LoopbackLink.Connect(address, Loopback.Port(remotePort));
				server = link;
				link.Received = (k, kind, v) => Loopback.Post(() => FromServer(k, kind, v));
				link.Lost = k => Loopback.Post(() => ServerLost(k));
				link.Start();
			}
			catch (SocketException)
			{
				Loopback.Post(() =>
				{
					if (m_peerType != NetworkPeerType.Connecting || server != null) return;
					m_peerType = NetworkPeerType.Disconnected;
					Loopback.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
				});
			}
			return NetworkConnectionError.NoError;
		}

		/// <summary>Ends the server or the connection; OnDisconnectedFromServer follows (on the server too).</summary>
		public static void Disconnect()
		{
			NetworkPeerType was = m_peerType;
			if (was == NetworkPeerType.Disconnected) return;
			if (listener != null) listener.Stop();
			listener = null;
			foreach (LoopbackLink link in clients.Keys) { link.Send(Bye); link.Close(); }
			clients.Clear();
			if (server != null) { server.Send(Bye); server.Close(); }
			server = null;
			m_peerType = NetworkPeerType.Disconnected;
			m_player = NetworkPlayer.None;
			if (was != NetworkPeerType.Connecting)
				Loopback.Post(() => Loopback.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected));
		}

		// server side

		static void Accept(LoopbackLink link)
		{
			if (!isServer) { link.Close(); return; }
			if (clients.Count >= maxConnections) { link.Send(Refused, (int)NetworkConnectionError.TooManyConnectedPlayers); link.Close(); return; }
			NetworkPlayer p = new NetworkPlayer(++lastIndex, "127.0.0.1", link.RemotePort, NewGuid());
			clients[link] = p;
			link.Received = (k, kind, v) => Loopback.Post(() => FromClient(k, kind, v));
			link.Lost = k => Loopback.Post(() => ClientGone(k));
			link.Start();
			link.Send(Welcome, p, serverPlayer);
			Loopback.Broadcast("OnPlayerConnected", p);
		}

		static void FromClient(LoopbackLink link, byte kind, object[] v)
		{
			if (!clients.ContainsKey(link)) return;
			if (kind == Bye) { link.Close(); ClientGone(link); return; }
			if (kind != Call) return;
			RPCMode mode = (RPCMode)(int)v[3];
			if (mode != RPCMode.Server)
				foreach (var c in clients.ToList()) if (c.Key != link) c.Key.Send(Call, v);
			Run(v);
		}

		static void ClientGone(LoopbackLink link)
		{
			NetworkPlayer p;
			if (!clients.TryGetValue(link, out p)) return;
			clients.Remove(link);
			Loopback.Broadcast("OnPlayerDisconnected", p);
		}

		// client side

		static void FromServer(LoopbackLink link, byte kind, object[] v)
		{
			if (link != server) return;
			if (kind == Welcome)
			{
				m_player = (NetworkPlayer)v[0];
				serverPlayer = (NetworkPlayer)v[1];
				m_peerType = NetworkPeerType.Client;
				Loopback.Broadcast("OnConnectedToServer");
			}
			else if (kind == Refused)
			{
				server.Close();
				server = null;
				m_peerType = NetworkPeerType.Disconnected;
				Loopback.Broadcast("OnFailedToConnect", (NetworkConnectionError)(int)v[0]);
			}
			else if (kind == Bye) Dropped(NetworkDisconnection.Disconnected);
			else if (kind == Call && isClient) Run(v);
		}

		static void ServerLost(LoopbackLink link)
		{
			if (link != server) return;
			if (m_peerType == NetworkPeerType.Connecting)
			{
				server = null;
				m_peerType = NetworkPeerType.Disconnected;
				Loopback.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
			}
			else Dropped(NetworkDisconnection.LostConnection);
		}

		static void Dropped(NetworkDisconnection how)
		{
			server.Close();
			server = null;
			m_peerType = NetworkPeerType.Disconnected;
			m_player = NetworkPlayer.None;
			Loopback.Broadcast("OnDisconnectedFromServer", how);
		}

		// RPCs: sender, view path, method, mode, arguments...

		internal static void Send(NetworkView view, string method, RPCMode mode, object[] args)
		{
			if (!isServer && !isClient) { Debug.LogError("Can't send RPC function since no connection was started"); return; }
			object[] v = new object[] { m_player, Loopback.PathOf(view.gameObject), method, (int)mode }.Concat(args ?? new object[] { null }).ToArray();
			if (isServer) { if (mode != RPCMode.Server) foreach (LoopbackLink c in clients.Keys.ToList()) c.Send(Call, v); }
			else server.Send(Call, v);
			if (mode == RPCMode.All || (mode == RPCMode.Server && isServer)) Run(v);
		}

		static void Run(object[] v)
		{
			NetworkPlayer sender = (NetworkPlayer)v[0];
			// timestamp is the receiver's Time.time at the moment the call is run, not the time
			// the sender sent it, which is what Unity reports.
			Loopback.Deliver<NetworkView>((string)v[1], (string)v[2], v.Skip(4).ToArray(), typeof(RPCAttribute),
				view => new NetworkMessageInfo { sender = sender, timestamp = Time.time, networkView = view });
		}
	}
}
