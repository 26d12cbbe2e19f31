/*
 * Handles the race screen's touch controls and its car setup. Button and key handlers check the
 * popup flag, then forward actions through the player car script's Car_Touch_Ctrl with a command
 * code, or open the shop popup when that item's stock is used up. Create_Cars spawns and
 * configures every car and stores the player's script in g_scpt_PlayerAI, which the action
 * handlers read; until it is set they return early. Shared state lives in the global value list
 * XML_DB.g_lis_GV_I: index 50 is the game mode, 11 the view setting, plus item stocks. reStartGame
 * clears missiles and reloads the current scene.
 */
using UnityEngine;
using iGUI;

using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public partial class iGUICode_Scence0 : MonoBehaviour {

	public void image23_Click (iGUIImage caller) {
		FrontView_Selection();
	}
	
	
	/// <summary>
	/// Cycles the front view setting 0→1→2→0 and sends it to the current missile's weapon
	/// orientation. A stored value of 10 or more is only reduced by 10 and not advanced: 11 becomes
	/// 1 and shows view_front_1. Otherwise 2 goes to 3 and wraps to 0, which shows view_front_3.
	/// </summary>
	void FrontView_Selection()
	{
		// While a popup is open (stage 1) all view and action input is ignored; the popups below
		// set this stage.
		if( g_nPopUpMenuStage == 1 ) return;
		
		// The chosen front button is shown full size and opaque, and the rear button is dimmed and
		// shrunk.
		image23.opacity = 1;
		image44.opacity = 0.5f;
		image23.setScale( 1 );
		image44.setScale( 0.8f );
		
		
		if( XML_DB.g_lis_GV_I[11].nValue >=10	)
		{
			XML_DB.g_lis_GV_I[11].nValue = XML_DB.g_lis_GV_I[11].nValue - 10;
			if( XML_DB.g_lis_GV_I[11].nValue == 0 ) image23.image = Resources.Load( "game/view_front_3"   ) as Texture;
			else if( XML_DB.g_lis_GV_I[11].nValue == 1 ) image23.image = Resources.Load( "game/view_front_1"   ) as Texture;
			else if( XML_DB.g_lis_GV_I[11].nValue == 2 ) image23.image = Resources.Load( "game/view_front_2"   ) as Texture;
			
			g_scpt_PlayerAI.g_Script_Now_Missile.g_n_WeaponOritent = XML_DB.g_lis_GV_I[11].nValue;
		}
		else
		{
			// Any value above 2 wraps back to 0, so the setting stays in the range 0..2.
			XML_DB.g_lis_GV_I[11].nValue++;
			if( XML_DB.g_lis_GV_I[11].nValue > 2 )
			{
				XML_DB.g_lis_GV_I[11].nValue = 0;
			}
			
			if( XML_DB.g_lis_GV_I[11].nValue == 0 ) image23.image = Resources.Load( "game/view_front_3"   ) as Texture;
			else if( XML_DB.g_lis_GV_I[11].nValue == 1 ) image23.image = Resources.Load( "game/view_front_1"   ) as Texture;
			else if( XML_DB.g_lis_GV_I[11].nValue == 2 ) image23.image = Resources.Load( "game/view_front_2"   ) as Texture;
			
			g_scpt_PlayerAI.g_Script_Now_Missile.g_n_WeaponOritent = XML_DB.g_lis_GV_I[11].nValue;
		}
	}

	public void image44_Click (iGUIImage caller) {
		RearView_Selection();
	}
	
	
	
	/// <summary>
	/// Opens the shop popup for item _ID and blocks all action input by setting the popup stage to
	/// 1. The status label starts with message 0. It is replaced by message 3 when there is no
	/// network, and then by message 6 when the ad purchase limit is reached; the later check wins.
	/// </summary>
	void PopUpShopMenu( int _ID )
	{
		// In mode 10 the shop is never shown.
		if( XML_DB.g_lis_GV_I[50].nValue == 10 ) {	return;	}
		
		
		
		
		container3.setEnabled( true );
		container3.passive = true;
		
		// Game time is frozen only outside the BT, IP and 25 modes; in those modes it keeps
		// running behind the popup.
		if(  XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.BT && XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.IP && XML_DB.g_lis_GV_I[50].nValue != 25   )
			Time.timeScale = 0;
		
		
		g_nPopUpMenuStage = 1;
		
		label29.label.text   =  XML_Get_ITEM_Text( "label29", XML_DB.g_lis_GV_I[50].nValue );
		button31.label.text  = XML_Get_ITEM_Text( "button31", g_nAntiSlipOut );
		
		button28.label.text  = XML_Get_ITEM_Text( "button28", XML_DB.g_lis_GV_I[61].nValue );
		
		container7.setEnabled( true );
		container3.passive = true;
		
		label60.label.text  = XML_Get_ITEM_Text( "label60", 0 );
		label60.labelColor = Color.white;
		
		
		
		
		Items_Image_Reset();
		Items_Display();
		
		g_n_1dollarItemType = _ID;	// the item shown enlarged is the one an ad gives
		// Only IDs 0..6 enlarge an icon; any other ID enlarges none but is still stored above.
		switch( _ID )
		{
			case 0: image35.setScale( 1.5f );  break; 
			case 1: image38.setScale( 1.5f );  break; 
			case 2: image54.setScale( 1.5f );  break; 
			case 3: image81.setScale( 1.5f );  break; 
			case 4: image82.setScale( 1.5f );  break; 
			case 5: image83.setScale( 1.5f );  break; 
			case 6: image84.setScale( 1.5f );  break; 

		}
		
 	
		if( Application.internetReachability == NetworkReachability.NotReachable )
		{
			label60.label.text = XML_Get_ITEM_Text( "label60", 3 );
			label60.labelColor = Color.yellow;
		}	
		
		
		
		// Shows the ad purchases left, limit minus used: a limit of 5 with 2 used shows 3.
		label59.label.text    = XML_Get_ITEM_Text( "label59", 0 ) + "  "+  (XML_DB.g_lis_GV_I[58].nValue-XML_DB.g_n_ADBuyItemCur).ToString()  ;
		
		
 		// At or past the limit the red message overrides the yellow offline one set just above.
 		if( XML_DB.g_n_ADBuyItemCur >= XML_DB.g_lis_GV_I[58].nValue )
		{
			label60.label.text  = XML_Get_ITEM_Text( "label60", 6 );
			label60.labelColor = Color.red;
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Opens the menu panel without the shop and pauses under the same mode rule as the shop popup.
	/// </summary>
	public void image5_Click (iGUIImage caller) {
		if( g_nPopUpMenuStage == 1 ) return;
		
		XML_DB.SndEffect_Play( 4 );
		
		
		container3.setEnabled( true );
		if(  XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.BT && XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.IP && XML_DB.g_lis_GV_I[50].nValue != 25  )
		Time.timeScale = 0;
		
		g_nPopUpMenuStage = 1;
		
		// In the networked modes button14 is disabled in this menu.
		if(XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.IP || XML_DB.g_lis_GV_I[50].nValue == 25 )
		{	button14.setEnabled( false );	}
		
		label29.label.text   =  XML_Get_ITEM_Text( "label29", XML_DB.g_lis_GV_I[50].nValue );
		button31.label.text  = XML_Get_ITEM_Text( "button31", g_nAntiSlipOut );
		
		
	}
	
	public void image32_Click (iGUIImage caller) {
		if( g_nPopUpMenuStage == 1 ) return;
	}
	
	/// <summary>
	/// Stops movement only if left is still the active direction. After pressing left, then right,
	/// then releasing left, the direction stays 1.
	/// </summary>
	void Act_Move_Left_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		if( g_nPlayerMoveDir == -1 )	g_nPlayerMoveDir = 0;
	}
	
	/// <summary>
	/// The last key pressed sets the direction: -1 is left, 1 is right, 0 is none.
	/// </summary>
	void Act_Move_Left_KeyDown()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		g_nPlayerMoveDir = -1;
	}
	
	void Act_Move_Right_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		if( g_nPlayerMoveDir ==  1 )	g_nPlayerMoveDir = 0;
	}
	
	void Act_Move_Right_KeyDown()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		g_nPlayerMoveDir =  1;
	}
	
	void Act_SpeedUp_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
	}
	
	
	/// <summary>
	/// Uses a shield (command 12) if any are left; with none it opens the shop on item 6.
	/// </summary>
	void Act_Shield_KeyDown()
	{
		if( g_nPopUpMenuStage == 1  ) return;
		
		if( !g_scpt_PlayerAI )	return;
		
		if( g_scpt_PlayerAI.g_nItem_Shield > 0 )
			g_scpt_PlayerAI.Car_Touch_Ctrl( 12, 0, 0, 0 );
		else
			PopUpShopMenu( 6 );
	}
	
	/// <summary>
	/// Command 100 passes the current view setting as its third argument.
	/// </summary>
	void Act_Heli_KeyDown()
	{
		if( g_nPopUpMenuStage == 1  ) return;
		
		if( !g_scpt_PlayerAI )	return;
		
		g_scpt_PlayerAI.Car_Touch_Ctrl( 100, 0 ,XML_DB.g_lis_GV_I[11].nValue, 0 );
	}
	
	/// <summary>
	/// Speed boost plays sound 7 and sends command 5; with no stock it opens shop item 0. The
	/// counter label is refreshed in both cases.
	/// </summary>
	void Act_SpeedUp_KeyDown()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		if( !g_scpt_PlayerAI )	return;
		
		if( g_scpt_PlayerAI.g_nItem_Speed > 0 )
		{
			XML_DB.SndEffect_Play( 7, 1f );
			g_scpt_PlayerAI.Car_Touch_Ctrl( 5, 0, 0, 0 );
		}else
			PopUpShopMenu( 0 );
	
		button10.label.text = g_scpt_PlayerAI.g_nItem_Speed.ToString();
	}
	
	void Act_Gun_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
	}
	
	/// <summary>
	/// _DirType 0 fires the normal gun and 1 fires the other gun stock (g_nItem_Gun_S), both
	/// through command 2 with the type as the third argument. Running out of either opens shop item
	/// 2.
	/// </summary>
	void Act_Gun_KeyDown( int _DirType )
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		if( !g_scpt_PlayerAI )	return;
		print( "gun keydown" );
		
		if( g_scpt_PlayerAI.g_nItem_Gun > 0 && _DirType == 0 )
		{	
			print( "gun keydown 2" );
			g_scpt_PlayerAI.Car_Touch_Ctrl( 2, 0, 0, 0 );
			// Copies the normal gun count back into the global list. button11 shows that global,
			// so it tracks only the type 0 gun.
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue = g_scpt_PlayerAI.g_nItem_Gun;
		}
		else if( g_scpt_PlayerAI.g_nItem_Gun <= 0 && _DirType == 0 )
			PopUpShopMenu( 2 );
		
		if( g_scpt_PlayerAI.g_nItem_Gun_S > 0 && _DirType == 1 )
		{	
			g_scpt_PlayerAI.Car_Touch_Ctrl( 2, 0, 1, 0 );
		}
		else if( g_scpt_PlayerAI.g_nItem_Gun_S <= 0 && _DirType == 1 )
			PopUpShopMenu( 2 );
		
		button11.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue.ToString();
		
	}

	public void button23_ClickDown (iGUIButton caller) {
		Act_Gun_KeyDown( 1 );

	}

	public void button9_ClickUp (iGUIButton caller) {
		
	}
	
	public void button9_ClickDown (iGUIButton caller) {
		
	}
	
	void Act_Missile_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
	}
	void Act_Jet_Pitch( float fValue )
	{
	}
	
	/// <summary>
	/// _Type 0, 1 and 2 pick the ground, air and ZEUS missile stocks. Each fires with command 3 or
	/// opens shop item 3, 4 or 5. _Val is always 0 here.
	/// </summary>
	void Act_Missile_KeyDown(int _Type)
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		int _Val = 0;
		
		
		if( !g_scpt_PlayerAI )	return;
		
		
		if( g_scpt_PlayerAI.g_nItem_Missile > 0 && _Type == 0 )
		{	
			g_scpt_PlayerAI.Car_Touch_Ctrl( 3, _Val, _Type, 0 );
			
			button12.label.text = g_scpt_PlayerAI.g_nItem_Missile.ToString();
		}
		else if( g_scpt_PlayerAI.g_nItem_Missile <= 0 && _Type == 0 )
			PopUpShopMenu( 3 );
		
		
		
		if( g_scpt_PlayerAI.g_nItem_Missile_AIR > 0 && _Type == 1 )
		{	
			g_scpt_PlayerAI.Car_Touch_Ctrl( 3, _Val, _Type, 0 );	
			button1.label.text = g_scpt_PlayerAI.g_nItem_Missile_AIR.ToString();
		}
		else if( g_scpt_PlayerAI.g_nItem_Missile_AIR <= 0 && _Type == 1 )
			PopUpShopMenu( 4 );
		
		
		
		if( g_scpt_PlayerAI.g_nItem_Missile_ZEUS > 0 && _Type == 2 )
		{	g_scpt_PlayerAI.Car_Touch_Ctrl( 3, _Val, _Type, 0 );	
			button2.label.text = g_scpt_PlayerAI.g_nItem_Missile_ZEUS.ToString();
		}
		else if( g_scpt_PlayerAI.g_nItem_Missile_ZEUS <= 0 && _Type == 2 )
			PopUpShopMenu( 5 );
		
		
		
	}
	
	void Act_Mine_KeyUp()
	{
		if( g_nPopUpMenuStage == 1 ) return;
	}
	
	/// <summary>
	/// Drops a mine (command 4) or opens shop item 1 when none are left; the label is refreshed
	/// either way.
	/// </summary>
	void Act_Mine_KeyDown()
	{
		if( g_nPopUpMenuStage == 1 ) return;
		
		if( !g_scpt_PlayerAI )	return;
		
		if( g_scpt_PlayerAI.g_nItem_Mine > 0 )
			g_scpt_PlayerAI.Car_Touch_Ctrl( 4, 0, 0, 0 );
		else
			PopUpShopMenu( 1 );
		
			
		button13.label.text = g_scpt_PlayerAI.g_nItem_Mine.ToString();
		
		
	}
	
	/// <summary>
	/// Asks each Missile-tagged object to delete itself and resets the camera FOV and UI. It also
	/// puts back the view setting saved in g_nPrev_View_Type and turns off traps. Then it reloads
	/// the scene that matches the current scene ID.
	/// </summary>
	void reStartGame()
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag( "Missile" );
		foreach (GameObject _obj in objs) {
			Missile _scp = _obj.GetComponent<Missile>();
			
			if( _scp )	_scp.ReqDel();
		}
		
		g_n_Show_FB_Profile_Pic          = 0;
		image34.setEnabled( false );
		button18.label.text = XML_Get_ITEM_Text( "button18", 0 );
		
		camfollow.CamFOV = 45;
		
		XML_DB.g_lis_GV_I[11].nValue = g_nPrev_View_Type;

		
		image13.setEnabled( false );
		image14.setEnabled( false );
		
		CreateTraps.g_b_Allow = false;
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text( "button16", 0 );
		
		string strSceneName = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].strLoadScene;

		Application.LoadLevel( strSceneName );

	}
	
	/// <summary>
	/// Spawns and configures all race cars. Index 0 is always the player; the other indexes are
	/// NPCs. The loop needs one spawn tag "Pos"+i and one line ID for every car.
	/// </summary>
	void Create_Cars()
	{
		// Cars are not spawned here in mode 10 or in the networked modes.
		if( XML_DB.g_lis_GV_I[50].nValue == 10 || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.IP || XML_DB.g_lis_GV_I[50].nValue == 25  ) return;
		XML_DB.g_lis_GV_I[11].nValue = 0;

		GameObject objPos;
		int i, nIDSel ;
		string[] strNPC_Car, strNPC_LineID;
		
		int nTarSceneID = gDat_Battle.g_s_nSceneID;
		int nCarID_NPC = 0;
		int nTarPos = -1;
		
		// Car count: 6 by default, 1 in mode 2, 2 in mode 3, and 2 in auto-run. In mode 1 the
		// count is then overridden per scene (4, 4, 5, 5, then 6); scenes past 7 keep the earlier
		// value.
		g_nTotalCar = 6;
		
		
		if( XML_DB.g_lis_GV_I[50].nValue == 2  )
		{	g_nTotalCar = 1;}
		else if( XML_DB.g_lis_GV_I[50].nValue == 3  )
		{	g_nTotalCar = 2;}
		
		
		if( g_b_AutoRun ) g_nTotalCar = 2;
		
		if( XML_DB.g_lis_GV_I[50].nValue == 1 )
		{
			switch( gDat_Battle.g_s_nSceneID )
			{
				case 0:	g_nTotalCar = 4;	break;
				case 1:	g_nTotalCar = 4;	break;
				case 2:	g_nTotalCar = 5;	break;
				case 3:	g_nTotalCar = 5;	break;
				case 4:	g_nTotalCar = 6;	break;
				case 5:	g_nTotalCar = 6;	break;
				case 6:	g_nTotalCar = 6;	break;
				case 7:	g_nTotalCar = 6;	break;
			}
		}
		
		
		if( nTarSceneID >= 0 &&  nTarSceneID < XML_DB.g_lis_Scene.Count	)
			for( i=0; i < g_nTotalCar ;i++ )
			{
				// Mode 2 spawns its single car at Pos5. In mode 3 the second car spawns at Pos5.
				objPos = GameObject.FindWithTag( "Pos" + i );
				if( XML_DB.g_lis_GV_I[50].nValue == 2  )
				{	objPos = GameObject.FindWithTag( "Pos5" );}
				if( XML_DB.g_lis_GV_I[50].nValue == 3 && i == 1 )
				{	objPos = GameObject.FindWithTag( "Pos5" );}
				
				Vector3 _pos = objPos.transform.position;
				Vector3 dir = new Vector3( 0, objPos.transform.eulerAngles.y, 0 );
				Quaternion quat = Quaternion.Euler(dir);
				
				string _str;
				int nSceneID = gDat_Battle.g_s_nSceneID;
				
				_pos.y += 1.0f;
				
				// NPC car IDs come from the scene's '_'-separated list, using entry i-1 for car i.
				// With "3_5_2", car 1 gets car ID 3.
				strNPC_Car = XML_DB.g_lis_Scene[nTarSceneID].NPC_Car.Split( '_' );

				if( i == 0 )
					nIDSel = g_nCarSel ;
				else
				{
					_str = strNPC_Car[i-1];
					nCarID_NPC = int.Parse( _str );
					
					
					// Mode 3 ignores the list and uses scene ID + 1, clamped to the last car
					// entry. Scene 1 gives car ID 2.
					if( XML_DB.g_lis_GV_I[50].nValue == 3  )
					{	nCarID_NPC = gDat_Battle.g_s_nSceneID+1;
						
						if( nCarID_NPC >= XML_DB.g_lis_Car.Count )
						{	nCarID_NPC = XML_DB.g_lis_Car.Count-1;	}
					}
					
					nIDSel = nCarID_NPC ;
				}

				string strPrefabCar = "PreFab/" + XML_DB.g_lis_Car[nIDSel].PreFabName;
				// When global 55 is 2 or less, the prefab name gets an "s" suffix and a different
				// prefab is loaded.
				if( XML_DB.g_lis_GV_I[55].nValue <= 2 ) strPrefabCar += "s";

				GameObject objCarPrefab = Resources.Load(strPrefabCar, typeof(GameObject)) as GameObject;
				
				gobjs_Car[i] = Instantiate(objCarPrefab, _pos, quat) as GameObject;

				// The name gets "ID<i>_" so cars can be told apart; only car 0 also gets "Player".
				gobjs_Car[i].name = gobjs_Car[i].name + "ID"+ i + "_";

				if( i == 0 ) 
				{gobjs_Car[i].name = gobjs_Car[i].name + "Player";
				}

				
				gDat_Battle.g_lis_gameobj.Add(gobjs_Car[i]);
				
				
				RCar2	_scp = gobjs_Car[i].GetComponent<RCar2>();
				g_list_scp_Player[i] = _scp;
				
				_scp.g_bClockWise         = gDat_Battle.g_st_bClockWise;
				_scp.g_nTotalCar          = g_nTotalCar;
				_scp.g_nCurID             = i;
				_scp.g_nRunStage          = 0;
				_scp.Set_Init_Rot( objPos.transform.eulerAngles.y );
				_scp.g_n_Car_Sel = nIDSel;
				_scp.nLine = i;
				_scp.g_bPlayerControl     = false;
				_scp.g_nSet_SW_Snd = XML_DB.g_lis_GV_I[13].nValue;
				_scp.g_nSet_SW_Vibra = XML_DB.g_lis_GV_I[15].nValue;
				_scp.SetCarKit_Sound_Flag ( XML_DB.g_lis_GV_I[13].nValue );
				
				// Laps come from the scene in mode 1, are 100 in mode 2 and 6 in mode 3. Auto-run
				// then forces 1.
				if( XML_DB.g_lis_GV_I[50].nValue == 1  )
				{
					_scp.g_nRace_TotalCircle = XML_DB.g_lis_Scene[nTarSceneID].Laps;
				}
				else
				if( XML_DB.g_lis_GV_I[50].nValue == 2  )
				{	_scp.g_nRace_TotalCircle = 100 ;}
				else
				if( XML_DB.g_lis_GV_I[50].nValue == 3  )
				{	_scp.g_nRace_TotalCircle = 6;}
				
				if( g_b_AutoRun ) _scp.g_nRace_TotalCircle = 1;
				
				
				_scp.g_nArmorDefend       = XML_DB.g_lis_Car[nIDSel].nArmor;
				_scp.g_nArmorDefendMax    = XML_DB.g_lis_Car[nIDSel].nArmor;
				
				if( i == 0 )
				{
					// From scene 16 up, the player's weapon is turned to match the view setting,
					// which was reset to 0 above.
					if( gDat_Battle.g_s_nSceneID >= 16 )
					{
						_scp.WeaponRot2View( XML_DB.g_lis_GV_I[11].nValue );
					}
					
					// The player's car takes its part levels and weapon levels from the saved data
					// of the selected car.
					_scp.g_PlayerControlType	= XML_DB.g_lis_GV_I[12].nValue;
					
					
					
					
					
					_scp.g_n_CS0_Color		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nColor;
					_scp.g_n_CS1_Engine		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Engine;
					_scp.g_n_CS2_Turbo		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Turbo;
					_scp.g_n_CS3_Gear		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Gears;
					_scp.g_n_CS4_Wheel		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Wheels;
					_scp.g_n_CS5_brake		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Brake;
					_scp.g_n_CS6_susp		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nL_Susp;
					
					_scp.g_nWD_L_Launcher 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Launcher;
					_scp.g_nWD_L_Rocket_G 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Rocket_SRKM_Ground;
					_scp.g_nWD_L_Rocket_A 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Rocket_SRKM_Sky;
					_scp.g_nWD_L_Rocket_Z 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Rocket_LRKM_Ground;
					_scp.g_nWD_L_Gun 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Gun;
					_scp.g_nWD_L_Mine 		= XML_DB.lis_CarData[ XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue ].nWD_L_Mine;
					
					// The setting maps 0..4 to a sensitivity of 2, 2.5, 3, 3.5 and 4; any other
					// value leaves it unchanged.
					switch( (int)XML_DB.g_lis_GV_I[60].nValue )
					{	case 0: g_f_Accel_Sensitive = 2f; break;
						case 1: g_f_Accel_Sensitive = 2.5f; break;
						case 2: g_f_Accel_Sensitive = 3; break;
						case 3: g_f_Accel_Sensitive = 3.5f; break;
						case 4: g_f_Accel_Sensitive = 4; break;
					}
					
				}
				else
				{
					int nStart, nEnd;
					
					int nMaxCarKit = 0;
					
					nMaxCarKit = XML_DB.Get_Max_CarDetail_Parts( 0 );
					int _n = (nMaxCarKit/(g_nTotalCar-1));
					// Integer Random.Range excludes its upper bound, so the colour is 0..max-1.
					nEnd = Mathf.FloorToInt( Random.Range( 0 , nMaxCarKit ) );
					
					nTarPos = nEnd;
					
					_scp.g_n_CS0_Color		= nEnd;
					
					
						// Each NPC part level is drawn from [car ID, min(part max, scene ID + 1)).
						// For example, scene 2 and car ID 1 with a part max of 5 give an end of 3,
						// so the level is 1 or 2.
						nStart = nIDSel;
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 1 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS1_Engine		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 2 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS2_Turbo		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 3 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS3_Gear		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 4 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS4_Wheel		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 5 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS5_brake		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_Max_CarDetail_Parts( 6 );
						if( nEnd > gDat_Battle.g_s_nSceneID+1 ) nEnd = gDat_Battle.g_s_nSceneID+1;
						_scp.g_n_CS6_susp		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
					
						// Weapon levels are drawn from 0 up to the item count, not including the
						// count.
						nStart = 0;
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 0, 0 );
						_scp.g_nWD_L_Launcher	= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 1, 0 );
						_scp.g_nWD_L_Rocket_G	= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 1, 1 );
						_scp.g_nWD_L_Rocket_A	= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 1, 2 );
						_scp.g_nWD_L_Rocket_Z	= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 2, 0 );
						_scp.g_nWD_L_Gun		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
						
						nEnd = XML_DB.Get_WeaponDetail_Item_Size( 3, 0 );
						_scp.g_nWD_L_Mine		= Mathf.FloorToInt( Random.Range( nStart , nEnd ) );
				}
				
				
				_scp.Update_Inside_Property();
				
				
				// Armor and control are written after Update_Inside_Property, so the car table
				// values are the ones left in place whatever that call set.
				_scp.g_nArmorDefend       = XML_DB.g_lis_Car[nIDSel].nArmor;
				_scp.g_nArmorDefendMax    = XML_DB.g_lis_Car[nIDSel].nArmor;
				_scp.g_nControl           = XML_DB.g_lis_Car[nIDSel].Control;
				
				
				
				// Every car gets large item stocks; car 0 has these replaced below by the saved
				// player stocks.
				_scp.g_nItem_Gun          = 10000;
				_scp.g_nItem_Speed        = 1000;
				_scp.g_nItem_Missile      = 1000;
				_scp.g_nItem_Mine         = 1000;
				_scp.g_nItem_Missile_AIR  = 1000;
				_scp.g_nItem_Missile_ZEUS = 1000;
				_scp.g_nItem_Shield       = 1110;
				_scp.g_nItem_Gun_S       = 1000;
				
				
				_scp.g_nGameMode = XML_DB.g_lis_GV_I[50].nValue;
				
				// Each car's track line comes from entry i of the scene's '_'-separated list,
				// parsed as a float; Init_Set_TargetPos runs only after it is set.
				strNPC_LineID = XML_DB.g_lis_Scene[nTarSceneID].Car_LineID.Split( '_' );
				_str = strNPC_LineID[i];
				_scp.g_fRaceTrackLineID = float.Parse( strNPC_LineID[i] );
				
				_scp.Init_Set_TargetPos();
				
				_scp.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID].AntiSODir;
				
				
				if( i == 0 )
				{	
					g_scpt_PlayerAI = _scp;
					
					label64.label.text = _scp.g_nArmorDefend.ToString();
					_scp.g_nItem_Gun		    = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue;
					_scp.g_nItem_Speed		= XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue;
					_scp.g_nItem_Missile	= XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue;	
					_scp.g_nItem_Mine		  = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue;
					_scp.g_nItem_Missile_AIR	= XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue;
					_scp.g_nItem_Missile_ZEUS	= XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue;
					_scp.g_nItem_Shield		= XML_DB.g_lis_GV_I[7].nValue;
					_scp.g_nItem_Gun_S		= XML_DB.g_lis_GV_I[10].nValue;
					_scp.g_bPlayerControl = true;
					
					_scp.g_PlayerControlType = XML_DB.g_lis_GV_I[12].nValue;
					
					
					// The main camera is pointed at the player's car.
					camfollow fllow = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
        			fllow.target = gobjs_Car[0].transform;
				}
			}
			// These run after the loop and depend on car 0 having set g_scpt_PlayerAI.
			Check_Missile_Trigger_allow();
			g_scpt_PlayerAI.g_bReqUIUpdate = true;
			
		// Driving type 0 blocks type selection and dims its button. Type 1 turns on auto-run, dims
		// the controls and cuts top speed to 90%. Type 2 allows selection and cuts top speed to
		// 85%.
		switch( (int)XML_DB.g_lis_GV_I[9].nValue )
		{
			case 0: g_b_DrivingTypeSelAllow = false; image24.opacity = 0.5f;             break;
			case 1: 
                    g_b_DrivingTypeSelAllow = false; 
		            g_scpt_PlayerAI.g_b_PlayerAutoRun = true;
			        image24.image = Resources.Load( "game/btn_auto_on"   ) as Texture;
					image6.opacity = 0.5f;
					image7.opacity = 0.5f;
		            image24.opacity = 0.5f; 
		            g_scpt_PlayerAI.g_CarCtrl.maxspeed *= 0.9f;
				break;
			case 2: 
                    g_b_DrivingTypeSelAllow = true; 
		            g_scpt_PlayerAI.g_CarCtrl.maxspeed *= 0.85f;
				break;
		}
		
		// In mode 2 the progress bar's maximum is the player's starting armor.
		if( XML_DB.g_lis_GV_I[50].nValue == 2  )
		{	progressBar1.max = g_scpt_PlayerAI.g_nArmorDefend;}
	}

}
