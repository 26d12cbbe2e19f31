// Stand-in for Photon PUN's PhotonNetwork, PhotonPlayer, RoomInfo, Room, TypedLobby, PhotonTargets, DisconnectCause,
// PhotonMessageInfo, PhotonStream and [PunRPC]: a client of the loopback cloud (PhotonCloud) on 127.0.0.1 at the port
// ARMOREDCAR_PHOTON_PORT (default 5055). When nothing listens there, ConnectUsingSettings starts the cloud in this
// process, unless ARMOREDCAR_PHOTON_HOST is 0. PUN's callbacks (OnConnectedToPhoton, OnJoinedLobby,
// OnReceivedRoomListUpdate, OnCreatedRoom, OnJoinedRoom, OnPhotonCreateRoomFailed, OnPhotonJoinRoomFailed, OnLeftRoom,
// OnPhotonPlayerConnected, OnPhotonPlayerDisconnected, OnMasterClientSwitched, OnFailedToConnectToPhoton,
// OnConnectionFail, OnDisconnectedFromPhoton) reach every MonoBehaviour at the start of a frame, on the game's thread.
// As in PUN with autoJoinLobby (its default), connecting joins the lobby (OnJoinedLobby), not OnConnectedToMaster.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)] public class PunRPCAttribute : Attribute { }

public enum PhotonTargets { All = 0, Others = 1, MasterClient = 2 }
public enum DisconnectCause { ExceptionOnConnect = 1023, DisconnectByServer = 1041 }

public partial class PhotonPlayer
{
	public int ID { get; internal set; }
	public string name { get; set; }
	internal PhotonPlayer(int id, string name) { ID = id; this.name = name; }
	public override bool Equals(object o) { return o is PhotonPlayer && ((PhotonPlayer)o).ID == ID; }
	public override int GetHashCode() { return ID; }
	public override string ToString() { return string.Format("#{0:00} '{1}'", ID, name); }
}

public partial class RoomInfo
{
	public string name { get; internal set; }
	public int playerCount { get; internal set; }
	public int maxPlayers { get; internal set; }
	public bool open { get; internal set; }
	public bool visible { get; internal set; }
	public override string ToString()
	{
		return string.Format("Room: '{0}' {1},{2} {4}/{3} players.", name, visible ? "visible" : "hidden", open ? "open" : "closed", maxPlayers, playerCount);
	}
}

public partial class Room : RoomInfo { }

public partial class TypedLobby
{
	public string name = "";
	public override string ToString() { return string.Format("lobby '{0}'[Default]", name); }
}

public partial struct PhotonMessageInfo
{
	public PhotonPlayer sender;
	public double timestamp;
	public PhotonView photonView;
}

/// <summary>Only the type of OnPhotonSerializeView's parameter: no view is observed, so no stream is written.</summary>
public partial class PhotonStream { }

public static partial class PhotonNetwork
{
	static PhotonCloud hostedCloud;
	static LoopbackLink cloud;
	static int port;
	static bool m_connected;
	static RoomInfo[] rooms = new RoomInfo[0];
	static Room m_room;
	static List<PhotonPlayer> players = new List<PhotonPlayer>();
	static PhotonPlayer m_player = new PhotonPlayer(-1, "");
	static int masterId = -1;

	public static TypedLobby lobby = new TypedLobby();
	/// <summary>Connected to the cloud (and in its lobby or a room).</summary>
	public static bool connected { get { return m_connected; } }
	public static PhotonPlayer player { get { return m_player; } }
	/// <summary>The players of the room, this one included (outside a room: this one).</summary>
	public static PhotonPlayer[] playerList { get { return m_room == null ? new[] { m_player } : players.OrderBy(p => p.ID).ToArray(); } }
	public static Room room { get { return m_room; } }
	public static PhotonPlayer masterClient { get { return m_room == null ? null : players.FirstOrDefault(p => p.ID == masterId); } }
	public static bool isMasterClient { get { return m_room != null && masterId == m_player.ID; } }
	public static string ServerAddress { get { return cloud == null ? "<not connected>" : "127.0.0.1:" + port; } }

