/*
 * Holds the shared state of a six-seat online room: per-seat member records, a twenty-slot chat
 * buffer, and the local player's own car, weapon and host values, mostly in static fields so they
 * outlive any one instance. Start builds the lists once, guarded by g_b_InitCreate. Reset later
 * puts every seat back to the waiting state and reshuffles seat positions through
 * Cal_Car_Rand_Pos. Outgoing messages are packed as JSON objects with keys a to d before they
 * reach the send methods. Profile pictures come through a chain of coroutines, GetImageURL and
 * then Load_Profile_Image, whose last step sets the stage value that GetReadyCount waits for.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class work_ggs : MonoBehaviour {

	
	
	/// <summary>
	/// One record per seat, and Start creates exactly six of them, indexed 0 to 5. Start sets the
	/// car part and weapon fields to -1, and Reset sets only the car part fields back to -1.
	/// </summary>
	public class clsRoomMember
	{
		public bool bReqUpdate;
		public bool bUse;
		public int nCarPos;
 		public string strName;
		public string strGoolgePlusID;
		
		public string strStatus;
		public Texture2D TexProfilePic;
		public string strProfileURL;
		/// <summary>
		/// Load_Profile_Image sets this to 5 after it fills TexProfilePic. GetReadyCount returns 0
		/// while any used seat has a value other than 5.
		/// </summary>
		public int nGetProfilePicStage;
		public int nHost;
		
		public int nSelCar;
		
		public string ParticipantId;
		
		public int nReqUserSendGooglePlusID;
		public int nReqUserSendGooglePlusID_WaitCount;
		
		public int nHost_Value;
		public int nReqHostValue;
		public int nReqHostValue_WaitCount;
		public int nReqYourName;
		public int nReqYourName_WaitCount;
		public int Car_nColor;
		public int Car_nEngine;
		public int Car_nTurbo;
		public int Car_nGears;
		public int Car_nWheels;
		public int Car_nBrake;
		public int Car_nSusp;
		
		public int nWD_L_Launcher;
		public int nWD_L_Rocket_SRKM_Ground;
		public int nWD_L_Rocket_SRKM_Sky;
		public int nWD_L_Rocket_LRKM_Ground;
		public int nWD_L_Rocket_LRKM_Sky;
		public int nWD_L_Rocket_AntiM_Ground;
		public int nWD_L_Rocket_AntiM_Sky;
		public int nWD_L_Gun;
		public int nWD_L_Mine;		
		
		public float T_EulerX;
		public float T_EulerY;
		public float T_EulerZ;
		public float T_PosX;
		public float T_PosY;
		public float T_PosZ;
		
		public Vector3 v3_Euler;
		public Vector3 v3_Pos;
		public int n_Come_Transform;
		public float CP_FL_SteerAngle;
		public float CP_FR_SteerAngle;
		
		public int CP_MotionType;
		public float CP_MaxSpeed;
		public float CP_MaxEngine;
		public float CP_BrakeTorque;
		
		public Quaternion T_Qua;
		
		public CarAI_CKIT CAR__AI;
		
		// I Use This To Lerp
		public float T_Pos_Lerp;
		public int nNet_RecieveCount;
		public int nRank;
		
	}
	
	
	
	
	/// <summary>
	/// One chat line. Start allocates twenty of these, and Reset blanks their text but keeps the
	/// objects.
	/// </summary>
	public class clsChatMsg
	{
		public string strName;
		public string strMsg;
	}
	
	public static int g_n_Find_The_Room_Host;
	public static int g_n_Find_The_Room_Host_Count;
	
	public static int g_n_Battle_Finish;
	
	/// <summary>
	/// Stays null until the first Start runs. Reset, GetReadyCount and Cal_Car_Rand_Pos all index
	/// into it, and Cal_Car_Rand_Pos needs at least six entries.
	/// </summary>
	public static List< clsRoomMember > g_lis_RoomMemeber;
	
	public bool g_b_BattleMode;
	
	
	public static List< clsChatMsg > g_lis_ChatMsg;
	
	public static int g_n_GetURLCount;

	 
	public static int g_n_RoomHost;
	
	/// <summary>
	/// Stays -1 until the first Start stores a random value here. Reset sets it to 0, not to a new
	/// random value.
	/// </summary>
	public static int g_n_Self_Host_Value = -1;
	
	public static int g_n_Self_Ready;
	
	public static int g_n_Sel_Car;
	
	public static int g_n_Sel_Scene;

	public static int g_n_WaitForCheckingHost;
	
	public static int g_n_ReqFightNow;
	
	public static bool g_b_InitCreate;
	
	
	public static int g_nSelf_Car_Color = -1;
	
	public static int g_nSelf_Car_Engine = -1;
		
	public static int g_nSelf_Car_Turbo = -1;
	
	public static int g_nSelf_Car_Gears = -1;
	
	public static int g_nSelf_Car_Wheels = -1;
	
	public static int g_nSelf_Car_Brake = -1;
	
	public static int g_nSelf_Car_Susp = -1;

	
	public static int g_nSelf_nWD_L_Launcher = -1;
		
	public static int g_nSelf_nWD_L_Rocket_SRKM_Ground = -1;
		
	public static int g_nSelf_nWD_L_Rocket_SRKM_Sky = -1;
		
	public static int g_nSelf_nWD_L_Rocket_LRKM_Ground = -1;
		
	public static int g_nSelf_nWD_L_Rocket_LRKM_Sky = -1;
		
	public static int g_nSelf_nWD_L_Rocket_AntiM_Ground = -1;
		
	public static int g_nSelf_nWD_L_Rocket_AntiM_Sky = -1;
		
	public static int g_nSelf_nWD_L_Gun = -1;
	
	public static int g_nSelf_nWD_L_Mine = -1;
		
	
	


	public static string g_str_self_GooglePlusID = string.Empty;
	public static string g_str_self_GooglePlus_Name = string.Empty;

	public static int g_n_CountDownStart;
	
	public static int g_Net_n_Result_Come;
	public static string g_Net_str_Rank = string.Empty;
	public static int g_Result_Score_Got;
	
	public static int g_n_Req_SceneIconUpdate;
	public static int g_nRec_Daily_Score_Multi;
	public static int g_nRec_Acc_Score_Multi;
	
	
	public static bool g_b_Req_ReadyButtonHide;
	
	// Use this for initialization


	
	void Start () {
	
	
		// These two are cleared on every Start. The lists below are built only on the first Start,
		// because g_b_InitCreate is static and stays true for later instances.
		g_n_ReqFightNow = 0;
		g_n_Battle_Finish = 0;
		
		
		if( !g_b_InitCreate )
		{
			g_b_InitCreate = true;
			
			g_lis_RoomMemeber = new List< clsRoomMember >();
			
			for( int i=0; i<6; ++i )
			{
				clsRoomMember temp   = new clsRoomMember();
				
				temp.bReqUpdate         = false;
				temp.bUse             = false;
				temp.nCarPos          = i;
		 		temp.strName          = string.Empty;
				temp.strGoolgePlusID  = string.Empty;
				
				temp.strStatus        = "Wait";
				temp.nHost            = 0;
				temp.nSelCar          = 0;
				
				temp.nGetProfilePicStage = 0;
				temp.strProfileURL    = string.Empty;
				temp.ParticipantId    = "none";
								
				temp.nReqUserSendGooglePlusID = 0;
				// A small placeholder, so each seat has a texture object before any picture
				// arrives. Load_Profile_Image later loads the downloaded image into this same
				// object.
				temp.TexProfilePic = new Texture2D( 4, 4, TextureFormat.DXT1, false );
				temp.nReqUserSendGooglePlusID_WaitCount = 0;
				
				temp.nHost_Value = 0;
				temp.nReqHostValue = 0;
				temp.nReqHostValue_WaitCount = 0;
				temp.nReqYourName = 0;
				temp.nReqYourName_WaitCount = 0;

				temp.Car_nColor = -1;
				temp.Car_nEngine = -1;
				temp.Car_nTurbo = -1;
				temp.Car_nGears = -1;
				temp.Car_nWheels = -1;
				temp.Car_nBrake = -1;
				temp.Car_nSusp = -1;
				
				temp.nWD_L_Launcher = -1;
				temp.nWD_L_Rocket_SRKM_Ground = -1;
				temp.nWD_L_Rocket_SRKM_Sky = -1;
				temp.nWD_L_Rocket_LRKM_Ground = -1;
				temp.nWD_L_Rocket_LRKM_Sky = -1;
				temp.nWD_L_Rocket_AntiM_Ground = -1;
				temp.nWD_L_Rocket_AntiM_Sky = -1;
				temp.nWD_L_Gun = -1;
				temp.nWD_L_Mine = -1;		
				
				temp.T_EulerX = 0.0f;
				temp.T_EulerY = 0.0f;
				temp.T_EulerZ = 0.0f;
				temp.T_PosX = 0.0f;
				temp.T_PosY = 0.0f;
				temp.T_PosZ = 0.0f;
				
				temp.n_Come_Transform = 0;
				
				// Reset does not touch this value, the weapon fields or the transform fields, so
				// they keep whatever a previous game left in them.
				temp.T_Pos_Lerp = 0.5f;
				
				temp.nNet_RecieveCount = 0;
				temp.nRank = 0;
				
				g_lis_RoomMemeber.Add( temp );
				
			}


			
			g_lis_ChatMsg = new List< clsChatMsg >();
			
			for( int i=0; i<20; ++i )
			{
				clsChatMsg temp = new clsChatMsg();
				temp.strMsg = string.Empty;
				temp.strName = string.Empty;
				g_lis_ChatMsg.Add( temp );
			}
			
			// The int overload of Random.Range excludes its upper bound, so the value falls
			// between 100 and 899999.
			g_n_Self_Host_Value = Mathf.FloorToInt( Random.Range( 100 , 900000  ) );
			
		}
	}
	
	
	
	/// <summary>
	/// Builds a random ordering of the seat positions 0 to 5 and gives the i-th drawn position to
	/// member i. Each draw picks the n-th position that is still free, so no position repeats.
	/// </summary>
	public static void Cal_Car_Rand_Pos()
	{
		List< bool > 	lis_PosCheck = new List< bool >();
		List< int >		lis_PosCheck_Idx = new List< int >();
		
		for( int i=0 ;i<6 ; ++i)
		{
			lis_PosCheck_Idx.Add( -1 );
			lis_PosCheck.Add( false );
		}			
		
		

		
		int nRandCarPos;
		int nSortCounter;

		int nIdxCounter = 0;

		for( int i=0 ; i<6 ; ++i )
		{

			nSortCounter = 0;
			// The range shrinks by one for each position already taken. For example, if 2 is drawn
			// first, the free positions are 0, 1, 3, 4 and 5, and a second draw of 2 lands on
			// position 3.
			nRandCarPos = Random.Range( 0 , 6-i );///////  random.range( Minimum, Exclusive_Maximum )
			for( int j=0 ; j<6 ; ++j )
			{
				
				if( lis_PosCheck[ j ] == false )
				{
					
					if( nRandCarPos == nSortCounter )
					{
						lis_PosCheck_Idx[ nIdxCounter ] = j;
						lis_PosCheck[ j ] = true;
						nIdxCounter++;
					}
					nSortCounter++;
				}//if
				
			}//for j
				
		}//for i
		
		
		
		// Exactly six draws each claim one free position, so every entry of lis_PosCheck_Idx is
		// filled before this copy runs.
		for( int i=0 ;i<6 ;++i )
		{
			g_lis_RoomMemeber[i].nCarPos = lis_PosCheck_Idx[ i ];
		}
		
		lis_PosCheck.Clear();
		lis_PosCheck_Idx.Clear();
	}
	
	


	/// <summary>
	/// The first pass returns 0 if any used seat is in "Fight" or has not finished its profile
	/// picture. Only then does the second pass count used seats in "Ready". For example, three used
	/// seats, all at stage 5, two "Ready" and one "Wait", give 2.
	/// </summary>
	public static int GetReadyCount()
	{
		int nReturn;
		
		nReturn = 0;
		
		for( int i=0 ; i<g_lis_RoomMemeber.Count ; ++i )
		{
			if( g_lis_RoomMemeber[i].bUse )
			{
				if(  g_lis_RoomMemeber[i].strStatus == "Fight" ||
						g_lis_RoomMemeber[i].nGetProfilePicStage != 5  )
				{
					
					return 0;
				}
			}
		}
		
		for( int i=0 ; i<g_lis_RoomMemeber.Count ; ++i )
		{
			if( g_lis_RoomMemeber[i].bUse )
			{
				if(  g_lis_RoomMemeber[i].strStatus == "Ready" )
				{
					++nReturn;
				}
			
			}
		}
		
		return nReturn;
	}
	
	
	
	public static void SendTransform2Other(
		float fPx,
		float fPy,
		float fPz,
		
		float fRx,
		float fRy,
		float fRz,
		
		float fW_FL,
		float fW_FR,
		
		int nMotType,
		float MaxSpeed,
		float MaxEngine,
		float BrakeTorge,
		float fQua_w,
		float fQua_x,
		float fQua_y,
		float fQua_z 
	)
	{
		
	}
	
	
	
	public static void Send2All_Back2ChatRoom_UnfinishedGame()
	{
		
	}
	
	public static void Send2All_Back2ChatRoom_CompleteGame()
	{
		
	}
	
	public static void Send2AllFight( )
	{
		
	}
	
	
	
	public static void Send2AllCountDown( )
	{
	
	}
	
	
	
	
	
	
	void FightNow()
	{
		// Stores the value 10 under the key held in that XML_DB entry before the level loads.
		ES2.Save( 10 , XML_DB.g_lis_BaseValue_S[108].sValue  );
				
		// Owner entry 0 records the chosen scene and car, so they can be read after the scene
		// changes.
		XML_DB.g_lis_Owner[0].nScene2Play = g_n_Sel_Scene;
		XML_DB.g_lis_Owner[0].nCarSel = g_n_Sel_Car;

		// The scene choice wraps every 16, and 2 is added to get the level index. For example,
		// scene 18 gives 18 % 16 = 2 and loads level 4.
		int nTempSelScene = (g_n_Sel_Scene % 16);
		
		

		StartCoroutine( NewLevel( nTempSelScene + 2 ) );			
		
	}
	
	/// <summary>
	/// Starts an asynchronous level load and yields one frame per loop until the operation reports
	/// isDone.
	/// </summary>
	private	IEnumerator	NewLevel(int _nLevel)
	{
				
				AsyncOperation async = Application.LoadLevelAsync( _nLevel );
				
				while(!async.isDone) {
					
					float fRate = async.progress * 100.0f;
					
					yield return null;
				}
	}
	
	
	
	
	 static public void ReadyNow()
	{

	}
	
	
	

	
	
	public static void Net_Msg_In( string strIn )
	{
	
	}
	
	/// <summary>
	/// Key a carries the message type, b is always empty, and c and d carry the two values. The
	/// serialized string then goes out through the reliable send.
	/// </summary>
	public static void Send_Hash_Msg( string _strType, string _strValue0, string _strValue1 )
	{
		JSONOutStream tss = new JSONOutStream();
		
		tss.Content("a", _strType ).Content("b", string.Empty ).Content("c", _strValue0 ).Content("d", _strValue1 ).End();
		
		string strIn =  tss.Serialize();
		
		Net_Msg_Send_Reliable( strIn );
	}
	
	
	
	public static void Send_Chat_Msg( string strChat )
	{
		JSONOutStream tss = new JSONOutStream();
		// Chat messages use type "000", with the player's own name in c and the text in d.
		tss.Content("a", "000").Content("b", string.Empty ).Content("c", g_str_self_GooglePlus_Name ).Content("d",  strChat).End();
		string tempOut =  tss.Serialize();
		
		// The same JSON string is passed to Net_Msg_In before the reliable send, so the sender's
		// own message also goes through the incoming path.
		Net_Msg_In( tempOut );
		Net_Msg_Send_Reliable( tempOut );
	}
	
	public static bool Net_Msg_Send_Reliable_2_Someone( string recipientId, string strOut )
	{
		return false;
	}
	
	public static void Net_Msg_Send_Reliable( string strOut )
	{
	}		
	
	public static void Net_Msg_Send_UnReliable( string strOut )
	{
	}				
	
	
	void Check_Req_Get_Profile_URL()
	{
		
	}
	
	
	
	
	/// <summary>
	/// Uses the same a to d layout as Send_Hash_Msg, but the caller supplies b and gets the
	/// serialized string back instead of having it sent.
	/// </summary>
	public static string	Convert2JSON(	string	 _a, 
											
											string 	_b, 
											
											string	_c, 
											
											string 	_d	)
	{
		
		JSONOutStream tss = new JSONOutStream();
		tss.Content("a",  _a).Content("b",	 _b).Content("c", _c ).Content("d", _d ).End();
		
		
		string strIn =  tss.Serialize();
		
		return strIn;
		
	}
	
	
	
	
	/// <summary>
	/// Returns every seat, the chat buffer and the local selections to their starting values. It
	/// does not rebuild the lists, so Start must already have created them.
	/// </summary>
	public static void Reset()
	{
		//////////  Init  All Values //////////////
		for( int i=0 ; i<g_lis_RoomMemeber.Count; ++i )
		{
			g_lis_RoomMemeber[i].bReqUpdate = false;
			g_lis_RoomMemeber[i].bUse       = false;
			g_lis_RoomMemeber[i].nCarPos    = i;
			g_lis_RoomMemeber[i].strName    = string.Empty;
		 	g_lis_RoomMemeber[i].strGoolgePlusID = string.Empty;
			
			g_lis_RoomMemeber[i].strStatus = "Wait";
			
			g_lis_RoomMemeber[i].nHost     	  = 0;
			g_lis_RoomMemeber[i].nSelCar      = 0;
			
			g_lis_RoomMemeber[i].nGetProfilePicStage = 0;
				
			g_lis_RoomMemeber[i].strProfileURL = string.Empty;
				
			g_lis_RoomMemeber[i].ParticipantId    = "none";
				
			g_lis_RoomMemeber[i].nReqUserSendGooglePlusID = 0;
			g_lis_RoomMemeber[i].nReqUserSendGooglePlusID_WaitCount = 0;
				
			g_lis_RoomMemeber[i].nGetProfilePicStage = 0;
			
			g_lis_RoomMemeber[i].nHost_Value = 0;
			g_lis_RoomMemeber[i].nReqHostValue = 0;
			g_lis_RoomMemeber[i].nReqHostValue_WaitCount = 0;
			g_lis_RoomMemeber[i].nReqYourName = 0;
			g_lis_RoomMemeber[i].nReqYourName_WaitCount = 0;
			
			g_lis_RoomMemeber[i].Car_nColor = -1;
			g_lis_RoomMemeber[i].Car_nEngine = -1;
			g_lis_RoomMemeber[i].Car_nTurbo = -1;
			g_lis_RoomMemeber[i].Car_nGears = -1;
			g_lis_RoomMemeber[i].Car_nWheels = -1;
			g_lis_RoomMemeber[i].Car_nBrake = -1;
			g_lis_RoomMemeber[i].Car_nSusp = -1;
			
			g_lis_RoomMemeber[i].nRank = 0;

		}

		
		for( int i=0 ; i<g_lis_ChatMsg.Count ; ++i )
		{
			g_lis_ChatMsg[i].strMsg = string.Empty;
			g_lis_ChatMsg[i].strName = string.Empty;
		}
		
		g_n_Find_The_Room_Host = 0;
		g_n_Find_The_Room_Host_Count = 0;
		g_n_RoomHost = 0;
		g_n_WaitForCheckingHost = 0;
		
		g_nSelf_Car_Color = -1;
		g_nSelf_Car_Engine = -1;
		g_nSelf_Car_Turbo = -1;
		g_nSelf_Car_Gears = -1;
		g_nSelf_Car_Wheels = -1;
		g_nSelf_Car_Brake = -1;
		g_nSelf_Car_Susp = -1;
		
		// Unlike Start, this sets the host value to 0 rather than to a new random number.
		g_n_Self_Host_Value = 0;
		g_n_Self_Ready = 0;
		
		g_n_Sel_Car             = 0;
		g_n_Sel_Scene           = 0;
		g_n_WaitForCheckingHost = 0;
		g_n_ReqFightNow         = 0;

		g_n_CountDownStart      = 0;
		
		g_n_Battle_Finish       = 0;
		
		////////////////////////////////
		
		Cal_Car_Rand_Pos();
	}
	
	
	
	
	
	
	
	public static void Member_Remove( string _ParticipantId, string _Name )
	{

	}
	
	
	public static void Member_Add( string _ParticipantId, string _Name )
	{
		
	}
	
	
	
	void Check_Change_ggs_participant_2_game()
	{
		
	}
	
	
	// Update is called once per frame
	void Update () {

	}
	
	
	
	private	IEnumerator	TestGetURL( string strID )
	{
		WWWForm form = new WWWForm();
		form.AddField( "id", strID );
				
		WWW www = new WWW("http://picasaweb.google.com/data/entry/api/user/000000000000000000000?alt=json", form);
		yield return www;
				
	}
	
	
	
	
	/// <summary>
	/// Posts the player ID and reads back the profile image URL. It then rewrites the size segment,
	/// stores the result on seat _ID and starts the image download.
	/// </summary>
	private	IEnumerator	GetImageURL( int _ID ,  string strID )
	{
		WWWForm form = new WWWForm();
		form.AddField( "id", strID );
		
		WWW www = new WWW("http://www.gamestudio.example/app_db/armoredcarhd/ggs/GetGooglePlusProfile.php", form);
		yield return www;
		
		
		// An empty reply starts this same coroutine again with the same arguments and adds one to
		// g_n_GetURLCount each time.
		if( www.text == string.Empty )
		{
			StartCoroutine( GetImageURL( _ID , strID ) );
			++g_n_GetURLCount;
		}
		else
		{
			string[] str_Array_URL         = www.text.Split( '/' );
			string 	 str_Array_New_URL ;
			str_Array_New_URL   = string.Empty;
			
			// Every segment except the last is copied with a slash after it. Any segment that
			// contains "s64-c" is replaced as a whole by "s128-c", so "a/s64-c/b.jpg" becomes
			// "a/s128-c/b.jpg".
			for( int k=0 ; k<str_Array_URL.Length-1 ; ++k )
			{							
				
				print( str_Array_URL[k] );
				
				if( !str_Array_URL[k].Contains( "s64-c" ) )
				{
					str_Array_New_URL += str_Array_URL[k];
				}
				else
				{
					str_Array_New_URL += "s128-c";
				}
				
				str_Array_New_URL += "/";				
			}
			
			// The last segment is appended unchanged and with no trailing slash, so it is never
			// checked for "s64-c".
			str_Array_New_URL += str_Array_URL[ str_Array_URL.Length-1 ];

			// The rewritten URL is stored before the download begins, so strProfileURL is set even
			// while the picture is still loading.
			g_lis_RoomMemeber[ _ID ].strProfileURL = str_Array_New_URL;
			
			
			StartCoroutine( Load_Profile_Image( _ID, str_Array_New_URL ) );	
		}
		
		 

	}
	
	
	

	
	
	
	
	private IEnumerator	Load_Profile_Image( int _ID , string sURL )
	{
		string url = sURL;
		
		WWW www = new WWW(url);
		
		yield return www;
		
		// The image is loaded into the texture that Start created for this seat. Setting the stage
		// to 5 lets GetReadyCount count the seat, and bReqUpdate flags that the seat's data
		// changed.
		www.LoadImageIntoTexture( g_lis_RoomMemeber[_ID].TexProfilePic );
		g_lis_RoomMemeber[_ID].nGetProfilePicStage = 5;
		g_lis_RoomMemeber[_ID].bReqUpdate = true;
		
		
		
	}
	
	
	

}
