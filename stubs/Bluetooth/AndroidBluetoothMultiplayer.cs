// Stand-in for the Android Bluetooth Multiplayer plugin (LostPolygon): AndroidBluetoothMultiplayer, its thirteen events,
// BluetoothDevice, BluetoothMultiplayerMode and the examples' BluetoothExamplesTools.FormatDevice. No radio: this
// process is a device named ARMOREDCAR_BT_NAME (default "Android-<pid>") whose adapter starts on (ARMOREDCAR_BT_ENABLED=0:
// off until the game asks to enable it). StartServer listens on a free 127.0.0.1 port and announces the device by a
// file in ARMOREDCAR_BT_DIR (default "armoredcar-bt" in the system temp folder); ShowDeviceList picks the first device
// announced by another live process (or the one named ARMOREDCAR_BT_PICK), waiting for one while none is; Connect
// opens a link to it. The game's own Network.InitializeServer / Network.Connect("127.0.0.1", ...) then run over the
// legacy networking stand-in. Events fire at the start of a frame, on the game's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Process = System.Diagnostics.Process;

namespace LostPolygon.AndroidBluetoothMultiplayer
{
	public enum BluetoothMultiplayerMode { None, Server, Client }

	public partial class BluetoothDevice
	{
		public string Name { get; private set; }
		public string Address { get; private set; }
		internal BluetoothDevice(string name, string address) { Name = name; Address = address; }
	}

	public static partial class AndroidBluetoothMultiplayer
	{
		const byte Hello = 1;

		public static event Action AdapterEnabled, AdapterDisabled, ListeningStarted, ListeningStopped;
		public static event Action<int> DiscoverabilityEnabled;
		public static event Action<BluetoothDevice> DevicePicked, ConnectedToServer, ConnectionToServerFailed, DisconnectedFromServer, ClientConnected, ClientDisconnected;
		// the stand-in adapter never fails to turn on or to become discoverable
		public static event Action AdapterEnableFailed { add { } remove { } }
		public static event Action DiscoverabilityEnableFailed { add { } remove { } }

		static bool? enabled;
		static bool verbose, exitHooked;
		static BluetoothMultiplayerMode mode;
		static LoopbackListener listener;
		static string announced;
		static Dictionary<LoopbackLink, BluetoothDevice> clients = new Dictionary<LoopbackLink, BluetoothDevice>();
		static LoopbackLink server;
		static BluetoothDevice serverDevice;
		static int search, searches;

