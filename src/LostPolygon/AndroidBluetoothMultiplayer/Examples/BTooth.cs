/*
 * Bridges an Android Bluetooth plugin to Unity's legacy Network layer. Bluetooth links the
 * devices, then Unity networking runs on the same port, with the server on InitializeServer and
 * the client on Network.Connect to the loopback address. The static CreateServer and ConnectServer
 * either act at once when the adapter is on, or store _desiredMode and ask for Bluetooth, letting
 * OnBluetoothAdapterEnabled finish later. Network callbacks set NetCoreWork's static flags and
 * player ID, and XML_DB.g_lis_GV_I[50] picks the TCP_TYPE.BT or TCP_TYPE.IP path. Each event
 * appends a line to g_str_Msg0.
 */
using UnityEngine;
using System;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
	public class BTooth : MonoBehaviour {
		/// <summary>
		/// After Bluetooth reports a connection, the Unity client connects here and not to the
		/// remote device's address.
		/// </summary>
		const string kLocalIp = "127.0.0.1";
		/// <summary>
		/// Shared by the Bluetooth StartServer/Connect calls and by Unity's
		/// InitializeServer/Connect.
		/// </summary>
		const int kPort = 28000;
		
		/// <summary>
		/// Set to 1 only when Initialize succeeds in Awake and never reset here.
		/// </summary>
		public static int g_n_InitDone;
		/// <summary>
		/// Grows with every event and is never cleared in this class, so long sessions keep
		/// lengthening it.
		/// </summary>
		public static string g_str_Msg0 = string.Empty;
		public static string g_str_Msg1 = string.Empty;
		/// <summary>
		/// Latches to 1 on the first AdapterEnabled event so OnDestroy will turn Bluetooth off
		/// again.
		/// </summary>
		public static int g_n_BluetoothCloseBefore;
		
		private static NetworkView _networkView;
		public static UnityEngine.Object g_obj_this;

		private const int kMaxConnections = 5;
		
		private bool _initResult;
		/// <summary>
		/// Static so the static entry points can set it. OnBluetoothAdapterEnabled acts on it and
		/// resets it to None.
		/// </summary>
		public static BluetoothMultiplayerMode _desiredMode;
		private void Start() {
			_networkView = GetComponent<NetworkView>();
		}
		
		private void Update() {
		}

		private void Awake() {
			// Keeps the component, and so its event subscriptions, alive across scene loads.
			DontDestroyOnLoad(this);

			_initResult = AndroidBluetoothMultiplayer.Initialize("8e077985-2c6e-42c2-b7ab-f81d5fef2999");
			
			AndroidBluetoothMultiplayer.SetVerboseLog(
				true
			);
			
			// Each subscription is paired with a removal in OnDestroy. A handler left subscribed
			// would outlive this component.
			AndroidBluetoothMultiplayer.ListeningStarted += OnBluetoothListeningStarted;
			AndroidBluetoothMultiplayer.ListeningStopped += OnBluetoothListeningStopped;
			AndroidBluetoothMultiplayer.AdapterEnabled += OnBluetoothAdapterEnabled;
			AndroidBluetoothMultiplayer.AdapterEnableFailed += OnBluetoothAdapterEnableFailed;
			AndroidBluetoothMultiplayer.AdapterDisabled += OnBluetoothAdapterDisabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnabled += OnBluetoothDiscoverabilityEnabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed += OnBluetoothDiscoverabilityEnableFailed;
			AndroidBluetoothMultiplayer.ConnectedToServer += OnBluetoothConnectedToServer;
			AndroidBluetoothMultiplayer.ConnectionToServerFailed += OnBluetoothConnectionToServerFailed;
			AndroidBluetoothMultiplayer.DisconnectedFromServer += OnBluetoothDisconnectedFromServer;
			AndroidBluetoothMultiplayer.ClientConnected += OnBluetoothClientConnected;
			AndroidBluetoothMultiplayer.ClientDisconnected += OnBluetoothClientDisconnected;
			AndroidBluetoothMultiplayer.DevicePicked += OnBluetoothDevicePicked;
			
			if (_initResult) {
				g_n_InitDone = 1;
			}
		}

		/// <summary>
		/// The Bluetooth path's player ID is the formatted local device, for both client and
		/// server.
		/// </summary>
		protected void UpdateThisID() {
			BluetoothDevice d = AndroidBluetoothMultiplayer.GetCurrentDevice();
			NetCoreWork.g_str_PlayerID = BluetoothExamplesTools.FormatDevice(d); 

			g_str_Msg0 += NetCoreWork.g_str_PlayerID + "\n";
		}
		protected void OnDestroy() {
			AndroidBluetoothMultiplayer.ListeningStarted -= OnBluetoothListeningStarted;
			AndroidBluetoothMultiplayer.ListeningStopped -= OnBluetoothListeningStopped;
			AndroidBluetoothMultiplayer.AdapterEnabled -= OnBluetoothAdapterEnabled;
			AndroidBluetoothMultiplayer.AdapterEnableFailed -= OnBluetoothAdapterEnableFailed;
			AndroidBluetoothMultiplayer.AdapterDisabled -= OnBluetoothAdapterDisabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnabled -= OnBluetoothDiscoverabilityEnabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed -= OnBluetoothDiscoverabilityEnableFailed;
			AndroidBluetoothMultiplayer.ConnectedToServer -= OnBluetoothConnectedToServer;
			AndroidBluetoothMultiplayer.ConnectionToServerFailed -= OnBluetoothConnectionToServerFailed;
			AndroidBluetoothMultiplayer.DisconnectedFromServer -= OnBluetoothDisconnectedFromServer;
			AndroidBluetoothMultiplayer.ClientConnected -= OnBluetoothClientConnected;
			AndroidBluetoothMultiplayer.ClientDisconnected -= OnBluetoothClientDisconnected;
			AndroidBluetoothMultiplayer.DevicePicked -= OnBluetoothDevicePicked;

			// Bluetooth is turned off on destroy only if this component saw the adapter become
			// enabled.
			if(g_n_BluetoothCloseBefore == 1)
			{
			AndroidBluetoothMultiplayer.DisableBluetooth();
			}
		}

			#region Bluetooth events
			private void OnBluetoothListeningStarted() {
				Debug.Log("Event - ListeningStarted");
				g_str_Msg0 += "Event - ListeningStarted\n";

				// Once Bluetooth listens, a Unity server opens on the same port for up to
				// kMaxConnections (5) with NAT off. OnServerInitialized follows on success.
				Network.InitializeServer(kMaxConnections, kPort, false);
			}
			
			private void OnBluetoothListeningStopped() {
				Debug.Log("Event - ListeningStopped");
				g_str_Msg0 += "Event - ListeningStopped\n";

				AndroidBluetoothMultiplayer.Stop();
			}
			
			private void OnBluetoothDevicePicked(BluetoothDevice device) {
				Debug.Log("Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device));
				g_str_Msg0 += "Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device) + "\n";

				// The device chosen from ShowDeviceList is dialled on kPort. Success arrives as
				// OnBluetoothConnectedToServer, failure as OnBluetoothConnectionToServerFailed.
				AndroidBluetoothMultiplayer.Connect(device.Address, kPort);
			}
			
			private void OnBluetoothClientDisconnected(BluetoothDevice device) {
				string ID = BluetoothExamplesTools.FormatDevice(device);
				// The ID is built with FormatDevice, the same way UpdateThisID builds
				// g_str_PlayerID, so Client_Quit receives that form.
				NetCoreWork.Client_Quit (ID);
					
				Debug.Log("Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device));
				g_str_Msg0 += "Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
			}
			
			private void OnBluetoothClientConnected(BluetoothDevice device) {
				string ID = BluetoothExamplesTools.FormatDevice(device);
				g_str_Msg0 += "Event - ClientConnected: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
			}
			private void OnBluetoothDisconnectedFromServer(BluetoothDevice device) {
				Debug.Log("Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device));
				g_str_Msg0 += "Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
				
				// Losing the Bluetooth link also ends the Unity network session layered on it.
				Network.Disconnect();
			}
			
			private void OnBluetoothConnectionToServerFailed(BluetoothDevice device) {
				Debug.Log("Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device));
				g_str_Msg0 += "Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
			}
			
			private void OnBluetoothConnectedToServer(BluetoothDevice device) {
				Debug.Log("Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device));
				g_str_Msg0 += "Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device) + "\n";

				// Unity networking then runs over loopback. OnConnectedToServer or
				// OnFailedToConnect reports the result.
				Network.Connect(kLocalIp, kPort);
			}
			
			private void OnBluetoothAdapterDisabled() {
				Debug.Log("Event - AdapterDisabled");
				g_str_Msg0 += "Event - AdapterDisabled\n";
			}
			
			private void OnBluetoothAdapterEnableFailed() {
				Debug.Log("Event - AdapterEnableFailed");
				g_str_Msg0 += "Event - AdapterEnableFailed\n";
		
			}
			
			private void OnBluetoothAdapterEnabled() {
				if (g_n_BluetoothCloseBefore == 0)
				{
				g_n_BluetoothCloseBefore = 1;
				}
				
				Debug.Log("Event - AdapterEnabled");
				g_str_Msg0 += "Event - AdapterEnabled\n";
				
				// Example: ConnectServer with the adapter off stores Client and requests
				// Bluetooth. When this event fires, it drops any Unity session and shows the
				// device list.
				switch (_desiredMode) {
				case BluetoothMultiplayerMode.None:
					break;
				case BluetoothMultiplayerMode.Client:
					Network.Disconnect();
					
					AndroidBluetoothMultiplayer.ShowDeviceList(false);	
					break;
				case BluetoothMultiplayerMode.Server:
					Network.Disconnect();
					
					AndroidBluetoothMultiplayer.StartServer(kPort);
					break;
				}
				
				// Reset so a later enable event, such as the user turning Bluetooth on manually,
				// starts nothing.
				_desiredMode = BluetoothMultiplayerMode.None;
			}
			
			private void OnBluetoothDiscoverabilityEnableFailed() {
				Debug.Log("Event - DiscoverabilityEnableFailed");
				g_str_Msg0 += "Event - DiscoverabilityEnableFailed\n";
				
			}
			
			private void OnBluetoothDiscoverabilityEnabled(int discoverabilityDuration) {
				Debug.Log(string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration));
				g_str_Msg0 += string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration) + "\n";
			}

		#endregion
	
		#region Networking events

		private void OnPlayerDisconnected(NetworkPlayer player) {
			Debug.Log("Player disconnected: " + player.GetHashCode());
			g_str_Msg0 = g_str_Msg0 + ("Player disconnected: " + player.GetHashCode()) + "\n";
			
			// The IP path builds the ID from ipAddress + port + guid, the same concatenation
			// OnConnectedToServer uses. Bluetooth clients are removed in
			// OnBluetoothClientDisconnected instead.
			if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.IP) {
				string ID = player.ipAddress + player.port + player.guid;
				NetCoreWork.Client_Quit (ID);
			}
				
		}
		
		private void OnFailedToConnect(NetworkConnectionError error) {
			Debug.Log("Can't connect to the networking server");
			g_str_Msg0 += "Can't connect to the networking server\n";

			 // A failed Unity connection on the Bluetooth path also stops the plugin, so Bluetooth
			 // isn't left half connected.
			 if (XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT) 
			 {
				AndroidBluetoothMultiplayer.Stop();
			 }
		}

		private void OnDisconnectedFromServer() {
		// g_n_ServerDown becomes 1 when a client (g_n_Server 0) loses its server and 3 when this
		// device was the server. When g_n_Stage is 0 it stays unchanged.
		if (NetCoreWork.g_n_Server == 0 && NetCoreWork.g_n_Stage != 0) {
		NetCoreWork.g_n_ServerDown = 1;
		}
		if (NetCoreWork.g_n_Server == 1 && NetCoreWork.g_n_Stage  != 0) {
			NetCoreWork.g_n_ServerDown = 3;
		}
			
			Debug.Log("Disconnected from server");
			g_str_Msg0 = g_str_Msg0 + "Disconnected from server " + NetCoreWork.g_n_ServerDown + " \n";

		if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.BT) 
		{	 
			AndroidBluetoothMultiplayer.Stop();
		}
		}

		private void OnConnectedToServer() {
			// The ID source follows the transport. Any other g_lis_GV_I[50] value leaves
			// g_str_PlayerID unchanged.
			if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.BT) 
			{
				UpdateThisID ();
			}
				else if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.IP) 
				{
					NetCoreWork.g_str_PlayerID = Network.player.ipAddress + Network.player.port + Network.player.guid;
				}
				
			
			// Marks this device as a client with a live server link.
			NetCoreWork.g_n_Server = 0; 
			NetCoreWork.g_n_Connect2Server = 1; 
			
			Debug.Log("Connected to server");
			g_str_Msg0 = g_str_Msg0 + "Connected to server " + NetCoreWork.g_n_Server + " " + NetCoreWork.g_n_Connect2Server + "\n";
			
			
		}

		private void OnServerInitialized() {
			NetCoreWork.g_n_ServerInitialized = 1;
			NetCoreWork.g_n_Server = 1; 

			if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.BT) 
			{
				UpdateThisID ();
			}
			  else if (XML_DB.g_lis_GV_I [50].nValue == (int)NetCoreWork.TCP_TYPE.IP) 
			{
				NetCoreWork.g_str_PlayerID = Network.player.ipAddress + Network.player.port + Network.player.guid;
				g_str_Msg0 = g_str_Msg0 + "PlayerID " + NetCoreWork.g_str_PlayerID + "\n";
			}
			// Called after the ID is set, on both the BT and IP paths.
			NetCoreWork.BT_SetThisBeHost(); 
			Debug.Log("Server initialized");
			g_str_Msg0 += "Server initialized\n";
			
		}
		#endregion
		/// <summary>
		/// Acts only when the plugin mode is None, so a running server or client is left alone.
		/// With the adapter on, it requests 120 seconds of discoverability, drops any Unity session
		/// and starts the Bluetooth server. Otherwise it stores Server for
		/// OnBluetoothAdapterEnabled and requests discoverability.
		/// </summary>
		public static void CreateServer() {
			BluetoothMultiplayerMode mode = AndroidBluetoothMultiplayer.GetCurrentMode();
			if (mode == BluetoothMultiplayerMode.None) {
				if (AndroidBluetoothMultiplayer.GetIsBluetoothEnabled())
				{
				AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);	
				
				Network.Disconnect();
					
				AndroidBluetoothMultiplayer.StartServer(kPort);
				}
				else{
					_desiredMode = BluetoothMultiplayerMode.Server;
					AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);
				}
			}
		}
		
		/// <summary>
		/// Unlike CreateServer this doesn't check the current mode. With the adapter off it stores
		/// Client and requests Bluetooth. OnBluetoothAdapterEnabled then shows the device list.
		/// </summary>
		public static void ConnectServer() {
			
			if (AndroidBluetoothMultiplayer.GetIsBluetoothEnabled())
				{
					Network.Disconnect();
					
	 
					AndroidBluetoothMultiplayer.ShowDeviceList(false);		
				}
					else{
						_desiredMode = BluetoothMultiplayerMode.Client;
						AndroidBluetoothMultiplayer.RequestEnableBluetooth();
					}
					
				
		}

		/// <summary>
		/// Stops device discovery first, then the plugin's server or client.
		/// </summary>
		public static void BT_Disconnect() {
			AndroidBluetoothMultiplayer.StopDiscovery();
			AndroidBluetoothMultiplayer.Stop();
		} 
		
		public static void BT_Disable() {
		}
		
	}
	
}
