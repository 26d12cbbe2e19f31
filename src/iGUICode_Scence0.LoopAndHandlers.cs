/*
 * the race screen's frame loop, its texts, car set-up and button handlers, all sharing this
 * partial class's fields. Update runs InitG once per request and InitPlaySet every frame, then
 * stops until a player car exists; after that it ticks the countdowns, repeats held steering and
 * refreshes the race screen. g_lis_Lang holds the chosen language's rows first and the English
 * rows after them, so every front-to-back lookup finds the chosen text before the English one.
 * Create_Cars_Mode10 and Create_Cars_Mode15 build cars through Create_One_Car; the shop, pause and
 * result handlers change XML_DB.g_lis_GV_I values and save them with GV_Save.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

// The race screen's frame loop, its controls and the texts of its language table (Language_game_<LANG>).
public partial class iGUICode_Scence0 : MonoBehaviour
{
	void Update()
	{
		if( g_bReq_Init )
		{
			// the flag is cleared before InitG runs, so one request runs InitG once
			g_bReq_Init = false;
			InitG();
		}

		InitPlaySet();

		// the countdowns and screen updates below need the player's car, which Create_One_Car
		// sets; until then only the init steps run
		if( !g_scpt_PlayerAI ) return;

		CountDown();
		CountDown_TimeBlock();
		CountDown_Bluetooth();

		// a steering control held: the car goes on to the next lane
		if( g_nPlayerMoveDir != 0 && g_nPopUpMenuStage == 0 )
			g_scpt_PlayerAI.Car_Touch_Ctrl( 1, g_nPlayerMoveDir, 0, 0 );

		Racing_Menu_Info();
		Meter_update();
		MapPos_update();
		MapPos_update_Multi();
		SpeedUP_Menu_Effect();
		Running_diff_mode();
		Result_Mode();
		ResultMenu_Anim_Capture();
		Check_FB_Share();
		Check_Adv_Item();
	}

	//------------------------------------------------------------------ texts
	public string XML_Get_ITEM_Text( string _Name )
	{
		return XML_Get_ITEM_Text( _Name, 0 );
	}

	/// <summary>
	/// a front-to-back scan, so the first row with this name and SEQ wins and a chosen-language row
	/// beats the English one loaded after it; a null table or no match gives an empty string
	/// </summary>
	public string XML_Get_ITEM_Text( string _Name, int _Seq )
	{
		if( g_lis_Lang == null ) return string.Empty;
		for( int i = 0 ; i < g_lis_Lang.Count ; i++ )
		{
			if( g_lis_Lang[i].Name == _Name && g_lis_Lang[i].SEQ == _Seq ) return g_lis_Lang[i].sTEXT;
		}
		return string.Empty;
	}

	// the language table of the race screen in the chosen language, the English rows after it for the texts it lacks
	void Language_Update()
	{
		// cleared first so that after a language change the old rows cannot come before the new
		// ones
		g_lis_Lang.Clear();
		Language_Load_Rows( XML_DB.g_str_Lang );
		// English is appended only once, as the fallback; for ENG itself it would only repeat the
		// same rows
		if( XML_DB.g_str_Lang != "ENG" ) Language_Load_Rows( "ENG" );
	}

	void Language_Load_Rows( string _strLang )
	{
		// the resource name is the table name plus the language code, e.g. g_lang_table_name +
		// "ENG"; a missing asset adds no rows
		TextAsset asset = Resources.Load( g_lang_table_name + _strLang ) as TextAsset;
		if( asset == null ) return;

		XmlDocument doc = new XmlDocument();
		doc.LoadXml( asset.text );
		// only element children of the root become rows; the null check below skips comments and
		// text nodes
		foreach( XmlNode node in doc.DocumentElement.ChildNodes )
		{
			XmlElement e = node as XmlElement;
			if( e == null ) continue;
			clsLang obj = new clsLang();
			obj.Name = e.GetAttribute( "Name" );
			// a missing or bad SEQ leaves 0, so such a row serves as the default text of that name
			int.TryParse( e.GetAttribute( "SEQ" ), out obj.SEQ );
			obj.VAR = e.GetAttribute( "VAR" );
			// parsed with the invariant culture, so "1.5" reads the same on every device locale; a
			// missing fDFS leaves 0, which skips the font size change below
			float.TryParse( e.GetAttribute( "fDFS" ), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out obj.fDFS );
			obj.sTEXT = e.InnerText;
			g_lis_Lang.Add( obj );
		}
	}

	// buttons with a text of their own name in the table
	void Update_Direct_Button_Change()
	{
		foreach( iGUIButton btn in g_lis_igui_btn ) Update_Direct_Change( btn );
	}

	// labels with a text of their own name in the table
	void Update_Direct_Label_Change()
	{
		foreach( iGUILabel lbl in g_lis_igui_lbl ) Update_Direct_Change( lbl );
	}

	void Update_Direct_Change( iGUIElement _ele )
	{
		foreach( clsLang obj in g_lis_Lang )
		{
			// only SEQ 0 rows, matched on the element's name; the first match ends the search
			if( obj.Name == _ele.name && obj.SEQ == 0 )
			{
				_ele.label.text = obj.sTEXT;
				if( obj.fDFS > 0 ) _ele.setDynamicFontSize( obj.fDFS );
				return;
			}
		}
	}

	//------------------------------------------------------------------ cars of the other modes
	// a car at a start position; the player's car takes its items and the camera
	RCar2 Create_One_Car( int _nIdx, string _strPos, int _nCarID, bool _bPlayer )
	{
		// the scene needs an object with this tag ("Pos0" to "Pos5" from the callers); if there is
		// none, FindWithTag gives null and the next line throws
		GameObject objPos = GameObject.FindWithTag( _strPos );
		Vector3 _pos = objPos.transform.position;
		// the car is put one unit above its marker
		_pos.y += 1.0f;

		string strPrefabCar = "PreFab/" + XML_DB.g_lis_Car[_nCarID].PreFabName;
		// a GV_I[55] of 2 or less takes the prefab with an "s" added, e.g. "PreFab/<name>s"
		if( XML_DB.g_lis_GV_I[55].nValue <= 2 ) strPrefabCar += "s";
		GameObject objCarPrefab = Resources.Load( strPrefabCar, typeof(GameObject) ) as GameObject;

		// only the marker's yaw is taken, so the car starts level whatever the marker's tilt
		gobjs_Car[_nIdx] = Instantiate( objCarPrefab, _pos, Quaternion.Euler( 0, objPos.transform.eulerAngles.y, 0 ) ) as GameObject;
		// Instantiate's "(Clone)" name gets the index and, for the player, "_Player": e.g.
		// "<prefab>(Clone)ID1_"
		gobjs_Car[_nIdx].name = gobjs_Car[_nIdx].name + "ID" + _nIdx + "_" + ( _bPlayer ? "Player" : "" );
		// registered here so bullet.Find_Hit can hit this car
		gDat_Battle.g_lis_gameobj.Add( gobjs_Car[_nIdx] );

		RCar2 _scp = gobjs_Car[_nIdx].GetComponent<RCar2>();
		g_list_scp_Player[_nIdx] = _scp;
		_scp.g_bClockWise = gDat_Battle.g_st_bClockWise;
		_scp.g_nCurID = _nIdx;
		_scp.nLine = _nIdx;
		_scp.g_n_Car_Sel = _nCarID;
		_scp.g_nGameMode = XML_DB.g_lis_GV_I[50].nValue;
		_scp.g_bPlayerControl = _bPlayer;
		_scp.g_nSet_SW_Snd = XML_DB.g_lis_GV_I[13].nValue;
		_scp.g_nSet_SW_Vibra = XML_DB.g_lis_GV_I[15].nValue;
		_scp.SetCarKit_Sound_Flag( XML_DB.g_lis_GV_I[13].nValue );
		_scp.Set_Init_Rot( objPos.transform.eulerAngles.y );
		_scp.g_nArmorDefend = XML_DB.g_lis_Car[_nCarID].nArmor;
		_scp.g_nArmorDefendMax = XML_DB.g_lis_Car[_nCarID].nArmor;
		_scp.g_nControl = XML_DB.g_lis_Car[_nCarID].Control;
		// start lanes cycle 0..5 by car index; Create_Cars_Mode15 sets this again from the seat
		// index
		_scp.g_fRaceTrackLineID = _nIdx % 6;

		// every car first gets these fixed stocks; the player's car overwrites them below
		_scp.g_nItem_Gun = 10000;
		_scp.g_nItem_Speed = 1000;
		_scp.g_nItem_Missile = 1000;
		_scp.g_nItem_Mine = 1000;
		_scp.g_nItem_Missile_AIR = 1000;
		_scp.g_nItem_Missile_ZEUS = 1000;
		_scp.g_nItem_Shield = 1110;
		_scp.g_nItem_Gun_S = 1000;
		// the player's stocks come from the same GV_I slots that Save_Weapon writes back, so they
		// carry from race to race; the main camera must have a camfollow to follow the car
		if( _bPlayer )
		{
			g_scpt_PlayerAI = _scp;
			_scp.g_nItem_Gun = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue;
			_scp.g_nItem_Speed = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue;
			_scp.g_nItem_Missile = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue;
			_scp.g_nItem_Mine = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue;
			_scp.g_nItem_Missile_AIR = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue;
			_scp.g_nItem_Missile_ZEUS = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue;
			_scp.g_nItem_Shield = XML_DB.g_lis_GV_I[7].nValue;
			_scp.g_nItem_Gun_S = XML_DB.g_lis_GV_I[10].nValue;
			_scp.g_PlayerControlType = XML_DB.g_lis_GV_I[12].nValue;
			camfollow fllow = Camera.main.GetComponent( typeof(camfollow) ) as camfollow;
			fllow.target = gobjs_Car[_nIdx].transform;
		}
		return _scp;
	}

	// mode 10, the self-running race: two cars, one lap, the player's car drives itself; no countdown
	void Create_Cars_Mode10()
	{
		// runs only when GV_I[50] is 10
		if( XML_DB.g_lis_GV_I[50].nValue != 10 ) return;

		g_b_AutoRun = true;
		g_nTotalCar = 2;
		for( int i = 0 ; i < g_nTotalCar ; i++ )
		{
			// car 0 is the player's chosen car; car 1 is the scene ID modulo the car count, e.g.
			// scene 7 with 5 cars gives car 2
			RCar2 _scp = Create_One_Car( i, "Pos" + i, i == 0 ? g_nCarSel : gDat_Battle.g_s_nSceneID % XML_DB.g_lis_Car.Count, i == 0 );
			_scp.g_nTotalCar = g_nTotalCar;
			_scp.g_nRace_TotalCircle = 1;
			_scp.g_b_PlayerAutoRun = true;
			_scp.Update_Inside_Property();
			_scp.Init_Set_TargetPos();
			_scp.RunStart( 1 );
		}
		// each car was started in the loop; these flags also let camfollow move and CreateTraps
		// work
		g_nBattleStart = 1;
		camfollow.g_b_RunAllow = true;
		CreateTraps.g_b_Allow = true;
		g_scpt_PlayerAI.g_bReqUIUpdate = true;
	}

	// network modes: a car for every player in the race, on the player's start position, with the equipment sent
	// ("car_colour_engine_turbo_gears_wheels_brake_susp_launcher_rocketG_rocketA_rocketZ_gun_mine_")
	void Create_Cars_Mode15()
	{
		int nMode = XML_DB.g_lis_GV_I[50].nValue;
		// only the Bluetooth, LAN and Photon (25) modes build cars here
		if( nMode != (int)NetCoreWork.TCP_TYPE.BT && nMode != (int)NetCoreWork.TCP_TYPE.IP && nMode != 25 ) return;

		g_nTotalCar = 0;
		for( int i = 0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++ )
		{
			NetCoreWork.clsRoomMember mem = NetCoreWork.g_lis_RoomMemeber[i];
			// only used seats with status 2, which the lobby shows as "Race", get a car
			if( !mem.bUse || mem.nStatus != 2 ) continue;

			// the local player is the member at the seat index g_n_ChatRoomSeqID
			bool bMe = i == NetCoreWork.g_n_ChatRoomSeqID;
			// car indexes are packed while the start position follows the seat: with seats 0 and 3
			// in use, cars 0 and 1 start at Pos0 and Pos3
			RCar2 _scp = Create_One_Car( g_nTotalCar, "Pos" + ( i % 6 ), mem.nSelCar, bMe );
			_scp.g_fRaceTrackLineID = i % 6;
			// a null string counts as empty; field 0 (the car) is not read here, and missing or
			// unparsable fields stay 0, e.g. "3_1_2" sets colour 1 and engine 2, with everything
			// after them 0
			string[] aE = ( mem.strEquip ?? string.Empty ).Split( '_' );
			int[] aV = new int[14];
			for( int k = 0 ; k < aV.Length && k < aE.Length ; k++ ) int.TryParse( aE[k], out aV[k] );
			_scp.g_n_CS0_Color = aV[1];
			_scp.g_n_CS1_Engine = aV[2];
			_scp.g_n_CS2_Turbo = aV[3];
			_scp.g_n_CS3_Gear = aV[4];
			_scp.g_n_CS4_Wheel = aV[5];
			_scp.g_n_CS5_brake = aV[6];
			_scp.g_n_CS6_susp = aV[7];
			_scp.g_nWD_L_Launcher = aV[8];
			_scp.g_nWD_L_Rocket_G = aV[9];
			_scp.g_nWD_L_Rocket_A = aV[10];
			_scp.g_nWD_L_Rocket_Z = aV[11];
			_scp.g_nWD_L_Gun = aV[12];
			_scp.g_nWD_L_Mine = aV[13];
			_scp.g_nRace_TotalCircle = NetCoreWork.g_n_Laps;
			_scp.Update_Inside_Property();
			_scp.Init_Set_TargetPos();

			mem.g_obj = gobjs_Car[g_nTotalCar];
			mem.g_scp_RCar2 = _scp;
			g_nTotalCar++;
		}
		// the total is known only after the loop, so it is given to every car here
		for( int i = 0 ; i < g_nTotalCar ; i++ ) g_list_scp_Player[i].g_nTotalCar = g_nTotalCar;
		if( g_scpt_PlayerAI ) g_scpt_PlayerAI.g_bReqUIUpdate = true;
	}

	//------------------------------------------------------------------ results
	// a prize: coins
	void Get_Award( int _nAward )
	{
		// not saved here; the flag asks for the money label to be redrawn
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue += _nAward;
		XML_DB.g_b_Req_Money_Label_Update = true;
	}

	// the player's item stocks left are kept
	public void Save_Weapon()
	{
		if( !g_scpt_PlayerAI ) return;
		// the same slots Create_One_Car read, saved at once
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue = g_scpt_PlayerAI.g_nItem_Gun;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue = g_scpt_PlayerAI.g_nItem_Speed;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue = g_scpt_PlayerAI.g_nItem_Missile;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue = g_scpt_PlayerAI.g_nItem_Mine;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue = g_scpt_PlayerAI.g_nItem_Missile_AIR;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue = g_scpt_PlayerAI.g_nItem_Missile_ZEUS;
		XML_DB.g_lis_GV_I[7].nValue = g_scpt_PlayerAI.g_nItem_Shield;
		XML_DB.g_lis_GV_I[10].nValue = g_scpt_PlayerAI.g_nItem_Gun_S;
		XML_DB.GV_Save();
	}

	// back to the menu, which takes the prize of the races (GV_I[49]) from here
	void Back_To_Menu()
	{
		// timeScale outlasts a scene load, so normal time is set back before leaving
		Time.timeScale = 1.0f;
		CreateTraps.g_b_Allow = false;
		Save_Weapon();
		// GV_I[44] is set after Save_Weapon's save, so GV_Save runs again to keep it
		XML_DB.g_lis_GV_I[44].nValue = 1;
		XML_DB.GV_Save();
		Application.LoadLevel( 1 );
	}

	// the screenshot of the result goes to the player's Facebook wall
	void Publish_Image_On_Facebook()
	{
		// the result screenshot must already be in persistentDataPath; ReadAllBytes throws if it
		// is not
		string filePath = Application.persistentDataPath + "/" + screenshotFilename;
		byte[] fileData = System.IO.File.ReadAllBytes( filePath );
		// the post text is the FB_POST text and three result labels, joined by spaces
		string strMsg = XML_Get_ITEM_Text( "FB_POST", 0 ) + " " + label28.label.text + " " + label6.label.text + " " + label7.label.text;
		welvitra_fb_work.Act_Post_Image( fileData, strMsg );
	}

	//------------------------------------------------------------------ in-race shop
	void Items_Image_Reset()
	{
		// all seven shop images back to normal size, so Item_Select can enlarge only the chosen
		// one
		image35.setScale( 1 );
		image38.setScale( 1 );
		image54.setScale( 1 );
		image81.setScale( 1 );
		image82.setScale( 1 );
		image83.setScale( 1 );
		image84.setScale( 1 );
	}

	// each item: what an ad gives and the stock now
	void Items_Display()
	{
		if( !g_scpt_PlayerAI ) return;
		// the "now" word is SEQ 1 of label25, shared by all seven lines; e.g. BaseValue_I[13] = 5
		// and a speed stock of 3 give "<text> (+5)\n[ <now>: 3 ]"
		string strNow = XML_Get_ITEM_Text( "label25", 1 );
		label25.label.text = XML_Get_ITEM_Text( "label25", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[13].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Speed + " ]";
		label26.label.text = XML_Get_ITEM_Text( "label26", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[14].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Mine + " ]";
		label27.label.text = XML_Get_ITEM_Text( "label27", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[15].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Gun + " ]";
		label54.label.text = XML_Get_ITEM_Text( "label54", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[16].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Missile + " ]";
		label55.label.text = XML_Get_ITEM_Text( "label55", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[17].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Missile_AIR + " ]";
		label56.label.text = XML_Get_ITEM_Text( "label56", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[18].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Missile_ZEUS + " ]";
		label57.label.text = XML_Get_ITEM_Text( "label57", 0 ) + " (+" + XML_DB.g_lis_BaseValue_I[19].nValue + ")\n[ " + strNow + ": " + g_scpt_PlayerAI.g_nItem_Shield + " ]";
	}

	void Item_Select( int _nType, iGUIImage _img )
	{
		// the chosen item type (0..6 in image order) is kept until the ad closes
		g_n_1dollarItemType = _nType;
		Items_Image_Reset();
		_img.setScale( 1.5f );
	}

	// the ad watched for an item has closed: the item is given
	void Check_Adv_Item()
	{
		// g_n_AdvShow is 1 only after button21 started an ad; it goes back to 0 first, so one ad
		// gives one item
		if( g_n_AdvShow == 1 && welvitra_adv_work.g_n_InterPresentScreen == -1 )
		{
			g_n_AdvShow = 0;
			welvitra_adv_work.g_f_Time2ReloadInterAdv = 0;	// the next ad loads in a while
			XML_DB.g_n_ADBuyItemCur++;
			OneDollarItemAdd();
			// the ads still allowed: the GV_I[58] limit minus the count, e.g. 3 - 1 = 2
			label59.label.text = XML_Get_ITEM_Text( "label59", 0 ) + "  " + (XML_DB.g_lis_GV_I[58].nValue - XML_DB.g_n_ADBuyItemCur).ToString();
		}
	}

	public void image35_Click( iGUIImage caller ) { Item_Select( 0, caller ); }
	public void image38_Click( iGUIImage caller ) { Item_Select( 1, caller ); }
	public void image54_Click( iGUIImage caller ) { Item_Select( 2, caller ); }
	public void image81_Click( iGUIImage caller ) { Item_Select( 3, caller ); }
	public void image82_Click( iGUIImage caller ) { Item_Select( 4, caller ); }
	public void image83_Click( iGUIImage caller ) { Item_Select( 5, caller ); }
	public void image84_Click( iGUIImage caller ) { Item_Select( 6, caller ); }

	// watch an ad for the chosen item
	public void button21_Click( iGUIButton caller )
	{
		// nothing happens once the count reaches the GV_I[58] limit or with no network
		if( XML_DB.g_n_ADBuyItemCur >= XML_DB.g_lis_GV_I[58].nValue || Application.internetReachability == NetworkReachability.NotReachable )
			return;
		g_n_AdvShow = 1;
		// set to 0 before showing the ad, so Check_Adv_Item waits until it is -1 again
		welvitra_adv_work.g_n_InterPresentScreen = 0;
		welvitra_adv_work.Act_LoadShow_InterAd();
	}

	//------------------------------------------------------------------ race controls
	public void image6_ClickDown( iGUIImage caller )
	{
		Act_Move_Left_KeyDown();
		// the press steers at once; Update then repeats it each frame while the control is held
		if( g_scpt_PlayerAI ) g_scpt_PlayerAI.Car_Touch_Ctrl( 1, g_nPlayerMoveDir, 0, 0 );
	}
	public void image6_ClickUp( iGUIImage caller ) { Act_Move_Left_KeyUp(); }

	public void image7_ClickDown( iGUIImage caller )
	{
		Act_Move_Right_KeyDown();
		if( g_scpt_PlayerAI ) g_scpt_PlayerAI.Car_Touch_Ctrl( 1, g_nPlayerMoveDir, 0, 0 );
	}
	public void image7_ClickUp( iGUIImage caller ) { Act_Move_Right_KeyUp(); }

	public void button10_ClickDown( iGUIButton caller ) { Act_SpeedUp_KeyDown(); }
	public void button10_ClickUp( iGUIButton caller ) { Act_SpeedUp_KeyUp(); }
	public void button11_ClickDown( iGUIButton caller ) { Act_Gun_KeyDown( 0 ); }
	public void button11_ClickUp( iGUIButton caller ) { Act_Gun_KeyUp(); }
	public void button12_ClickDown( iGUIButton caller ) { Act_Missile_KeyDown( 0 ); }
	public void button12_ClickUp( iGUIButton caller ) { Act_Missile_KeyUp(); }
	public void button1_ClickDown( iGUIButton caller ) { Act_Missile_KeyDown( 1 ); }
	public void button2_ClickDown( iGUIButton caller ) { Act_Missile_KeyDown( 2 ); }
	public void button13_ClickDown( iGUIButton caller ) { Act_Mine_KeyDown(); }
	public void button13_ClickUp( iGUIButton caller ) { Act_Mine_KeyUp(); }
	public void button8_ClickDown( iGUIButton caller ) { Act_Shield_KeyDown(); }
	public void image42_Click( iGUIImage caller ) { Act_Heli_KeyDown(); }

	// driving type chosen in the race: the car drives itself or not
	public void image24_Click( iGUIImage caller )
	{
		// ignored when driving-type choice is off, while pop-up stage 1 is open, or before the
		// player's car exists
		if( !g_b_DrivingTypeSelAllow || g_nPopUpMenuStage == 1 || !g_scpt_PlayerAI ) return;
		g_scpt_PlayerAI.g_b_PlayerAutoRun = !g_scpt_PlayerAI.g_b_PlayerAutoRun;
		image24.image = Resources.Load( g_scpt_PlayerAI.g_b_PlayerAutoRun ? "game/btn_auto_on" : "game/btn_auto_off" ) as Texture;
		// with auto-run on, the steering images are shown at half opacity
		image6.opacity = g_scpt_PlayerAI.g_b_PlayerAutoRun ? 0.5f : 1.0f;
		image7.opacity = image6.opacity;
	}

	//------------------------------------------------------------------ pause menu
	// resume
	public void button7_Click( iGUIButton caller )
	{
		XML_DB.SndEffect_Play( 4 );
		container3.setEnabled( false );
		Time.timeScale = 1.0f;
		// stage 0 lets Update pass held steering to the car again
		g_nPopUpMenuStage = 0;
	}

	// restart the track
	public void button14_Click( iGUIButton caller )
	{
		Time.timeScale = 1.0f;
		g_nPopUpMenuStage = 0;
		// stocks are saved before the restart so the new race reads what is left
		Save_Weapon();
		reStartGame();
	}

	// back to the menu
	public void button15_Click( iGUIButton caller ) { Back_To_Menu(); }

	// tilt sensitivity
	public void button20_Click( iGUIButton caller )
	{
		// the level cycles 0..4 and sets sensitivity 2.0 to 4.0 in steps of 0.5, e.g. level 3
		// gives 3.5; the button text is the row whose SEQ equals the level
		XML_DB.g_lis_GV_I[60].nValue = ( XML_DB.g_lis_GV_I[60].nValue + 1 ) % 5;
		g_f_Accel_Sensitive = 2f + 0.5f * XML_DB.g_lis_GV_I[60].nValue;
		button20.label.text = XML_Get_ITEM_Text( "button20", XML_DB.g_lis_GV_I[60].nValue );
		XML_DB.GV_Save();
	}

	// anti slip-out on or off
	public void button31_Click( iGUIButton caller )
	{
		// toggles between 0 and 1; the button text is the row whose SEQ is that value
		g_nAntiSlipOut = 1 - g_nAntiSlipOut;
		XML_DB.g_lis_GV_I[34].nValue = g_nAntiSlipOut;
		button31.label.text = XML_Get_ITEM_Text( "button31", g_nAntiSlipOut );
		XML_DB.GV_Save();
	}

	//------------------------------------------------------------------ result screen
	// back to the menu
	public void button3_Click( iGUIButton caller ) { Back_To_Menu(); }

	// the same track again
	public void button4_Click( iGUIButton caller ) { reStartGame(); }

	// the next track when it is open, else the menu
	public void button5_Click( iGUIButton caller )
	{
		int nNext = gDat_Battle.g_s_nSceneID + 1;
		// e.g. on the last track nNext equals the scene count, so the menu is loaded instead
		if( nNext >= XML_DB.g_lis_Scene.Count || XML_DB.lis_SceneData[nNext].nLock == 1 )
		{
			Back_To_Menu();
			return;
		}
		// the saved track choice and the static scene ID both move on before the restart
		XML_DB.g_lis_GV_I[51].nValue = nNext;
		XML_DB.GV_Save();
		gDat_Battle.g_s_nSceneID = nNext;
		reStartGame();
	}

	// share the result: first the screenshot, then the post
	public void button16_Click( iGUIButton caller )
	{
		// the first press only starts the screen capture; a later press, at Facebook stage 2 with
		// share status below 2, posts it; passive blocks a second press in the meantime
		if( g_n_Facebook_Stage == 0 && g_n_Start_Screen_Capture == 0 )
		{
			button16.passive = true;
			g_n_Start_Screen_Capture = 1;
		}
		else if( g_n_Facebook_Stage == 2 && g_nFB_Share_Status < 2 )
		{
			button16.passive = true;
			g_nFB_Share_Status = 1;
			welvitra_fb_work.g_n_loginFail = 0;
			Publish_Image_On_Facebook();
		}
	}
}
