// Stand-in for the Photon cloud (master and game servers): a small lobby server on 127.0.0.1:port. It keeps the rooms
// (name, visible, open, max players) of each game version, numbers the players of a room from 1, names the master
// client (the lowest number left when the master leaves), tells the room of joins and leaves and relays RPCs.
// The first game process that connects starts it in-process when nothing listens on the port (PhotonNetwork).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonOp
{
	// game to cloud
	public const byte Hello = 1, Create = 2, Join = 3, Leave = 4, Rpc = 5;
	// cloud to game
	public const byte Welcome = 11, Rooms = 12, Joined = 13, Failed = 14, PlayerIn = 15, PlayerOut = 16;
	// Failed: which operation
	public const int OpCreate = 0, OpJoin = 1;
}

public sealed class PhotonCloud
{
	class Peer { public LoopbackLink link; public string version, name; public CloudRoom room; public int actor; public bool welcomed; }
	class CloudRoom { public string name, version; public bool visible, open; public int max, master, lastActor; public List<Peer> peers = new List<Peer>(); }

	readonly object gate = new object();
	readonly List<Peer> peers = new List<Peer>();
	readonly Dictionary<string, CloudRoom> rooms = new Dictionary<string, CloudRoom>();

	/// <summary>Starts a cloud on 127.0.0.1:port; throws SocketException when the port is taken.</summary>
	public static PhotonCloud Start(int port)
	{
		PhotonCloud c = new PhotonCloud();
		LoopbackListener.Start(port, c.Accept);
		return c;
	}

	void Accept(LoopbackLink link)
	{
		Peer p = new Peer { link = link };
		lock (gate) peers.Add(p);
		link.Received = (l, kind, v) => { lock (gate) { try { Handle(p, kind, v); } catch (Exception e) when (e is InvalidCastException || e is IndexOutOfRangeException || e is NullReferenceException) { } } };
		link.Lost = l => { lock (gate) { LeaveRoom(p); peers.Remove(p); } };
		link.Start();
	}

	void Handle(Peer p, byte kind, object[] v)
	{
		switch (kind)
		{
			case PhotonOp.Hello:
				p.version = (string)v[0]; p.name = (string)v[1]; p.welcomed = true;
				p.link.Send(PhotonOp.Welcome);
				SendRooms(p);
				break;
			case PhotonOp.Create:
			{
				string name = (string)v[0];
				p.name = (string)v[4];
				if (p.room != null) { Fail(p, PhotonOp.OpCreate, 32766, "Already in a room."); break; }
				if (rooms.ContainsKey(Key(p.version, name))) { Fail(p, PhotonOp.OpCreate, 32766, "A game with the specified id already exist."); break; }
				CloudRoom r = new CloudRoom { name = name, version = p.version, visible = (bool)v[1], open = (bool)v[2], max = (int)v[3] };
				rooms[Key(r.version, name)] = r;
				Enter(p, r, true);
				break;
			}
			case PhotonOp.Join:
			{
				CloudRoom r;
				p.name = (string)v[1];
				if (p.room != null) Fail(p, PhotonOp.OpJoin, 32766, "Already in a room.");
				else if (!rooms.TryGetValue(Key(p.version, (string)v[0]), out r)) Fail(p, PhotonOp.OpJoin, 32758, "Game does not exist");
				else if (!r.open) Fail(p, PhotonOp.OpJoin, 32764, "Game closed");
				else if (r.max > 0 && r.peers.Count >= r.max) Fail(p, PhotonOp.OpJoin, 32765, "Game full");
				else Enter(p, r, false);
				break;
			}
			case PhotonOp.Leave:
				LeaveRoom(p);	// the room list follows, as to everyone in the lobby
				break;
			case PhotonOp.Rpc:
			{
				// target, view, method, args... relayed as sender, view, method, args...
				if (p.room == null) break;
				object[] relay = new object[] { p.actor }.Concat(v.Skip(1)).ToArray();
				bool toMaster = (int)v[0] == (int)PhotonTargets.MasterClient;
				foreach (Peer o in p.room.peers)
					if (o != p && (!toMaster || o.actor == p.room.master)) o.link.Send(PhotonOp.Rpc, relay);
				break;
			}
		}
	}

	static string Key(string version, string name) { return version + "\n" + name; }

	void Fail(Peer p, int op, int code, string message) { p.link.Send(PhotonOp.Failed, op, code, message); }

	void Enter(Peer p, CloudRoom r, bool created)
	{
		p.room = r;
		p.actor = ++r.lastActor;
		if (r.peers.Count == 0) r.master = p.actor;
		r.peers.Add(p);
		List<object> v = new List<object> { created, r.name, r.visible, r.open, r.max, p.actor, r.master, r.peers.Count };
		foreach (Peer o in r.peers) { v.Add(o.actor); v.Add(o.name); }
		p.link.Send(PhotonOp.Joined, v.ToArray());
		foreach (Peer o in r.peers) if (o != p) o.link.Send(PhotonOp.PlayerIn, p.actor, p.name);
		RoomsChanged(r.version);
	}

	void LeaveRoom(Peer p)
	{
		CloudRoom r = p.room;
		if (r == null) return;
		p.room = null;
		r.peers.Remove(p);
		if (r.peers.Count == 0) rooms.Remove(Key(r.version, r.name));
		else
		{
			if (r.master == p.actor) r.master = r.peers.Min(o => o.actor);
			foreach (Peer o in r.peers) o.link.Send(PhotonOp.PlayerOut, p.actor, r.master);
		}
		RoomsChanged(r.version);
	}

	void RoomsChanged(string version)
	{
		foreach (Peer o in peers) if (o.welcomed && o.room == null && o.version == version) SendRooms(o);
	}

	void SendRooms(Peer p)
	{
		List<CloudRoom> list = rooms.Values.Where(r => r.version == p.version && r.visible).ToList();
		List<object> v = new List<object> { list.Count };
		foreach (CloudRoom r in list) { v.Add(r.name); v.Add(r.peers.Count); v.Add(r.max); v.Add(r.open); }
		p.link.Send(PhotonOp.Rooms, v.ToArray());
	}
}
