/*
 * Runs the lobby and race networking for this game. It keeps the room, chat and race state in
 * static fields. Start builds six member seats and twenty chat lines once. Update tears down UDP
 * when asked, repeats the join request until a seat is given, advances the WiFi stage and loads
 * the track scene after a delay. Every outgoing message goes through Send or a Send2O_ method;
 * when the link setting at XML_DB.g_lis_GV_I[50] is 25 these forward to PhotonWork, otherwise they
 * are NetworkView RPCs. Incoming lobby messages are string-coded and dispatched by NetMsg2. Start
 * must run before Reset or any static sender, because those use the lists and the cached network
 * view.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;


public class NetCoreWork : MonoBehaviour 
{ 	
	// 清流程
	public static int g_n_ServerInitialized=0;
	/// <summary>
	/// Cached in Start and used by every static RPC sender, so a send before Start fails on a null
	/// reference.
	/// </summary>
	private static NetworkView g_networkView;
	/// <summary>
	/// Collects discovery and connection log lines from ServerLookup and MakeConnection; Send and
	/// the message handlers append trace text to g_str_Msg1.
	/// </summary>
	public static string g_str_Msg0=string.Empty;
	public static string g_str_Msg1=string.Empty;
	public static string g_str_Msg2=string.Empty;
	public static string g_str_PlayerID=string.Empty;
	public static string g_str_Name=string.Empty;
	// 遊戲狀態
	public static int g_n_Server=0;
	/// <summary>
	/// While this is 1 and no seat is assigned, Update keeps re-sending the join request.
	/// </summary>
	public static int g_n_Connect2Server=0;
	/// <summary>
	/// -1 means no seat yet; otherwise this is this device's index into g_lis_RoomMemeber and is
	/// sent with car and shoot RPCs.
	/// </summary>
	public static int g_n_ChatRoomSeqID=-1;
	public static int g_n_ServerDown=0;
	/// <summary>
	/// Set to 2 by Send2All_Car_Set and to 3 when a race starts; it is broadcast in the "50"
	/// message, where receivers store it minus one as the member status.
	/// </summary>
	public static int g_n_Stage=0;
	public static int g_n_Sel_Car=0;
	public static int g_n_Sel_Track=0;
	/// <summary>
	/// Raised after most handled messages; nothing in this class clears it.
	/// </summary>
	public static bool g_b_ReqUpdate=false;
	public static bool g_b_BattleLaunch=false;
	/// <summary>
	/// -1 until a "60" message sets it.
	/// </summary>
	public static int g_n_CountDown=-1;
	public static int g_n_Laps=1;
	public static bool g_b_ReqDownloadNewGameVersion=false;
	
	// 通訊登入
	private int g_nRunCount=120;
	/// <summary>
	/// "none" is the value MakeConnection waits on; ServerLookup replaces it with the address of
	/// the first datagram received.
	/// </summary>
	private string server_ip = "none";
	public static int server_port = 5000;
	/// <summary>
	/// The broadcaster and the listener both use this port and group, so they must match on every
	/// device.
	/// </summary>
	private int startup_port = Loopback.Setting("ARMOREDCAR_LAN_UDP_PORT", 5100);
	private IPAddress group_address = IPAddress.Parse(Loopback.Setting("ARMOREDCAR_LAN_GROUP", "224.0.0.224"));
	/// <summary>
	/// True while the listener is in the multicast group; Update uses it to know whether to drop
	/// membership.
	/// </summary>
	public 	bool g_b_WiFIUDP_Join=false;
	/// <summary>
	/// Loop flag for StartBroadcast; clearing it ends the broadcast on the coroutine's next pass,
	/// within about one second.
	/// </summary>
	public  static bool g_b_WiFIUDP_BroadCast=false;
	public static bool g_b_Req_Del_UDP=false;
	/// <summary>
	/// Shared by the broadcaster and the listener; whichever one created it last is the client that
	/// Update drops and closes.
	/// </summary>
	private UdpClient udp_client = null;
	private IPEndPoint remote_end = null;
	/// <summary>
	/// Set by the race-start message; Update performs the scene load after the banner check and a
	/// one-second wait.
	/// </summary>
	private bool g_b_ReqLoadLevel=false;
	private float g_f_Time2LoadLevel=0.0f;
	


	/// <summary>
	/// One room seat. nStatus is 0 after joining, becomes 1 when the car is set ("035"), becomes 2
	/// when the race starts ("038"), and returns to 0 on "036" or "100".
	/// </summary>
	public class clsRoomMember
	{
		public bool bReqUpdate;
		public bool bUse;
		public int nCarPos;
		public string strUID;
		public string strStatus;
		public string strName;
		public int nHost;
		public int nSelCar;
		public string ParticipantId;
		public int nRunCount;
		public string strEquip;
		public int nStatus;
		/// <summary>
		/// g_obj and g_scp_RCar2 must both be non-null before any car or shoot RPC touches this
		/// seat.
		/// </summary>
		public GameObject g_obj;
		public RCar2 g_scp_RCar2;
		public int nRank;
		public int nScore;
		public string strStatistics;
		public int nGameVersion;
	}
	public static int g_nRec_Daily_Score_Multi=0;
	public static int g_nRec_Acc_Score_Multi=0;
	public static bool g_b_Req_ReadyButtonHide=false;
	public static int g_Result_Score_Got=0;
	public static int g_n_OtherGameQuit=0;
	/// <summary>
	/// Six seats built in Start; the list index is the seat number handed out in "011".
	/// </summary>
	public static List<clsRoomMember> g_lis_RoomMemeber=null;
	public class clsChatMsg
	{
		public string strName;
		public string strMsg;
	}
	/// <summary>
	/// Twenty lines, with the newest at index 0.
	/// </summary>
	public static List<clsChatMsg> g_lis_ChatMsg=null;
	/// <summary>
	/// Makes Start's setup run only once, even if another instance of this component starts later.
	/// </summary>
	public static bool g_b_InitCreate=false;
	/// <summary>
	/// 1 asks Update to host and 11 asks it to join; Update moves the value to 2 or 12 first, so
	/// each action runs once.
	/// </summary>
	public static int g_n_WIFI_ConStage=0;
	/// <summary>
	/// Sent as the last field of the statistics message.
	/// </summary>
	public static int g_n_GameVersion=100;
	public static bool g_b_BToothLock=false;

	public static string g_str_RoomName_Disp=string.Empty;
	// kind of link, as XML_DB.g_lis_GV_I[50] 15 Bluetooth, 20 LAN
	public enum TCP_TYPE { BT=15, IP=20 }

	
	// 清流程
	public static void Reset()
	{
		g_n_ServerInitialized=0;
		g_str_Msg0=string.Empty;
		g_str_Msg1=string.Empty;
		g_str_PlayerID=string.Empty;

		// 遊戲狀態
		g_n_Server=0;
		g_n_Connect2Server=0;
		g_n_ChatRoomSeqID=-1;
		g_n_ServerDown=0;
		g_n_Stage=0;
		g_b_ReqDownloadNewGameVersion=false;
		for(int k=0;k<g_lis_RoomMemeber.Count;k++)
		{
			g_lis_RoomMemeber[k].bUse=false; 
			g_lis_RoomMemeber[k].strUID=string.Empty;
			g_lis_RoomMemeber[k].strName=string.Empty;
			g_lis_RoomMemeber[k].nHost=0;
			g_lis_RoomMemeber[k].strEquip=string.Empty;
			g_lis_RoomMemeber[k].strStatistics=string.Empty;
			g_lis_RoomMemeber[k].nGameVersion=100;
			g_lis_RoomMemeber[k].nStatus=0;
		}
	}
	
	private void Awake()
	{
		// Keeps this object, its network view and its UDP client alive across
		// Application.LoadLevel.
		DontDestroyOnLoad(this);
	}
	
	
	void Start()
	{	
		if(!g_b_InitCreate)
		{
			g_b_InitCreate=true;
			g_networkView=GetComponent<NetworkView>();
		
			g_lis_RoomMemeber=new List<clsRoomMember>();
			// Each seat's nCarPos starts equal to its index.
			for(int k=0;k<6;k++)
			{
				clsRoomMember cls=new clsRoomMember();
				cls.bReqUpdate=false; 
				cls.bUse=false;
				cls.nCarPos=k;
				cls.strName=string.Empty;
				cls.strUID=string.Empty;
				cls.strStatus="Wait";
				cls.nHost=0;
				cls.nSelCar=0;
				cls.ParticipantId="none";
				cls.nRunCount=0;
				cls.strEquip=string.Empty;	
				cls.nRank=-1;
				cls.nScore=0;
				cls.strStatistics=string.Empty;
				cls.nGameVersion=100;
				g_lis_RoomMemeber.Add(cls);
			} 	

			g_lis_ChatMsg=new List<clsChatMsg>();
			for(int k=0;k<20;k++)
			{
				clsChatMsg cls=new clsChatMsg();
				cls.strMsg=string.Empty;
				cls.strName=string.Empty;
				g_lis_ChatMsg.Add(cls);
			} 	
		}
	}

	
	void Update()
	{	
		// Membership is dropped before the client is closed, because the close can make the same
		// client unusable.
		if(g_b_Req_Del_UDP)
		{
			g_b_Req_Del_UDP=false;
			if(g_b_WiFIUDP_Join)
			{
				g_b_WiFIUDP_Join=false;
				print ("del udp");
				udp_client.DropMulticastGroup(group_address);
			}

			// The client is closed only when the link setting equals TCP_TYPE.IP, which is 20.
			if(XML_DB.g_lis_GV_I[50].nValue==(int)TCP_TYPE.IP)
			{
				udp_client.Close();
			}
		}		

		// Sends "010" with this player's ID whenever the counter goes above 60. The counter is
		// reset to 0 after each send, so after the first send the request repeats every 61 frames
		// until a seat arrives.
		if(g_n_Connect2Server==1 && g_n_ChatRoomSeqID==-1)
		{
			g_nRunCount++;
			if(g_nRunCount>60)
			{
				g_nRunCount=0;
				Send(0,"010",g_str_PlayerID,string.Empty,string.Empty);	
			}
		}	

		WIFI_Update_Centre();

		// The one-second timer advances only while welvitra_adv_work.g_n_BannerShow is not 1. The
		// scene comes from g_n_Sel_Track in XML_DB.g_lis_Scene.
		if(g_b_ReqLoadLevel)
		{   
			if(welvitra_adv_work.g_n_BannerShow!=1)
			{
				g_f_Time2LoadLevel+=Time.deltaTime;
				if(g_f_Time2LoadLevel>1.0f)
				{
					g_f_Time2LoadLevel=0.0f;
					g_b_ReqLoadLevel=false;
					string strLevel=XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene;
					Application.LoadLevel(strLevel);
					
				}
			}
		}
	}
	
	// Wifi區塊
	private void WIFI_Update_Centre()
	{
		if(g_n_WIFI_ConStage==1) // 作為Server - > UDP廣播 
		{
			g_n_WIFI_ConStage=2; 
			
			WIFI_CreateServer();
		}
		else if(g_n_WIFI_ConStage==11)
		{
			g_n_WIFI_ConStage=12; 
			WIFI_JoinServer_Auto();

		}
	}
	 
	/// <summary>
	/// Starts a host for up to 5 connections on server_port with NAT punch-through off, then begins
	/// announcing this machine over multicast.
	/// </summary>
	private void WIFI_CreateServer()
	{
		// 開始Server模式
		Network.InitializeServer(5, server_port, false);
		
		// 展開UDP廣播本機IP
		g_b_WiFIUDP_BroadCast=true;
		StartCoroutine(StartBroadcast());	
	}
	
	/// <summary>
	/// The listener is created only the first time. MakeConnection is started on every call, so
	/// repeated joins can run more than one connect loop.
	/// </summary>
	private void WIFI_JoinServer_Auto()
	{
		// 開始UDP接聽   
		if(g_b_WiFIUDP_Join==false)
		{
			server_ip="none";
			remote_end = new IPEndPoint(IPAddress.Any, startup_port);
			// Binds to every local address on the discovery port.
			udp_client = new UdpClient(remote_end);
			udp_client.JoinMulticastGroup(group_address);			
			// Only one receive is armed, and ServerLookup does not re-arm it, so the first
			// datagram decides which server is used.
			udp_client.BeginReceive(ServerLookup, null);
			g_b_WiFIUDP_Join=true;
		}
		
		StartCoroutine(MakeConnection());
	}
	
	/// <summary>
	/// Sends a fixed ASCII payload to the group once a second. It overwrites udp_client and
	/// remote_end, which the listener also uses.
	/// </summary>
	IEnumerator StartBroadcast()
	{
		udp_client = new UdpClient();
		udp_client.JoinMulticastGroup(group_address);
		remote_end = new IPEndPoint(group_address, startup_port);
		while(true) 
		{	
			if(!g_b_WiFIUDP_BroadCast)
			{
				print ("terminate UDP create room ");
				yield break;
			}
			// ServerLookup does not check this payload; any datagram on the port counts as a
			// server.
			byte[] buffer = Encoding.ASCII.GetBytes("GameServer");

			udp_client.Send(buffer, buffer.Length, remote_end);
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Runs on a thread-pool thread as the BeginReceive callback. It writes server_ip, which
	/// MakeConnection polls on the main thread. If the client was closed first, EndReceive throws
	/// ObjectDisposedException and the method returns with server_ip unchanged.
	/// </summary>
	void ServerLookup(System.IAsyncResult ar)
	{		
		byte[] buffer;
		try { buffer = udp_client.EndReceive(ar, ref remote_end); }
		catch(System.ObjectDisposedException) { return; }	// the join was cancelled: the client is closed
		server_ip=remote_end.Address.ToString();
		g_str_Msg0+="Server: " + server_ip + "\n";

	}	
	
	/// <summary>
	/// Yields each frame until a server address is known. It then calls Network.Connect once a
	/// second, logging each attempt and its result, until the peer type is no longer Disconnected.
	/// </summary>
	IEnumerator MakeConnection()
	{		
		while(server_ip=="none")
		{
			yield return null;
		}

		while(Network.peerType==NetworkPeerType.Disconnected)
		{
			g_str_Msg0+="connecting: " + server_ip + ":" + server_port + "\n" ;
			NetworkConnectionError error = Network.Connect(server_ip, server_port );
			g_str_Msg0+="status: " + error + "\n";
			
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>
	/// The host takes seat 0 and then broadcasts its statistics.
	/// </summary>
	public static void BT_SetThisBeHost()
	{	 
		g_lis_RoomMemeber[0].nHost=1;
		g_lis_RoomMemeber[0].strUID=g_str_PlayerID;
		g_lis_RoomMemeber[0].strName=g_str_Name;
		g_n_ChatRoomSeqID=0;
		g_lis_RoomMemeber[0].bUse=true; 
		Send2All_MyStatistics();
	} 

	// 車身
	public static void Send2O_CarInfo(int nSID,float fMT_Left,float fMT_Right,float fMT_RLeft,float fMT_RRight,
		                                 int nCurGear,Vector3 v3Velocity,
		                                 Vector3 v3P,Vector3 v3F,Quaternion qRot,
		                                 float fMotor,float fBoost,float fMaxSpeed,float fSteerAngle,int nMisOrient) 
	{ 
		// A link setting of 25 forwards to PhotonWork; any other value uses a NetworkView RPC.
		if(XML_DB.g_lis_GV_I[50].nValue!=25)
		{
			// The RPC is skipped when no peers are connected.
			if(Network.connections.Length>0)
				g_networkView.RPC("NetMsg_Car",RPCMode.Others,nSID,fMT_Left,fMT_Right,fMT_RLeft,fMT_RRight,
		                         nCurGear,v3Velocity,
                                    g_str_PlayerID,g_n_ChatRoomSeqID,
                                    v3P,v3F,qRot,
		                         fMotor,fBoost,fMaxSpeed,fSteerAngle,nMisOrient);
		}
		else
		{
			PhotonWork.Send2O_CarInfo(nSID,fMT_Left,fMT_Right,fMT_RLeft,fMT_RRight,
		                                 nCurGear,v3Velocity,
		                                 v3P,v3F,qRot,
		                                 fMotor,fBoost,fMaxSpeed,fSteerAngle,nMisOrient);
		}
	}
	
	// RPC 開火
	public static void Send2O_CarShoot(int nType,int _P0,int _P1,int _P2) 
	{ 
		if(XML_DB.g_lis_GV_I[50].nValue!=25)
		{
			g_networkView.RPC("NetMsg_Shoot",RPCMode.Others,g_str_PlayerID,g_n_ChatRoomSeqID,nType,_P0,_P1,_P2);
		}
		else
		{
			PhotonWork.Send2O_CarShoot(nType,_P0,_P1,_P2);
		}  
	}
	
	[RPC]
	public void NetMsg_Shoot(string strPlayer,int nRoomPos,int nType,int nP0,int nP1,int nP2) 
	{
		if(nRoomPos>=0 && nRoomPos<g_lis_RoomMemeber.Count)
		{
			if(g_lis_RoomMemeber[nRoomPos].g_obj!=null && g_lis_RoomMemeber[nRoomPos].g_scp_RCar2!=null)
			{
				switch(nType)
				{
				case 2:  
					if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0!=null && nP0==0)
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0.Fire_Start(nP0,nP1,nP2);
				
					if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1!=null && nP0==1)
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1.Fire_Start(nP0,nP1,nP2);
					break;
				case 3: //Missile_Start -> A_Stage 変爆炸
					if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile!=null) 
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.Fire_Start(nP0,nP1);
					break; 
				case 4: //Mine
					if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Mine!=null) 
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Mine.Fire_Start();
					break;
				case 12:  
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.ShieldUp_Enable();
					break;
				}
			} 
		}
	}
		
	// RPC 設定
	[RPC]
	public void NetMsg_Car(int nSID,float fMT_Left,float fMT_Right,float fMT_RLeft,float fMT_RRight,
		                   int nCurGear,Vector3 v3Velocity,string strPlayer,int nRoomPos,
		                   Vector3 v3Pos,Vector3 v3Forward,Quaternion quaRot,
		                   float fMotor,float fBoost,float fMaxSpeed,float fSteerAngle,int nMisOrient) 
	{
		if(nRoomPos>=0 && nRoomPos<g_lis_RoomMemeber.Count)
		{   
			if(g_lis_RoomMemeber[nRoomPos].g_obj!=null && g_lis_RoomMemeber[nRoomPos].g_scp_RCar2!=null)
			{
				// Drops stale and duplicate updates. For example, if the stored g_nSID is 41,
				// packets 41 and 40 are ignored and 42 is applied.
				if(nSID>g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID)
				{
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID=nSID;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.motorInput=fMotor;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.boostInput=fBoost;	
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.maxspeed=fMaxSpeed;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontLeftWheelCollider.steerAngle=fSteerAngle;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontLeftWheelCollider.motorTorque=fMT_Left;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontRightWheelCollider.steerAngle=fSteerAngle;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontRightWheelCollider.motorTorque=fMT_Right;
					if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile!=null)
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.g_n_WeaponOritent=nMisOrient;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.RearLeftWheelCollider.motorTorque=fMT_RLeft;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.RearRightWheelCollider.motorTorque=fMT_RRight;
					g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.currentGear=nCurGear;
					float fDis=Vector3.Magnitude(g_lis_RoomMemeber[nRoomPos].g_obj.transform.position-v3Pos);
					// At speeds below about 3.33 (3 × speed < 10), the blend restarts at 0.05 so
					// slow cars ease toward the sent pose.
					if(v3Velocity.magnitude*3.0f<10.0f)
					{
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate=0.05f;
					}
					// In velocity-only mode (rate of 1 or more), a position error above 1.5 units
					// sets the velocity and restarts blending at 0.05.
					if(fDis>1.5f && g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate>=1.0f)
					{
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity=v3Velocity;
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate=0.05f;
					}
					else if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate>=1.0f)
					{
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity=v3Velocity;
					}
					else
					{
 						// Blending: starting at 0.05, the rate grows by 0.1 per packet. Packets at
 						// about 0.05 through 0.85 lerp position, rotation and velocity. At about
 						// 0.95 the car snaps to the sent pose, and from about 1.05 only velocity
 						// is copied.
 						if(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate<0.9f)
						{
							g_lis_RoomMemeber[nRoomPos].g_obj.transform.position=Vector3.Lerp(g_lis_RoomMemeber[nRoomPos].g_obj.transform.position,v3Pos,g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
							g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation=Quaternion.Lerp(g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation,quaRot,g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
							g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity=Vector3.Lerp(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity,v3Velocity,g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
						}
						else
						{ 
							g_lis_RoomMemeber[nRoomPos].g_obj.transform.position=v3Pos;
							g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation=quaRot;
							g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity=v3Velocity; 
						} 
						g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate+=0.1f; 
					} 
				} 
			}
		}
	}
	
	/// <summary>
	/// With nMode 0 the RPC goes to all peers including this one, so the sender's own NetMsg2 also
	/// runs. Any other mode sends to the others only. The prefixes written to g_str_Msg1 record
	/// which route was taken.
	/// </summary>
	public static void Send(int nMode,string sA,string sB,string sC,string sD)
	{
		if(XML_DB.g_lis_GV_I[50].nValue!=25)
		{
			g_str_Msg1+="eee"+sA+"\n";
			if(nMode==0)g_networkView.RPC("NetMsg2",RPCMode.All,g_str_PlayerID,sA,sB,sC,sD);
			else g_networkView.RPC("NetMsg2",RPCMode.Others,g_str_PlayerID,sA,sB,sC,sD);
		}
		else
		{
			g_str_Msg1+="ccc"+sA+"\n";	
			PhotonWork.Send(nMode,sA,sB,sC,sD);
		}
	}

	public static void Send2O_Traps(int nType,Vector3 v3Pos,Quaternion quaRot)
	{  
		if(XML_DB.g_lis_GV_I[50].nValue!=25)
		{
			// Trap messages go to every peer, including the sender.
			g_networkView.RPC("NetMsg_Traps",RPCMode.All,nType,v3Pos,quaRot);
		}
		else
		{
			PhotonWork.Send2O_Traps(nType,v3Pos,quaRot);
		}
	}  

	[RPC]
	public void NetMsg_Traps(int _Type,Vector3 v3pos,Quaternion qRot)
	{ 
		// Only stores the values in CreateTraps' static fields; nothing in this class acts on
		// them.
		CreateTraps.g_Net_nCreateType=_Type;
		CreateTraps.g_Net_v3_Pos=v3pos;
		CreateTraps.g_Net_qua_Rot=qRot;
	}
		
	[RPC]
	public void NetMsg2(string strPlayer,string strA,string strB,string strC,string strD)
	{
		int i;
		if(strA=="000"){
			// Shifts the chat lines down one place, dropping index 19, so the new line can go in
			// at index 0.
			for(i=19;i>0;i--)
			{
				g_lis_ChatMsg[i].strName=g_lis_ChatMsg[i-1].strName;
				g_lis_ChatMsg[i].strMsg=g_lis_ChatMsg[i-1].strMsg; 
			}
			g_lis_ChatMsg[0].strName=strC;
			g_lis_ChatMsg[0].strMsg=strD;
			g_b_ReqUpdate=true;
		}
		else if(strA=="010"){
			// Member_Add returns at once unless this device is the server, so only the host hands
			// out seats.
			Member_Add(strB);
			g_b_ReqUpdate=true;
		}
		else if(strA=="012"){
			Member_Remove(strB);
			g_b_ReqUpdate=true; 
			}
		else if(strA=="011")
		{
			// The seat is taken only by the device it was meant for, and only if it has no seat
			// yet.
			if(strB==g_str_PlayerID && g_n_ChatRoomSeqID==-1) //只有本人會做
			{
				g_n_ChatRoomSeqID=int.Parse(strD);
				if(g_n_ChatRoomSeqID>=0 && g_n_ChatRoomSeqID<g_lis_RoomMemeber.Count)
				{
					g_str_Msg1+="g_n_ChatRoomSeqID "+g_n_ChatRoomSeqID+g_str_Name; 
					g_lis_RoomMemeber[g_n_ChatRoomSeqID].strUID=g_str_PlayerID; 
					g_lis_RoomMemeber[g_n_ChatRoomSeqID].strName=g_str_Name; 
					g_lis_RoomMemeber[g_n_ChatRoomSeqID].bUse=true; 
				} 
			} 
			// These sends run on every peer that handles "011", so each one re-announces its seat,
			// statistics and status; the server also resends the track and its car.
			Send(0,"020",g_str_PlayerID,g_str_Name,g_n_ChatRoomSeqID.ToString());		
			Send2All_MyStatistics();	
			Send2All_MyStatus();
			if(g_n_Server==1)
			{
				S2C_Track_Set();	
				Send2All_MyCar();
			}
			g_b_ReqUpdate=true;
		}
		else if(strA=="020")
		{
			int nSeqID;
			nSeqID=int.Parse(strD);
			if(nSeqID>=0 && nSeqID<g_lis_RoomMemeber.Count)
			{
				g_str_Msg1+=strB+strC;
				g_lis_RoomMemeber[nSeqID].strUID=strB;
				g_lis_RoomMemeber[nSeqID].strName=strC;
				g_lis_RoomMemeber[nSeqID].bUse=true;
				// Seat 0 is marked host only on the NetworkView route.
				if(nSeqID==0 && XML_DB.g_lis_GV_I[50].nValue!=25)g_lis_RoomMemeber[nSeqID].nHost=1;
			}
			// A peer that has already set its car (stage 2) resends its full car set so the
			// newcomer sees it; otherwise it sends only its car choice.
			if(g_n_Stage==2)
			{
				Send2All_Car_Set();
			}
			else
			{
				Send2All_MyCar();
			}
			g_b_ReqUpdate=true;
		}
		else if(strA=="025")
		{
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{
					if(g_lis_RoomMemeber[i].strUID==strPlayer)
					{	  
						g_lis_RoomMemeber[i].strStatistics=strB;
					}
				}
			}
			g_b_ReqUpdate=true;
		}  
		else if(strA=="030")
		{
			g_n_Sel_Track=int.Parse(strB);
			g_n_Laps=int.Parse(strC);
			g_b_ReqUpdate=true;
		}
		else if(strA=="035")
		{ 
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{
					if(g_lis_RoomMemeber[i].strUID==strB && g_lis_RoomMemeber[i].nStatus==0)
					{	
						// A car set is accepted only from a seat in status 0, and it marks that
						// seat ready.
						g_lis_RoomMemeber[i].nSelCar=int.Parse(strC); 
						g_lis_RoomMemeber[i].strEquip=strD;
						g_lis_RoomMemeber[i].nStatus=1; 
						break;
					}
				}
			}

			g_b_ReqUpdate=true;
		}
		else if(strA=="036")
		{
			g_str_Msg1+=strD+"\n";
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{  
					if(g_lis_RoomMemeber[i].strUID==strPlayer && g_lis_RoomMemeber[i].nStatus==1)
					{ 
						g_lis_RoomMemeber[i].nStatus=0;
						break;
					}
				}
			}
			g_b_ReqUpdate=true;
		}
		else if(strA=="038")
		{
			// Race start: every seat's rank and score are reset, and ready seats become racing.
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				g_lis_RoomMemeber[i].nRank=-1;
				g_lis_RoomMemeber[i].nScore=0;
			}

			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{  
					if(g_lis_RoomMemeber[i].nStatus==1)
					{ 
						g_lis_RoomMemeber[i].nStatus=2;
					}
				}
			}
			// Only a device that has set its own car (stage 2) moves to stage 3. It adds one to
			// XML_DB.g_lis_GV_I[62], saves, hides the banner and queues the scene load.
			if(g_n_Stage==2)
			{
				g_n_OtherGameQuit=0;
				g_n_Stage=3;

				string strLoadScene=XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene;
				XML_DB.g_lis_GV_I[62].nValue++;
				XML_DB.GV_Save();

				welvitra_adv_work.Act_Hide_Banner();
				g_b_ReqLoadLevel=true;
			}
		}

		else if(strA=="40")
		{
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{
					if(g_lis_RoomMemeber[i].strUID==strPlayer)
					{	 

						g_lis_RoomMemeber[i].nSelCar=int.Parse(strB);

						break;
					}
				}
			}
			g_b_ReqUpdate=true;
		}
		else if(strA=="50")
		{
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{  
					if(g_lis_RoomMemeber[i].strUID==strPlayer)
					{    
						int nState=int.Parse(strB);
						// Status is the sent stage minus one. For example, stage 2 gives 1
						// (ready), stage 3 gives 2 (racing) and stage 0 gives -1.
						g_lis_RoomMemeber[i].nStatus=nState-1;  
						g_lis_RoomMemeber[i].nSelCar=int.Parse(strC); 
					}
				}
			}
			g_b_ReqUpdate=true;
		} 
		else if(strA=="60")
		{	 
			g_n_CountDown=int.Parse(strB);  
		}  
		else if(strA=="100")
		{
			// Flags that another player left when the local stage is below 10, and puts the sender
			// back in status 0.
			if(g_n_Stage<10)g_n_OtherGameQuit=2;
 
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{  
					if(g_lis_RoomMemeber[i].strUID==strPlayer)
					{     
						g_lis_RoomMemeber[i].nStatus=0; 
					}
				}
			}   
			g_b_ReqUpdate=true;
		}
		else if(strA=="110")
		{
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(g_lis_RoomMemeber[i].bUse)
				{  
					if(g_lis_RoomMemeber[i].strUID==strPlayer)
					{      
						g_lis_RoomMemeber[i].nRank=int.Parse(strB);
						g_lis_RoomMemeber[i].nScore=int.Parse(strC);
					}
				}
			}   
		}
	}
	
     	
	

	public static void S2A_CountDown(int nCountDown)
	{
		Send(0,"60",nCountDown.ToString(),string.Empty,string.Empty);
	}
	
	public static void S2C_Track_Set()
	{
		Send(1,"030",g_n_Sel_Track.ToString(),g_n_Laps.ToString(),string.Empty);
	}
		
	public static void Send2AllFight()
	{
		g_n_OtherGameQuit=0;
		Send(0,"038",string.Empty,string.Empty,string.Empty);
	}

	public static void Send2All_notReady()
	{
		Send(0,"036",string.Empty,string.Empty,string.Empty);
	}
		
	/// <summary>
	/// Enters stage 2 and broadcasts the car set. The equipment string is 14 values, each followed
	/// by "_": the car index, its colour, seven upgrade levels and five weapon levels. For example,
	/// car 3 with every value 0 gives "3_0_0_0_0_0_0_0_0_0_0_0_0_0_".
	/// </summary>
	public static void Send2All_Car_Set()
	{ 
		g_n_Stage=2;  
		string strA=g_n_Sel_Car+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nColor+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Engine+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Turbo+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Gears+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Wheels+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Brake+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Susp+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Launcher+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_SRKM_Ground+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_SRKM_Sky+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_LRKM_Ground+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Gun+"_";
		strA+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Mine+"_";
		Send(0,"035",g_str_PlayerID,g_n_Sel_Car.ToString(),strA);
	}
		
	
	// Server時
	public static void Member_Add(string _DeviceID)
	{ 
		if(g_n_Server!=1)return;
		g_str_Msg1+="MAstrB  "+_DeviceID;
		int i;
		bool bFound=false;
		for(i=0;i<g_lis_RoomMemeber.Count;i++)
		{
			if(g_lis_RoomMemeber[i].bUse)
			{ 
				if(g_lis_RoomMemeber[i].strUID==_DeviceID)
				{ 
					bFound=true;
					break;
				} 
			}
		}
		
		if(!bFound)
		{
			for(i=0;i<g_lis_RoomMemeber.Count;i++)
			{
				if(!g_lis_RoomMemeber[i].bUse)
				{ 
					g_lis_RoomMemeber[i].bUse=true;	
					g_lis_RoomMemeber[i].strUID=_DeviceID;
					g_lis_RoomMemeber[i].nStatus=0;
					Send(0,"011",_DeviceID,string.Empty,i.ToString());
					break;
				}
			}
		}
	}
		
	// Client時
	public static void Client_Quit(string _DeviceID)
	{
		Send(0,"012",_DeviceID,string.Empty,string.Empty);
	}
		
	// Server時
	public static void Member_Remove(string _DeviceID)
	{ 
		g_str_Msg1+="MRstrB  "+_DeviceID+"\n";
		int i;
		int nRemove=-1;
		bool bWasHost=false;
		
		for(i=0;i<g_lis_RoomMemeber.Count;i++)
		{
			if(g_lis_RoomMemeber[i].bUse)
			{ 
				if(g_lis_RoomMemeber[i].strUID==_DeviceID)
				{ 
					if(g_lis_RoomMemeber[i].nHost==1)
					{
						nRemove=i;
						bWasHost=true;
						print ("removeid "+nRemove+" bhost "+bWasHost);
					}
					 
					if(g_lis_RoomMemeber[i].nStatus==2)//gaming
					{
						g_n_OtherGameQuit=1;
					}

					g_lis_RoomMemeber[i].bUse=false;	
					// Leaves nCarPos at -1; Reset does not restore it.
					g_lis_RoomMemeber[i].nCarPos=-1;			
					g_lis_RoomMemeber[i].strUID=string.Empty;
					g_lis_RoomMemeber[i].strName=string.Empty;
					g_lis_RoomMemeber[i].nHost=0;	
					break;
				}
			}
		}

		if(XML_DB.g_lis_GV_I[50].nValue==25)
		{
			if(nRemove!=-1 && bWasHost)
			{
				print ("finding host");
				bool bFound=false;
				
				// nRemove is set only for a host seat, so this search runs only when the host
				// left.
				for(i=nRemove+1;i<g_lis_RoomMemeber.Count;i++)
				{
					if(g_lis_RoomMemeber[i].bUse)
					{ 
						g_lis_RoomMemeber[i].nHost=1;
						if(g_lis_RoomMemeber[i].strUID==g_str_PlayerID)
						{
							g_n_Server=1;
							g_n_ServerInitialized=1;
							print ("you are host a");
						}
						bFound=true;
						break;
					}
				}
				if(!bFound)
				{
					for(i=0;i<g_lis_RoomMemeber.Count;i++)
					{
						if(g_lis_RoomMemeber[i].bUse)
						{ 
							g_lis_RoomMemeber[i].nHost=1;
							bFound=true;
							if(g_lis_RoomMemeber[i].strUID==g_str_PlayerID)
							{
								g_n_Server=1;
								g_n_ServerInitialized=1;
								print ("you are host b");
							}
							break;
						}
					}
				}
			}
		}
 
	}
	
	/// <summary>
	/// The chat line carries this player's name in strC and the text in strD.
	/// </summary>
	public static void Send_Chat_Msg(string strChat)
	{
		Send(0,"000",string.Empty,g_str_Name,strChat);
	}

	public static void Send2All_Back2ChatRoom_UnfinishedGame()
	{
		Send(0,"100",string.Empty,string.Empty,string.Empty);
	}

	public static void Send2All_MyStatus()
	{   
		// Sent to the others only, carrying the stage and the chosen car.
		Send(1,"50",g_n_Stage.ToString(),g_n_Sel_Car.ToString(),string.Empty);
	}

	public static void Send2All_MyCar()
	{ 
		Send(0,"40",g_n_Sel_Car.ToString(),string.Empty,string.Empty);
	}

	/// <summary>
	/// Broadcasts this player's statistics as the six stored values XML_DB.g_lis_GV_I[62] to [67]
	/// and then the game version, joined by "_"; receivers file it under the sender's seat.
	/// </summary>
	public static void Send2All_MyStatistics()
	{ 
		string str;
		str=XML_DB.g_lis_GV_I[62].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[63].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[64].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[65].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[66].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[67].nValue.ToString();
		str+="_"+g_n_GameVersion.ToString();
		Send(0,"025",str,string.Empty,string.Empty);
	}
}
