// Stand-in for the sockets under Unity's networking, Photon and the Bluetooth plugin: TCP links on 127.0.0.1 only.
// A message is a kind byte and a list of values (int, float, string, bool, Vector3, Quaternion, NetworkPlayer), sent
// length-prefixed. Links read on their own threads; what they receive is queued with Post and run on the game's thread
// by Pump at the start of each frame (Engine.Frame calls it).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngine
{
	public static partial class Loopback
	{
		static ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

		/// <summary>Queues work for the game's thread (run at the start of the next frame).</summary>
		public static void Post(Action a) { queue.Enqueue(a); }

		/// <summary>Runs the work queued before this call, in order, on the game's thread.</summary>
		public static void Pump()
		{
			int n = queue.Count;
			Action a;
			while (n-- > 0 && queue.TryDequeue(out a)) a();
		}

		/// <summary>Ends every connection (Unity networking, Photon, Bluetooth) and drops queued work: a new run of the game.</summary>
		public static void Reset()
		{
			Network.Disconnect();
			PhotonNetwork.Disconnect();
			LostPolygon.AndroidBluetoothMultiplayer.AndroidBluetoothMultiplayer.Stop();
			Action a;
			while (queue.TryDequeue(out a)) { }
		}

		/// <summary>An integer setting from the environment, or its default.</summary>
		public static int Setting(string name, int value)
		{
			int v;
			return int.TryParse(Environment.GetEnvironmentVariable(name), out v) ? v : value;
		}
		public static string Setting(string name, string value)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? value : v;
		}

		/// <summary>The port used for a port the game's code names: shifted by ARMOREDCAR_NET_PORT_OFFSET (default 0).</summary>
		public static int Port(int port) { return port + Setting("ARMOREDCAR_NET_PORT_OFFSET", 0); }

		/// <summary>The loopback address for an address of this machine (127.x, ::1, localhost, an own interface's
		/// address); null for any other, so nothing connects outside this machine.</summary>
		public static IPAddress LocalAddress(string ip)
		{
			if (ip == "localhost") return IPAddress.Loopback;
			IPAddress a;
			if (ip == null || !IPAddress.TryParse(ip, out a)) return null;
			if (IPAddress.IsLoopback(a)) return IPAddress.Loopback;
			try
			{
				bool own = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses).Any(u => u.Address.Equals(a));
				return own ? IPAddress.Loopback : null;
			}
			catch (NetworkInformationException) { return null; }
		}

		/// <summary>The object's path from its root ("Root/Child"): how a view is found on the other side.</summary>
		internal static string PathOf(GameObject g)
		{
			string p = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
			return p;
		}

		/// <summary>Calls a message method on every MonoBehaviour of the scene, as Unity's network events do.</summary>
		internal static void Broadcast(string message, object value = null)
		{
			foreach (GameObject g in Engine.AllObjects())
			{
				if (!g.activeInHierarchy) continue;
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					if (!m.destroyed) Engine.Call(m, message, value);
			}
		}

		/// <summary>Calls the remote procedure 'method' (a method carrying the attribute) on the components of the object
		/// whose view of type TView has the path 'view'. 'info' is passed when the method takes one more parameter of its type.</summary>
		internal static void Deliver<TView>(string view, string method, object[] args, Type attribute, Func<TView, object> info) where TView : Component
		{
			TView v = Engine.AllObjects().Where(g => PathOf(g) == view).OrderBy(g => g.activeInHierarchy ? 0 : 1)
				.Select(g => g.GetComponent<TView>()).FirstOrDefault(c => c != null);
			if (v == null) { Debug.LogError("RPC " + method + ": no " + typeof(TView).Name + " on '" + view + "'"); return; }
			bool found = false;
			foreach (MonoBehaviour m in v.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (m.destroyed) continue;
				for (Type t = m.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var mi in t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						if (mi.Name != method || !mi.IsDefined(attribute, true)) continue;
						var ps = mi.GetParameters();
						object[] call;
						if (ps.Length == args.Length) call = (object[])args.Clone();
						else if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == info(v).GetType()) call = args.Concat(new[] { info(v) }).ToArray();
						else continue;
						for (int i = 0; i < args.Length; i++)
							if (call[i] != null && !ps[i].ParameterType.IsInstanceOfType(call[i]) && call[i] is IConvertible)
								call[i] = Convert.ChangeType(call[i], ps[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
						found = true;
						try { mi.Invoke(m, call); }
						catch (System.Reflection.TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
					}
			}
			if (!found) Debug.LogError("RPC call failed because the function '" + method + "' does not exist in any script attached to '" + view + "'");
		}

		internal static void Write(BinaryWriter w, object v)
		{
			if (v == null) w.Write((byte)0);
			else if (v is int) { w.Write((byte)1); w.Write((int)v); }
			else if (v is float) { w.Write((byte)2); w.Write((float)v); }
			else if (v is string) { w.Write((byte)3); w.Write((string)v); }
			else if (v is bool) { w.Write((byte)4); w.Write((bool)v); }
			else if (v is Vector3) { Vector3 p = (Vector3)v; w.Write((byte)5); w.Write(p.x); w.Write(p.y); w.Write(p.z); }
			else if (v is Quaternion) { Quaternion q = (Quaternion)v; w.Write((byte)6); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); }
			else if (v is NetworkPlayer) { NetworkPlayer n = (NetworkPlayer)v; w.Write((byte)7); w.Write(n.index); w.Write(n.ipAddress); w.Write(n.port); w.Write(n.guid); }
			else throw new ArgumentException("the network stand-in does not send values of type " + v.GetType().Name);
		}
		internal static object Read(BinaryReader r)
		{
			switch (r.ReadByte())
			{
				case 0: return null;
				case 1: return r.ReadInt32();
				case 2: return r.ReadSingle();
				case 3: return r.ReadString();
				case 4: return r.ReadBoolean();
				case 5: return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 6: return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 7: return new NetworkPlayer(r.ReadInt32(), r.ReadString(), r.ReadInt32(), r.ReadString());
			}
			throw new InvalidDataException("unknown value in a network message");
		}
	}

	/// <summary>One TCP connection on 127.0.0.1. Received and Lost are called on the link's reading thread.</summary>
	public sealed class LoopbackLink
	{
		readonly TcpClient client;
		readonly NetworkStream stream;
		readonly object sendGate = new object();
		volatile bool closing;
		public Action<LoopbackLink, byte, object[]> Received;
		public Action<LoopbackLink> Lost;

		internal LoopbackLink(TcpClient c)
		{
			client = c;
			client.NoDelay = true;
			stream = c.GetStream();
		}

		/// <summary>Connects to 127.0.0.1:port; throws SocketException when nothing listens there.</summary>
		public static LoopbackLink Connect(IPAddress address, int port)
		{
			TcpClient c = new TcpClient(AddressFamily.InterNetwork);
			try { c.Connect(address, port); }
			catch { c.Close(); throw; }
			return new LoopbackLink(c);
		}

		public int RemotePort { get { return ((IPEndPoint)client.Client.RemoteEndPoint).Port; } }

		/// <summary>Starts reading (set Received and Lost first).</summary>
		public void Start() { new Thread(ReadLoop) { IsBackground = true, Name = "loopback link" }.Start(); }

		/// <summary>Sends one message; false when the link is gone (its Lost follows).</summary>
		public bool Send(byte kind, params object[] values)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			w.Write(kind);
			w.Write(values.Length);
			foreach (object v in values) Loopback.Write(w, v);
			w.Flush();
			lock (sendGate)
			{
				try
				{
					stream.Write(BitConverter.GetBytes((int)m.Length), 0, 4);
					stream.Write(m.GetBuffer(), 0, (int)m.Length);
					return true;
				}
				catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					try { client.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
					return false;
				}
			}
		}

		/// <summary>Ends the link from this side: what was sent still arrives; Lost is not called for it.</summary>
		public void Close()
		{
			closing = true;
			try { client.Client.Shutdown(SocketShutdown.Send); } catch (Exception) { client.Close(); }
		}

		void ReadLoop()
		{
			BinaryReader r = new BinaryReader(stream);
			try
			{
				while (true)
				{
					int n = r.ReadInt32();
					BinaryReader body = new BinaryReader(new MemoryStream(r.ReadBytes(n)));
					byte kind = body.ReadByte();
					object[] values = new object[body.ReadInt32()];
					for (int i = 0; i < values.Length; i++) values[i] = Loopback.Read(body);
					if (!closing && Received != null) Received(this, kind, values);
				}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is EndOfStreamException || e is InvalidDataException) { }
			client.Close();
			if (!closing && Lost != null) Lost(this);
		}
	}

	/// <summary>A TCP listener on 127.0.0.1; Accepted is called on the listener's thread with a link not yet started.</summary>
	public sealed class LoopbackListener
	{
		readonly TcpListener listener;
		readonly Action<LoopbackLink> accepted;
		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		LoopbackListener(int port, Action<LoopbackLink> accepted)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			this.accepted = accepted;
		}

		/// <summary>Listens on 127.0.0.1:port (0: any free port); throws SocketException when the port is taken.</summary>
		public static LoopbackListener Start(int port, Action<LoopbackLink> accepted)
		{
			LoopbackListener l = new LoopbackListener(port, accepted);
			l.listener.Start();
			new Thread(l.AcceptLoop) { IsBackground = true, Name = "loopback listener" }.Start();
			return l;
		}

		void AcceptLoop()
		{
			try { while (true) accepted(new LoopbackLink(listener.AcceptTcpClient())); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { }
		}

		public void Stop() { listener.Stop(); }
	}
}