	/// <summary>Connects to the cloud of this machine (starting it here when none runs); OnConnectedToPhoton and
	/// OnJoinedLobby follow, or OnFailedToConnectToPhoton.</summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (cloud != null) { Debug.LogWarning("ConnectUsingSettings: already connected"); return false; }
		port = Loopback.Setting("ARMOREDCAR_PHOTON_PORT", 5055);
		LoopbackLink link = TryConnect();
		if (link == null && hostedCloud == null && Loopback.Setting("ARMOREDCAR_PHOTON_HOST", 1) != 0)
		{
			try { hostedCloud = PhotonCloud.Start(port); }
			catch (SocketException) { }  // another process started one meanwhile
			link = TryConnect();
		}
		if (link == null)
		{
			Loopback.Post(() => Loopback.Broadcast("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect));
			return true;
		}
		cloud = link;
		link.Received = (l, kind, v) => Loopback.Post(() => { if (l == cloud) Receive(kind, v); });
		link.Lost = l => Loopback.Post(() => { if (l == cloud) Lost(); });
		link.Start();
		link.Send(PhotonOp.Hello, gameVersion, m_player.name);
		return true;
	}

	static LoopbackLink TryConnect()
	{
		try { return LoopbackLink.Connect(IPAddress.Loopback, port); }
		catch (SocketException) { return null; }
	}

	public static void Disconnect()
	{
		if (cloud == null) return;
		cloud.Close();
		cloud = null;
		Clear();
		Loopback.Post(() => Loopback.Broadcast("OnDisconnectedFromPhoton"));
	}

	public static RoomInfo[] GetRoomList() { return rooms; }

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!m_connected || m_room != null) { Debug.LogError("CreateRoom failed: not connected to the lobby, or in a room"); return false; }
		if (string.IsNullOrEmpty(roomName)) roomName = Guid.NewGuid().ToString();
		return cloud.Send(PhotonOp.Create, roomName, isVisible, isOpen, maxPlayers, m_player.name);
	}

	public static bool JoinRoom(string roomName)
	{
		if (!m_connected || m_room != null) { Debug.LogError("JoinRoom failed: not connected to the lobby, or in a room"); return false; }
		return cloud.Send(PhotonOp.Join, roomName, m_player.name);
	}

	/// <summary>Leaves the room: OnLeftRoom and OnJoinedLobby follow; the others get OnPhotonPlayerDisconnected.</summary>
	public static bool LeaveRoom()
	{
		if (m_room == null) return false;
		cloud.Send(PhotonOp.Leave);
		LeftRoom();
		Loopback.Post(() => { Loopback.Broadcast("OnLeftRoom"); if (m_connected) Loopback.Broadcast("OnJoinedLobby"); });
		return true;
	}

	static void LeftRoom()
	{
		m_room = null;
		players.Clear();
		masterId = -1;
		m_player.ID = -1;
	}

	static void Clear()
	{
		LeftRoom();
		m_connected = false;
		rooms = new RoomInfo[0];
	}

	static void Lost()
	{
		cloud = null;
		Clear();
		Loopback.Broadcast("OnConnectionFail", DisconnectCause.DisconnectByServer);
		Loopback.Broadcast("OnDisconnectedFromPhoton");
	}

	static PhotonPlayer Player(int id)
	{
		return players.FirstOrDefault(p => p.ID == id) ?? new PhotonPlayer(id, "");
	}

	static void Receive(byte kind, object[] v)
	{
		switch (kind)
		{
			case PhotonOp.Welcome:
				m_connected = true;
				Loopback.Broadcast("OnConnectedToPhoton");
				Loopback.Broadcast("OnJoinedLobby");
				break;
			case PhotonOp.Rooms:
			{
				var list = new List<RoomInfo>();
				for (int i = 1; i + 3 < v.Length; i += 4)
					list.Add(new RoomInfo { name = (string)v[i], playerCount = (int)v[i + 1], maxPlayers = (int)v[i + 2], open = (bool)v[i + 3], visible = true });
				rooms = list.ToArray();
				Loopback.Broadcast("OnReceivedRoomListUpdate");
				break;
			}
			case PhotonOp.Joined:
			{
				// created, name, visible, open, max, you, master, count, (id, name)...
				m_room = new Room { name = (string)v[1], visible = (bool)v[2], open = (bool)v[3], maxPlayers = (int)v[4] };
				m_player.ID = (int)v[5];
				masterId = (int)v[6];
				players.Clear();
				for (int i = 8; i + 1 < v.Length; i += 2)
					players.Add((int)v[i] == m_player.ID ? m_player : new PhotonPlayer((int)v[i], (string)v[i + 1]));
				m_room.playerCount = players.Count;
				rooms = new RoomInfo[0];
				if ((bool)v[0]) Loopback.Broadcast("OnCreatedRoom");
				Loopback.Broadcast("OnJoinedRoom");
				break;
			}
			case PhotonOp.Failed:
				Loopback.Broadcast((int)v[0] == PhotonOp.OpCreate ? "OnPhotonCreateRoomFailed" : "OnPhotonJoinRoomFailed", new object[] { (short)(int)v[1], (string)v[2] });
				break;
			case PhotonOp.PlayerIn:
			{
				if (m_room == null) break;
				PhotonPlayer p = new PhotonPlayer((int)v[0], (string)v[1]);
				players.Add(p);
				m_room.playerCount = players.Count;
				Loopback.Broadcast("OnPhotonPlayerConnected", p);
				break;
			}
			case PhotonOp.PlayerOut:
			{
				if (m_room == null) break;
				PhotonPlayer p = Player((int)v[0]);
				players.Remove(p);
				m_room.playerCount = players.Count;
				Loopback.Broadcast("OnPhotonPlayerDisconnected", p);
				if ((int)v[1] != masterId)
				{
					masterId = (int)v[1];
					Loopback.Broadcast("OnMasterClientSwitched", masterClient);
				}
				break;
			}
			case PhotonOp.Rpc:
				if (m_room != null) Run(Player((int)v[0]), v);
				break;
		}
	}

	// RPCs: target (sent) or sender (received), view path, method, arguments...

	internal static void RPC(PhotonView view, string method, PhotonTargets target, object[] args)
	{
		if (m_room == null) { Debug.LogError("PhotonView.RPC " + method + " not sent: not in a room"); return; }
		object[] v = new object[] { (int)target, Loopback.PathOf(view.gameObject), method }.Concat(args ?? new object[] { null }).ToArray();
		bool local = target == PhotonTargets.All || (target == PhotonTargets.MasterClient && isMasterClient);
		if (target != PhotonTargets.MasterClient || !local) cloud.Send(PhotonOp.Rpc, v);
		if (local) Run(m_player, v);
	}

	static void Run(PhotonPlayer sender, object[] v)
	{
		Loopback.Deliver<PhotonView>((string)v[1], (string)v[2], v.Skip(3).ToArray(), typeof(PunRPCAttribute),
			view => new PhotonMessageInfo { sender = sender, timestamp = Time.time, photonView = view });
	}
}