		static int Pid { get { return Environment.ProcessId; } }
		static bool Enabled
		{
			get { if (enabled == null) enabled = Loopback.Setting("ARMOREDCAR_BT_ENABLED", 1) != 0; return enabled.Value; }
			set { enabled = value; }
		}
		static string Folder
		{
			get
			{
				string dir = Loopback.Setting("ARMOREDCAR_BT_DIR", Path.Combine(Path.GetTempPath(), "armoredcar-bt"));
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		static string OwnAddress { get { return string.Format("02:00:{0:X2}:{1:X2}:{2:X2}:{3:X2}", (Pid >> 24) & 255, (Pid >> 16) & 255, (Pid >> 8) & 255, Pid & 255); } }

		static void Raise(string name, Func<Action> e)
		{
			Loopback.Post(() => { if (verbose) Debug.Log("AndroidBluetoothMultiplayer: " + name); Action h = e(); if (h != null) h(); });
		}
		static void Raise<T>(string name, Func<Action<T>> e, T value)
		{
			Loopback.Post(() => { if (verbose) Debug.Log("AndroidBluetoothMultiplayer: " + name + " " + value); Action<T> h = e(); if (h != null) h(value); });
		}

		public static bool Initialize(string uuid) { return true; }
		public static void SetVerboseLog(bool isEnabled) { verbose = isEnabled; }
		public static BluetoothDevice GetCurrentDevice() { return new BluetoothDevice(Loopback.Setting("ARMOREDCAR_BT_NAME", "Android-" + Pid), OwnAddress); }
		public static BluetoothMultiplayerMode GetCurrentMode() { return mode; }
		public static bool GetIsBluetoothEnabled() { return Enabled; }

		/// <summary>Turns the adapter on: AdapterEnabled follows.</summary>
		public static bool RequestEnableBluetooth()
		{
			if (!Enabled) { Enabled = true; Raise("AdapterEnabled", () => AdapterEnabled); }
			return true;
		}

		/// <summary>Makes the device discoverable (turning the adapter on first): DiscoverabilityEnabled follows.</summary>
		public static bool RequestEnableDiscoverability(int discoverableDuration)
		{
			RequestEnableBluetooth();
			Raise("DiscoverabilityEnabled", () => DiscoverabilityEnabled, discoverableDuration);
			return true;
		}

		public static bool DisableBluetooth()
		{
			Stop();
			if (Enabled) { Enabled = false; Raise("AdapterDisabled", () => AdapterDisabled); }
			return true;
		}

		/// <summary>Listens for devices and announces this one: ListeningStarted follows.</summary>
		public static bool StartServer(int port)
		{
			if (!Enabled || mode != BluetoothMultiplayerMode.None) return false;
			listener = LoopbackListener.Start(0, link => Loopback.Post(() => Accept(link)));
			BluetoothDevice me = GetCurrentDevice();
			announced = Path.Combine(Folder, me.Address.Replace(':', '-') + ".device");
			File.WriteAllLines(announced + ".tmp", new[] { me.Name, me.Address, listener.Port.ToString(), Pid.ToString() });
			File.Move(announced + ".tmp", announced, true);
			if (!exitHooked) { exitHooked = true; AppDomain.CurrentDomain.ProcessExit += (s, a) => Unannounce(); }
			mode = BluetoothMultiplayerMode.Server;
			Raise("ListeningStarted", () => ListeningStarted);
			return true;
		}

		/// <summary>Opens the device list: DevicePicked follows once another device listens.</summary>
		public static bool ShowDeviceList(bool showAllDeviceTypes)
		{
			if (!Enabled) return false;
			int mine = search = ++searches;
			Action look = null;
			look = () =>
			{
				if (search != mine) return;
				int port;
				BluetoothDevice d = FindListening(null, out port);
				if (d == null) { Loopback.Post(look); return; }
				search = 0;
				if (verbose) Debug.Log("AndroidBluetoothMultiplayer: DevicePicked " + d.Name);
				if (DevicePicked != null) DevicePicked(d);
			};
			Loopback.Post(look);
			return true;
		}

		public static bool StopDiscovery() { search = 0; return true; }

		/// <summary>Connects to a listening device: ConnectedToServer or ConnectionToServerFailed follows.</summary>
		public static bool Connect(string address, int port)
		{
			if (!Enabled || mode != BluetoothMultiplayerMode.None) return false;
			int btPort;
			BluetoothDevice d = FindListening(address, out btPort);
			LoopbackLink link = null;
			if (d != null)
			{
				try { link = LoopbackLink.Connect(IPAddress.Loopback, btPort); }
				catch (SocketException) { }
			}
			if (link == null) { Raise("ConnectionToServerFailed", () => ConnectionToServerFailed, d ?? new BluetoothDevice("", address)); return true; }
			server = link;
			serverDevice = d;
			mode = BluetoothMultiplayerMode.Client;
			link.Lost = l => Loopback.Post(() => ServerLost(l));
			link.Start();
			BluetoothDevice me = GetCurrentDevice();
			link.Send(Hello, me.Name, me.Address);
			Raise("ConnectedToServer", () => ConnectedToServer, d);
			return true;
		}

		/// <summary>Ends listening (ListeningStopped follows) or the link to the server, and any device search.</summary>
		public static bool Stop()
		{
			search = 0;
			if (mode == BluetoothMultiplayerMode.Server)
			{
				listener.Stop();
				listener = null;
				Unannounce();
				foreach (LoopbackLink l in clients.Keys) l.Close();
				clients.Clear();
				mode = BluetoothMultiplayerMode.None;
				Raise("ListeningStopped", () => ListeningStopped);
			}
			else if (mode == BluetoothMultiplayerMode.Client)
			{
				server.Close();
				server = null;
				mode = BluetoothMultiplayerMode.None;
			}
			return true;
		}

		static void Unannounce()
		{
			if (announced == null) return;
			try { File.Delete(announced); } catch (IOException) { }
			announced = null;
		}

		static void Accept(LoopbackLink link)
		{
			if (mode != BluetoothMultiplayerMode.Server) { link.Close(); return; }
			clients[link] = null;
			link.Received = (l, kind, v) => Loopback.Post(() =>
			{
				if (kind != Hello || !clients.ContainsKey(l) || clients[l] != null) return;
				BluetoothDevice d = new BluetoothDevice((string)v[0], (string)v[1]);
				clients[l] = d;
				if (verbose) Debug.Log("AndroidBluetoothMultiplayer: ClientConnected " + d.Name);
				if (ClientConnected != null) ClientConnected(d);
			});
			link.Lost = l => Loopback.Post(() =>
			{
				BluetoothDevice d;
				if (!clients.TryGetValue(l, out d)) return;
				clients.Remove(l);
				if (verbose) Debug.Log("AndroidBluetoothMultiplayer: ClientDisconnected");
				if (d != null && ClientDisconnected != null) ClientDisconnected(d);
			});
			link.Start();
		}

		static void ServerLost(LoopbackLink link)
		{
			if (link != server) return;
			server = null;
			mode = BluetoothMultiplayerMode.None;
			if (verbose) Debug.Log("AndroidBluetoothMultiplayer: DisconnectedFromServer");
			if (DisconnectedFromServer != null) DisconnectedFromServer(serverDevice);
		}

		/// <summary>A device that another live process announces: the one with this address, or (address null) the
		/// first other one, named ARMOREDCAR_BT_PICK when that is set. Announcements of ended processes are removed.</summary>
		static BluetoothDevice FindListening(string address, out int port)
		{
			port = 0;
			string pick = Loopback.Setting("ARMOREDCAR_BT_PICK", null);
			foreach (string f in Directory.GetFiles(Folder, "*.device").OrderBy(File.GetLastWriteTimeUtc))
			{
				string[] l;
				int p, pid;
				try { l = File.ReadAllLines(f); }
				catch (IOException) { continue; }
				if (l.Length < 4 || !int.TryParse(l[2], out p) || !int.TryParse(l[3], out pid)) continue;
				if (!Alive(pid)) { try { File.Delete(f); } catch (IOException) { } continue; }
				if (address != null ? l[1] != address : l[1] == OwnAddress || (pick != null && l[0] != pick)) continue;
				port = p;
				return new BluetoothDevice(l[0], l[1]);
			}
			return null;
		}

		static bool Alive(int pid)
		{
			try { using (Process p = Process.GetProcessById(pid)) return !p.HasExited; }
			catch (ArgumentException) { return false; }
			catch (InvalidOperationException) { return false; }
		}
	}
}

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
	public static partial class BluetoothExamplesTools
	{
		public static string FormatDevice(BluetoothDevice device)
		{
			if (device == null) return "null";
			return device.Name + " [" + device.Address + "]";
		}
	}
}
