using UnityEngine;
using iGUI;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;

// Multiplayer lobby: button112 of the main menu opens it (container22: the transports button25 Bluetooth, button26 LAN,
// button27 Photon, then host or join); the room (container23): members, chat, ready, count-down, the race for all.
public partial class iGUICode_World : MonoBehaviour
{
	private float g_f_Multi_CountDown = 0.0f;

	//========================================
	// Rules Response: a chosen transport; back from a race of the room, the room again
	void Go2MultiMode()
	{
		// Stage 3 while the room is hidden means a race of this room has just ended. The stage
		// drops to 1 (not ready) and the own status goes out, so nobody is left marked as racing.
		if (NetCoreWork.g_n_Stage == 3 && container23.enabled == false)
		{
			NetCoreWork.g_n_Stage = 1;
			NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].nStatus = 0;	// "50" goes to the others only
			NetCoreWork.Send2All_MyStatus();
			container2.setEnabled(false);
			container23.setEnabled(true);
			NetCoreWork.g_b_ReqUpdate = true;
		}

		// Zero means no transport button was clicked. The choice is saved in g_lis_GV_I[50], so it
		// persists, and the value 25 also starts Photon.
		if (g_n_Go2_MultiMode == 0) return;
		XML_DB.g_lis_GV_I[50].nValue = g_n_Go2_MultiMode;
		g_n_Go2_MultiMode = 0;
		XML_DB.GV_Save();
		NetCoreWork.Reset();
		if (XML_DB.g_lis_GV_I[50].nValue == 25) PhotonCore.Init();
	}

	//========================================
	// the lobby's screens, each frame
	void Multi_Update()
	{
		int nMode = XML_DB.g_lis_GV_I[50].nValue;
		if (container22.enabled)
		{
			// host and join once a transport is chosen (Photon: connected)
			if (nMode == (int)NetCoreWork.TCP_TYPE.BT) label151.label.text = BTooth.g_str_Msg0;
			if (nMode == (int)NetCoreWork.TCP_TYPE.IP) label151.label.text = NetCoreWork.g_str_Msg0;
			if (nMode == 25) label151.label.text = PhotonCore.g_str_Msg0 + PhotonCore.g_str_Msg2;
			// Host and join stay passive until a known transport is chosen. With Photon they also
			// wait until g_n_PhotonInit is 1.
			button19.passive = (nMode != (int)NetCoreWork.TCP_TYPE.BT && nMode != (int)NetCoreWork.TCP_TYPE.IP && nMode != 25) || (nMode == 25 && PhotonCore.g_n_PhotonInit != 1);
			button20.passive = button19.passive;

			// a seat in the room (LAN: the joiner stops listening for the announcement)
			if (NetCoreWork.g_n_ChatRoomSeqID >= 0)
			{
				if (nMode == (int)NetCoreWork.TCP_TYPE.IP && NetCoreWork.g_n_Server == 0) NetCoreWork.g_b_Req_Del_UDP = true;
				container22.setEnabled(false);
				container23.setEnabled(true);
				NetCoreWork.g_b_ReqUpdate = true;
			}
			return;
		}
		if (container23.enabled == false) return;

		// A downed server ends the room for this player as if Leave were pressed.
		if (NetCoreWork.g_n_ServerDown != 0)
		{
			Multi_Leave();
			return;
		}

		// The member and chat texts are rebuilt only when g_b_ReqUpdate is set, not every frame.
		// Numbers follow the seat index, so with seats 0 and 2 taken the list shows "1." and "3.".
		if (NetCoreWork.g_b_ReqUpdate)
		{
			NetCoreWork.g_b_ReqUpdate = false;
			string str = NetCoreWork.g_str_RoomName_Disp + "\n";
			for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
			{
				NetCoreWork.clsRoomMember cls = NetCoreWork.g_lis_RoomMemeber[i];
				if (!cls.bUse) continue;
				str += (i + 1) + ". " + cls.strName + (cls.nHost == 1 ? " (host)" : "");
				if (cls.nStatus == 1) str += "  Ready\n";
				else if (cls.nStatus == 2) str += "  Race\n";
				else str += "  " + cls.strStatus + "\n";
			}
			label176.label.text = str;

			str = string.Empty;
			// The chat is read from the end of the list, so the last entry appears at the top.
			// Empty messages are skipped.
			for (int i = NetCoreWork.g_lis_ChatMsg.Count - 1; i >= 0; i--)
			{
				if (NetCoreWork.g_lis_ChatMsg[i].strMsg.Length > 0)
					str += NetCoreWork.g_lis_ChatMsg[i].strName + ": " + NetCoreWork.g_lis_ChatMsg[i].strMsg + "\n";
			}
			label177.label.text = str;
		}

		// every seated member ready: three seconds, then the host starts the race for all
		int nUse = 0;
		int nReady = 0;
		for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
		{
			if (!NetCoreWork.g_lis_RoomMemeber[i].bUse) continue;
			nUse++;
			if (NetCoreWork.g_lis_RoomMemeber[i].nStatus == 1) nReady++;
		}
		// The count-down needs at least two seated members, all with nStatus 1, and the own stage
		// at 2. Any change resets it. Example: the label shows 3 at 0.4 s, 2 at 1.2 s and 0 from
		// 3.0 s. Only the host sends the start.
		if (nUse >= 2 && nReady == nUse && NetCoreWork.g_n_Stage == 2)
		{
			g_f_Multi_CountDown += Time.deltaTime;
			label152.label.text = Mathf.CeilToInt(Mathf.Max(0.0f, 3.0f - g_f_Multi_CountDown)).ToString();
			if (g_f_Multi_CountDown >= 3.0f && NetCoreWork.g_n_Server == 1) NetCoreWork.Send2AllFight();
		}
		else
		{
			g_f_Multi_CountDown = 0.0f;
			label152.label.text = string.Empty;
		}
	}

	//========================================
	// out of the room, back to host or join
	void Multi_Leave()
	{
		// Each transport is torn down in its own way. After that, the reset and connection stage 0
		// apply to all of them.
		switch ((int)XML_DB.g_lis_GV_I[50].nValue)
		{
		case (int)NetCoreWork.TCP_TYPE.BT:
			BTooth.BT_Disconnect();
			Network.Disconnect();
			break;
		case (int)NetCoreWork.TCP_TYPE.IP:
			NetCoreWork.g_b_WiFIUDP_BroadCast = false;
			NetCoreWork.g_b_Req_Del_UDP = true;
			Network.Disconnect();
			break;
		case 25:
			PhotonNetwork.LeaveRoom();
			break;
		}
		NetCoreWork.Reset();
		NetCoreWork.g_n_WIFI_ConStage = 0;
		container23.setEnabled(false);
		container22.setEnabled(true);
	}

	//========================================
	// multiplayer, from the main menu
	public void button112_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container22.setEnabled(true);
	}

	// transports
	public void button25_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_n_Go2_MultiMode = (int)NetCoreWork.TCP_TYPE.BT;
	}

	public void button26_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_n_Go2_MultiMode = (int)NetCoreWork.TCP_TYPE.IP;
	}

	public void button27_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_n_Go2_MultiMode = 25;
	}

	// the player enters a room with the name, car and track of the menu
	void Multi_Enter()
	{
		NetCoreWork.g_n_Stage = 1;
		NetCoreWork.g_str_Name = XML_DB.g_Rec_Name;
		NetCoreWork.g_n_Sel_Car = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;
		NetCoreWork.g_n_Sel_Track = XML_DB.g_lis_GV_I[51].nValue;
	}

	// host a room
	public void button19_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Multi_Enter();
		// The room is named header plus "_" plus the player name, e.g. "Room_P1".
		NetCoreWork.g_str_RoomName_Disp = g_str_OnlineRoom_Header + "_" + NetCoreWork.g_str_Name;
		switch ((int)XML_DB.g_lis_GV_I[50].nValue)
		{
		case (int)NetCoreWork.TCP_TYPE.BT: BTooth.CreateServer(); break;
		// LAN hosting and joining only set g_n_WIFI_ConStage (1 or 11); nothing connects here.
		case (int)NetCoreWork.TCP_TYPE.IP: NetCoreWork.g_n_WIFI_ConStage = 1; break;
		case 25: PhotonCore.CreateRoom(NetCoreWork.g_str_RoomName_Disp); break;
		}
	}

	// join a room: LAN the announced one, Photon the first listed with a free seat, Bluetooth the device picked
	public void button20_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Multi_Enter();
		switch ((int)XML_DB.g_lis_GV_I[50].nValue)
		{
		case (int)NetCoreWork.TCP_TYPE.BT: BTooth.ConnectServer(); break;
		case (int)NetCoreWork.TCP_TYPE.IP: NetCoreWork.g_n_WIFI_ConStage = 11; break;
		case 25:
			// The first room with playerCount below maxPlayers is joined. If there is none,
			// nothing happens and the shown room name is left unchanged.
			foreach (RoomInfo room in PhotonNetwork.GetRoomList())
			{
				if (room.playerCount < room.maxPlayers)
				{
					NetCoreWork.g_str_RoomName_Disp = room.name;
					PhotonCore.JoinRoom(room.name);
					break;
				}
			}
			break;
		}
	}

	// back to the main menu
	public void button21_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container22.setEnabled(false);
		container2.setEnabled(true);
	}

	// chat
	public void button22_ClickUp(iGUIButton caller)
	{
		// Empty text sends nothing and plays no sound.
		if (textfield2.value.Length == 0) return;
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send_Chat_Msg(textfield2.value);
		textfield2.value = string.Empty;
	}

	// ready, or not ready again
	public void button23_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		// Stages other than 1 and 2 only play the sound.
		if (NetCoreWork.g_n_Stage == 1)
		{
			NetCoreWork.Send2All_Car_Set();
		}
		else if (NetCoreWork.g_n_Stage == 2)
		{
			NetCoreWork.g_n_Stage = 1;
			NetCoreWork.Send2All_notReady();
		}
	}

	// leave the room
	public void button24_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Multi_Leave();
	}
}
