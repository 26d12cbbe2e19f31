/*
 * Keeps one Photon connection object alive across scenes. It starts the connection, creates and
 * joins rooms, and turns Photon callbacks into shared NetCoreWork state and lines in the static
 * g_str_Msg0 log. Callbacks set g_n_PhotonInit to 1 on connect, 0 on disconnect and -1 on failure,
 * and Init reads it to decide whether to connect. Room join, room creation and player events all
 * build a player UID as the Photon ID wrapped in underscores, such as "_7_". Each frame it
 * rebuilds a room-list string and, under one setting, drops room members that are no longer in
 * Photon's player list.
 */
using UnityEngine;

public class PhotonCore : Photon.MonoBehaviour 
{
    public static string g_str_Msg0 = string.Empty;
    public static string g_str_Msg1 = string.Empty;
    public static string g_str_Msg2 = string.Empty;
    private string gameVersion = "v1.0";

    private string g_str_RoomName = string.Empty;
    private string g_str_PlayerName = string.Empty;
    private int PlayerConnect = 0;
    public static int g_n_PhotonInit = 0;
    public static string g_str_GameVersion = string.Empty;
    private float g_fTime2Refresh;
    private void Awake()
    {
        g_str_GameVersion = gameVersion;
        // Kept across scene loads so these callbacks and the per-frame work keep running after
        // level changes.
        DontDestroyOnLoad(transform.gameObject);
    }
    void Start () 
    {
	}

    /// <summary>
    /// Does its work at most once per 3 seconds of accumulated frame time, only when the checked
    /// setting equals 25 and only while connected.
    /// </summary>
    private void Check_Photon_PlayerList()
    {
        if (XML_DB.g_lis_GV_I[50].nValue != 25) return;
        g_fTime2Refresh += Time.deltaTime;
        if (g_fTime2Refresh < 3) return;
        g_fTime2Refresh = 0;
        if (PhotonNetwork.connected == false) return;
        int nX;
        int nY;
        bool bFind = false;
        for (nY = 0; nY < NetCoreWork.g_lis_RoomMemeber.Count; nY++) 
        {
            if (NetCoreWork.g_lis_RoomMemeber[nY].bUse)
            {
                bFind = false;
                for (nX = 0; nX < PhotonNetwork.playerList.Length; nX++) 
                {
                    // Members are matched by comparing the stored UID with the underscore-wrapped
                    // form of each Photon player ID.
                    if (NetCoreWork.g_lis_RoomMemeber[nY].strUID == "_" + PhotonNetwork.playerList[nX].ID.ToString() + "_")
                    {
                        bFind = true;
                    }
                }
                if (bFind == false) 
                {
                    // Removes at most one stale member per pass, so three stale members take three
                    // passes, roughly 3 seconds apart.
                    NetCoreWork.Member_Remove(NetCoreWork.g_lis_RoomMemeber[nY].strUID);
                    break;
                }
            }
        }
    }


	void Update () 
	{
        Check_Photon_PlayerList();
        // Rebuilt from empty each frame, one line per room; 2 of 6 players in room "A" gives "2/6
        // A".
        g_str_Msg2 = string.Empty;

        foreach (var item in PhotonNetwork.GetRoomList()) 
        {
            g_str_Msg2 += item.playerCount + "/" + item.maxPlayers + "  " + item.name + "\n";
        }
    }

    static public void Init() 
    {
        // Connects only when not connected and the flag is 0 or -1, so a failed attempt can be
        // retried but a reported connection is not repeated.
        if (PhotonNetwork.connected == false && PhotonCore.g_n_PhotonInit <= 0) 
        {
            PhotonNetwork.ConnectUsingSettings(g_str_GameVersion);
        }
    }
    
    static public void CreateRoom(string sRoomName)
    {
        // The two flags and 6 go to PhotonNetwork.CreateRoom as its visible, open and
        // maximum-player arguments.
        PhotonNetwork.CreateRoom(sRoomName, true, true, 6);        
    }

    static public void JoinRoom(string sRoomName) 
    {
        PhotonNetwork.JoinRoom(sRoomName);        
    }

    static public void SendChat(string sMsg) 
    {
    }

    public void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        g_str_Msg0 += "SupportLogger OnFailedToConnectToPhoton(" + cause + ").\n";
        // Setting -1 keeps Init willing to try again.
        g_n_PhotonInit = -1;
    }

    void OnConnectedToPhoton()
    {        
        g_str_Msg0 += "SupportLogger OnConnectedToPhoton().\n";        
        print("SupportLogger OnConnectedToPhoton().");

        g_n_PhotonInit = 1; //OK
    }

   
    public void OnJoinedLobby()
    {
        g_str_Msg0 += "SupportLogger OnJoinedLobby\n";
    }

	public void OnLeftLobby()
	{
        g_str_Msg0 += "OnLeftLobby\n";
	}
		
	public void OnDisconnectedFromPhoton()
	{
        g_str_Msg0 += "OnDisconnectedFromPhoton\n";
        g_n_PhotonInit = 0;
        
        
        print("OnDisconnectedFromPhoton");
    }
	
    public void OnJoinedRoom()
    {      
        g_str_Msg0 += "SupportLogger OnJoinedRoom\n";
        
        g_str_Msg0 += "PlayerID " + PhotonNetwork.player.ID + " Name " + PhotonNetwork.player.name + "\n";

        // Stored in the same underscore form that member lookups and Check_Photon_PlayerList
        // compare against.
        NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID + "_";
        NetCoreWork.g_n_Connect2Server = 1;
    }

	public void OnCreatedRoom()
	{
        g_str_Msg0 += "SupportLogger OnCreatedRoom(" + PhotonNetwork.room + "). " + PhotonNetwork.lobby + " GameServer:" + PhotonNetwork.ServerAddress + "\n";

        // The creating client flags itself as initialized server and stores its UID before
        // BT_SetThisBeHost runs.
        NetCoreWork.g_n_ServerInitialized = 1;
        NetCoreWork.g_n_Server = 1;
        NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID + "_";

        NetCoreWork.BT_SetThisBeHost();	            
	}

	public void OnPhotonCreateRoomFailed() 
	{
        g_str_Msg0 += "OnPhotonCreateRoomFailed\n";
	}
	
    public void OnLeftRoom()
    {
        g_str_Msg0 += "SupportLogger OnLeftRoom().\n";
    }

    public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        // Same UID form as the local player's, so Member_Add and Member_Remove see matching keys.
        string sUID = "_" + newPlayer.ID + "_";
                
        NetCoreWork.Member_Add(sUID);

        g_str_Msg0 += "Player connected " + newPlayer.ID + " " + newPlayer.name + "\n";
    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {        
        string sUID = "_" + otherPlayer.ID + "_";

        // Drops the member, asks for a refresh and passes the same UID to Client_Quit.
        NetCoreWork.Member_Remove(sUID);

        NetCoreWork.g_b_ReqUpdate = true;
        
        NetCoreWork.Client_Quit(sUID);        
        
        g_str_Msg0 += "Player disconnected " + otherPlayer.ID + " " + otherPlayer.name + "\n";
    }


    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) 
    {

    }

    public void OnMasterClientSwitched(PhotonPlayer newMasterClient) 
    {
        g_str_Msg0 += "master client switched\n";
    }
  
    public virtual void OnConnectedToMaster() 
    {        
        g_str_Msg0 += "connected to mater\n";
    }

 
     public virtual void OnPhotonRandomJoinFailed() 
     {
        g_str_Msg0 += "photonradomjoinfailed\n";
    }
}
