/*
 * Sets up and drives the race scene's HUD. Start builds the label and button lists and six-slot
 * picture sets, and InitG configures the HUD from the saved global integers in XML_DB.g_lis_GV_I,
 * many of them keyed on the mode value at index 50. The remaining methods update the HUD each time
 * they are called: the RPM needle and gear readout, minimap icons for single and multiplayer, and
 * AI speed balancing by rank. They also run a screenshot-and-share sequence whose stages pass
 * between Check_FB_Share and ResultMenu_Anim_Capture through the shared counters
 * g_n_Start_Screen_Capture, g_n_Facebook_Stage and g_nFB_Share_Status.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Fills g_lis_igui_lbl and g_lis_igui_btn with a fixed subset of the scene's labels and
	/// buttons; gaps in the numbering (for example label28, label33–50, button23–28) are left out.
	/// Start creates both lists just before calling this, so it must not run earlier.
	/// </summary>
	private	void Add_LabBtn_To_Bank()
	{
		g_lis_igui_lbl.Add( label1 );
		g_lis_igui_lbl.Add( label2 );
		g_lis_igui_lbl.Add( label3 );
		g_lis_igui_lbl.Add( label4 );
		g_lis_igui_lbl.Add( label5 );
		g_lis_igui_lbl.Add( label6 );
		g_lis_igui_lbl.Add( label7 );
		g_lis_igui_lbl.Add( label8 );
		g_lis_igui_lbl.Add( label9 );
		g_lis_igui_lbl.Add( label10 );
		g_lis_igui_lbl.Add( label11 );
		g_lis_igui_lbl.Add( label12 );
		g_lis_igui_lbl.Add( label13 );
		g_lis_igui_lbl.Add( label14 );
		g_lis_igui_lbl.Add( label15 );
		g_lis_igui_lbl.Add( label16 );
		g_lis_igui_lbl.Add( label17 );
		g_lis_igui_lbl.Add( label18 );
		g_lis_igui_lbl.Add( label19 );
		g_lis_igui_lbl.Add( label20 );
		g_lis_igui_lbl.Add( label21 );
		g_lis_igui_lbl.Add( label22 );
		g_lis_igui_lbl.Add( label23 );
		g_lis_igui_lbl.Add( label24 );
		g_lis_igui_lbl.Add( label25 );
		g_lis_igui_lbl.Add( label26 );
		g_lis_igui_lbl.Add( label27 );
		g_lis_igui_lbl.Add( label29 );
		g_lis_igui_lbl.Add( label30 );
		g_lis_igui_lbl.Add( label31 );
		g_lis_igui_lbl.Add( label32 );
		g_lis_igui_lbl.Add( label51 );
		g_lis_igui_lbl.Add( label52 );
		g_lis_igui_lbl.Add( label53 );
		g_lis_igui_lbl.Add( label54 );
		g_lis_igui_lbl.Add( label55 );
		g_lis_igui_lbl.Add( label56 );
		g_lis_igui_lbl.Add( label57 );
		g_lis_igui_lbl.Add( label58 );
		g_lis_igui_lbl.Add( label59 );
		g_lis_igui_lbl.Add( label60 );
		g_lis_igui_lbl.Add( label61 );
		g_lis_igui_lbl.Add( label62 );
		g_lis_igui_lbl.Add( label63 );
		g_lis_igui_lbl.Add( label65 );
		g_lis_igui_lbl.Add( label66 );
		g_lis_igui_lbl.Add( label67 );
		g_lis_igui_lbl.Add( label68 );
		g_lis_igui_lbl.Add( label69 );

		g_lis_igui_btn.Add( button1 );
		g_lis_igui_btn.Add( button2 );
		g_lis_igui_btn.Add( button3 );
		g_lis_igui_btn.Add( button4 );
		g_lis_igui_btn.Add( button5 );
		g_lis_igui_btn.Add( button6 );
		g_lis_igui_btn.Add( button7 );
		g_lis_igui_btn.Add( button8 );
		g_lis_igui_btn.Add( button9 );
		g_lis_igui_btn.Add( button10 );
		g_lis_igui_btn.Add( button11 );
		g_lis_igui_btn.Add( button12 );
		g_lis_igui_btn.Add( button13 );
		g_lis_igui_btn.Add( button14 );
		g_lis_igui_btn.Add( button15 );
		g_lis_igui_btn.Add( button16 );
		g_lis_igui_btn.Add( button17 );
		g_lis_igui_btn.Add( button18 );
		g_lis_igui_btn.Add( button19 );
		g_lis_igui_btn.Add( button20 );
		g_lis_igui_btn.Add( button21 );
		g_lis_igui_btn.Add( button22 );
		g_lis_igui_btn.Add( button29 );
		g_lis_igui_btn.Add( button30 );
		g_lis_igui_btn.Add( button31 );
	}

	private void InitG()
	{
		// Copies the selected car from the saved globals; the other index-based reads below use
		// raw numbers and are kept as they stand.
		g_nCarSel = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;

		XML_DB.g_lis_GV_I[11].nValue = 0;

		// Shows image23 at full opacity and scale and image44 dimmed and shrunk to 80%, so only
		// one of the pair looks active.
		image23.opacity = 1.0f;
		image44.opacity = 0.5f;
		image23.setScale(1.0f);
		image44.setScale(0.8f);

		g_nAntiSlipOut = XML_DB.g_lis_GV_I[34].nValue;

		// Mode 2 turns on the progress bar at 500 and hides label1 and the icons image16–image21,
		// leaving only image15 on the map. Mode 3 hides image17–image21, and the networked modes
		// (BT, IP or 25) disable button4 and button14.
		if( XML_DB.g_lis_GV_I[50].nValue == 2 )
		{
			progressBar1.setEnabled( true );
			progressBar1.value = 500f;
			label1.setEnabled(false);
			image16.setEnabled(false);
			image17.setEnabled(false);
			image18.setEnabled(false);
			image19.setEnabled(false);
			image20.setEnabled(false);
			image21.setEnabled(false);
		}
		else if( XML_DB.g_lis_GV_I[50].nValue == 3 )
		{
			image17.setEnabled(false);
			image18.setEnabled(false);
			image19.setEnabled(false);
			image20.setEnabled(false);
			image21.setEnabled(false);
		}
		else if( XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.IP || XML_DB.g_lis_GV_I[50].nValue == 25 )
		{
			button4.setEnabled(false);
			button14.setEnabled(false);
		}

		// Both arrays have seven slots, matching the seven map icons image15–image21 handled in
		// the minimap methods.
		gobjs_Car = new GameObject[7];
		g_list_scp_Player	= new RCar2[7];

		button10.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue.ToString();
		button11.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue.ToString();
		button12.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue.ToString();

		Language_Update();

		Update_Direct_Button_Change();

		Update_Direct_Label_Change();

		if( XML_DB.g_lis_GV_I[50].nValue == 1 )
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18",0);
		}
		else if( XML_DB.g_lis_GV_I[50].nValue == 2 )
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18",1);
			label17.label.text = XML_Get_ITEM_Text("LB_T_18",2);
		}
		else if( XML_DB.g_lis_GV_I[50].nValue == 3 )
		{
			label17.label.text = XML_Get_ITEM_Text("LB_T_18",2);
		}

		g_n_Facebook_Stage	= 0;

		button16.label.text = XML_Get_ITEM_Text("button16",0);
		button18.label.text = XML_Get_ITEM_Text("button18",0);
		button20.label.text = XML_Get_ITEM_Text("button20", XML_DB.g_lis_GV_I[60].nValue );
		// The stored value is one-based here, so a saved 1 selects text entry 0.
		button22.label.text = XML_Get_ITEM_Text("button22", XML_DB.g_lis_GV_I[59].nValue - 1);
		button28.label.text = XML_Get_ITEM_Text("button28", XML_DB.g_lis_GV_I[61].nValue );

		// A value of 1 dims image6 to half opacity; any other value shows it fully.
		if( XML_DB.g_lis_GV_I[61].nValue == 1 )
		{
			image6.opacity = 0.5f;
		}
		else
		{
			image6.opacity = 1.0f;
		}

		// Incremented on every call of InitG; nothing here resets it.
		XML_DB.g_lis_GV_I[53].nValue++;

		if( XML_DB.g_lis_GV_I[50].nValue == 10 )
		{
			g_nBattleStartCountDownStage = 20;
		}

		// Scene IDs are zero-based, so scene 0 is shown as 1.
		label62.label.text	= XML_Get_ITEM_Text("label62",0) + " : " + (gDat_Battle.g_s_nSceneID + 1); 
		label62.setEnabled(true);

		if( XML_DB.g_lis_GV_I[14].nValue == 1 )
		{
			bgmMusic.Play();
			bgmMusic.loop 		= true;
		}

		// Picks the control-scheme icon; values other than 0, 1 or 2 leave image32 unchanged.
		switch( (int)XML_DB.g_lis_GV_I[12].nValue )
		{
			case 0:
				image32.image   = Resources.Load( "control/ctrl_touch" ) as Texture;
				break;

			case 1:
				image32.image   = Resources.Load( "control/ctrl_accel" ) as Texture;
				break;

			case 2:
				image32.image   = Resources.Load( "control/ctrl_moga" ) as Texture;
				break;
		}
	}

	void Start()
	{
		// Caps the frame rate at 30 and resets the time scale to 1, so the scene starts unpaused
		// whatever state the time scale was left in.
		Application.targetFrameRate = 30;
		Time.timeScale		= 1.0f;

		welvitra_fb_work.g_n_loginFail	= 0;
		// Screen-sized RGB texture without mipmaps, allocated once and kept in a field.
		tex_ScreenCapture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		// Both lists must exist before Add_LabBtn_To_Bank adds to them, or that call throws
		// NullReferenceException.
		g_lis_igui_lbl			= new List<iGUILabel>();
		g_lis_igui_btn			= new List<iGUIButton>();

		Add_LabBtn_To_Bank();

		// Only container1 and container4 start visible; the rest stay hidden until other code
		// enables them.
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container4.setEnabled(true);
		container5.setEnabled(false);
		container6.setEnabled(false);
		container7.setEnabled(false);
		container8.setEnabled(false);
		container9.setEnabled(false);

		g_f_Open_FadeOutRate = 2;

		g_lis_Lang						= new List<clsLang>();

		root1.dynamicFontResizing = true;

		image13.setEnabled(false);
		image14.setEnabled(false);

		g_lis_GGSGUIItems = new List<clsGGSGUIItems>();

		// Creates six empty slot objects, binds each to one of image60–image65 by index, then
		// hides them all.
		for( int i = 0 ; i < 6 ; i++ )
		{
			clsGGSGUIItems	Obj = new clsGGSGUIItems();

			g_lis_GGSGUIItems.Add( Obj );
		}

		g_lis_GGSGUIItems[0].img_Pic = image60;
		g_lis_GGSGUIItems[1].img_Pic = image61;
		g_lis_GGSGUIItems[2].img_Pic = image62;
		g_lis_GGSGUIItems[3].img_Pic = image63;
		g_lis_GGSGUIItems[4].img_Pic = image64;
		g_lis_GGSGUIItems[5].img_Pic = image65;
		for( int i = 0 ; i < g_lis_GGSGUIItems.Count ; i++ )
		{
		    g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
		}

		g_lis_ResultGUIItems = new List<clsResultGUIItems>();

		// The six result rows each bind a picture, a name label and a score label at the same
		// index, for example row 0 is image67, label39 and label45. All are hidden and blanked at
		// start.
		for( int i = 0 ; i < 6 ; i++ )
		{
			clsResultGUIItems	Obj = new clsResultGUIItems();
			g_lis_ResultGUIItems.Add( Obj );
		}

		g_lis_ResultGUIItems[0].img_Pic = image67;
		g_lis_ResultGUIItems[1].img_Pic = image68;
		g_lis_ResultGUIItems[2].img_Pic = image69;
		g_lis_ResultGUIItems[3].img_Pic = image70;
		g_lis_ResultGUIItems[4].img_Pic = image71;
		g_lis_ResultGUIItems[5].img_Pic = image72;

		g_lis_ResultGUIItems[0].lblName = label39;
		g_lis_ResultGUIItems[1].lblName = label40;
		g_lis_ResultGUIItems[2].lblName = label41;
		g_lis_ResultGUIItems[3].lblName = label42;
		g_lis_ResultGUIItems[4].lblName = label43;
		g_lis_ResultGUIItems[5].lblName = label44;

		g_lis_ResultGUIItems[0].lblScore = label45;
		g_lis_ResultGUIItems[1].lblScore = label46;
		g_lis_ResultGUIItems[2].lblScore = label47;
		g_lis_ResultGUIItems[3].lblScore = label48;
		g_lis_ResultGUIItems[4].lblScore = label49;
		g_lis_ResultGUIItems[5].lblScore = label50;

		for( int i = 0 ; i < g_lis_ResultGUIItems.Count ; i++ )
		{
		    g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
		    g_lis_ResultGUIItems[i].lblName.label.text		= string.Empty;
		    g_lis_ResultGUIItems[i].lblScore.label.text		= string.Empty;
		}

	}

	void Meter_update()
	{
		// Returns early until a player AI script exists, and skips everything while it has no car
		// controller.
		if( !g_scpt_PlayerAI ) return;
		if( g_scpt_PlayerAI.g_CarCtrl )
		{
			// Maps engine RPM to a 0–180 degree needle. For example min 1000, max 6000 and RPM
			// 4000 give (4000 − 666.7) / 7000 ≈ 0.476, or about 86°; Mathf.Lerp clamps the
			// fraction to 0–1.
			RPMNeedleRotation = Mathf.Lerp(0, 180, ((g_scpt_PlayerAI.g_CarCtrl.EngineRPM - (g_scpt_PlayerAI.g_CarCtrl.minEngineRPM / 1.5f))/(g_scpt_PlayerAI.g_CarCtrl.maxEngineRPM+g_scpt_PlayerAI.g_CarCtrl.minEngineRPM)));
			// Speed 0–240 maps to −18°..210°; speed 120 gives −18 + 0.5 × 228 = 96°.
			KMHNeedleRotation = Mathf.Lerp(-18, 210, g_scpt_PlayerAI.g_CarCtrl.speed/240);

			// Moves the shown needle a fraction deltaTime × 2 of the remaining gap toward the
			// target each call, about 6.7% at 30 fps, so it swings smoothly rather than jumping.
			smoothedNeedleRotation = Mathf.Lerp(smoothedNeedleRotation, RPMNeedleRotation, Time.deltaTime*2);
			image79.setRotation(smoothedNeedleRotation);
			label63.label.text = Mathf.CeilToInt(g_scpt_PlayerAI.g_CarCtrl.EngineRPM).ToString();

			// Any front-left wheel rpm above −10 counts as forward and shows the zero-based gear
			// plus one (gear 0 shows "1"). A faster backward spin shows "R".
			if (g_scpt_PlayerAI.g_CarCtrl.FrontLeftWheelCollider.rpm > -10f)
			{
				label64.label.text = (g_scpt_PlayerAI.g_CarCtrl.currentGear + 1).ToString();
			}
			else
			{
				label64.label.text = "R";
			}
		}
	}

	void MapPos_update()	//For Single Player
	{
		// Mode values 10 and above skip the single-player minimap.
		if( XML_DB.g_lis_GV_I[50].nValue >= 10 ) return;
		Rect		rcPlayer;	//Absolute Player

		float		t_x;
		float		t_y;

		Vector2		vtTmp; vtTmp = new Vector2();

		// Assigned before the loop so rcPlayer is definitely assigned for the compiler; only
		// indices 0–6 have a case.
		rcPlayer = image15.getAbsoluteRect();

		// Reads gobjs_Car[i] for every car, so g_nTotalCar above the array size of seven would
		// throw IndexOutOfRangeException.
		for( int i	= 0 ;i < g_nTotalCar ; i++ )
		{
			switch( i )	//Get Player Rect Ref
			{
				case 0:
					rcPlayer = image15.getAbsoluteRect();
					break;
				case 1:
					rcPlayer = image16.getAbsoluteRect();
					break;
				case 2:
					rcPlayer = image17.getAbsoluteRect();
					break;
				case 3:
					rcPlayer = image18.getAbsoluteRect();
					break;
				case 4:
					rcPlayer = image19.getAbsoluteRect();
					break;
				case 5:
					rcPlayer = image20.getAbsoluteRect();
					break;
				case 6:
					rcPlayer = image21.getAbsoluteRect();
					break;
			}

			// World x and z are scaled into map pixels; z becomes screen y.
			t_x	= gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
			t_y	= gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;

			rcPlayer.x	= t_x;
			rcPlayer.y	= t_y;

			// Mirrors x, offsets both axes from the map centre and subtracts half the icon size so
			// the icon is centred on the car. For example x 100, ratio 0.5, centre 200 and width
			// 20 give −50 + 200 − 10 = 140.
			vtTmp.x		= -rcPlayer.x + g_fMap_Mid_X - (rcPlayer.width/2);
			vtTmp.y		= rcPlayer.y + g_fMap_Mid_Y - (rcPlayer.height/2);

			switch( i )	//Set Player Image Pos
			{
				case 0:
					image15.setPosition(vtTmp);
					break;
				case 1:
					image16.setPosition(vtTmp);
					break;
				case 2:
					image17.setPosition(vtTmp);
					break;
				case 3:
					image18.setPosition(vtTmp);
					break;
				case 4:
					image19.setPosition(vtTmp);
					break;
				case 5:
					image20.setPosition(vtTmp);
					break;
				case 6:
					image21.setPosition(vtTmp);
					break;
			}
		}
	}

	void MapPos_update_Multi()	//For Multi Player
	{
		// Runs only in the networked modes (BT, IP or 25), the same set InitG checks.
		if( XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.BT && XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.IP && XML_DB.g_lis_GV_I[50].nValue != 25 ) return;
		Rect		rcPlayer;	//Absolute Player

		float		t_x;
		float		t_y;

		Vector2		vtTmp; vtTmp = new Vector2();

		rcPlayer = image15.getAbsoluteRect();

		// The room member index picks the map icon, so members 0–6 use image15–image21. Members
		// that are unused or whose status is not 2 keep their icon where it was.
		for( int i	= 0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++ )
		{
			if( NetCoreWork.g_lis_RoomMemeber[i].bUse == true && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse == true )
			{
				switch( i )	//Get Player Rect Ref
				{
					case 0:
						rcPlayer = image15.getAbsoluteRect();
						break;
					case 1:
						rcPlayer = image16.getAbsoluteRect();
						break;
					case 2:
						rcPlayer = image17.getAbsoluteRect();
						break;
					case 3:
						rcPlayer = image18.getAbsoluteRect();
						break;
					case 4:
						rcPlayer = image19.getAbsoluteRect();
						break;
					case 5:
						rcPlayer = image20.getAbsoluteRect();
						break;
					case 6:
						rcPlayer = image21.getAbsoluteRect();
						break;
				}

				t_x	= NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.x * g_fMap_Mid_X_Ratio;
				t_y	= NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.z * g_fMap_Mid_Y_Ratio;

				rcPlayer.x	= t_x;
				rcPlayer.y	= t_y;

				vtTmp.x		= -rcPlayer.x + g_fMap_Mid_X - (rcPlayer.width/2);
				vtTmp.y		= rcPlayer.y + g_fMap_Mid_Y - (rcPlayer.height/2);

				switch( i )	//Set Player Image Pos
				{
					case 0:
						image15.setPosition(vtTmp);
						break;
					case 1:
						image16.setPosition(vtTmp);
						break;
					case 2:
						image17.setPosition(vtTmp);
						break;
					case 3:
						image18.setPosition(vtTmp);
						break;
					case 4:
						image19.setPosition(vtTmp);
						break;
					case 5:
						image20.setPosition(vtTmp);
						break;
					case 6:
						image21.setPosition(vtTmp);
						break;
				}
			}
		}
	}

	void Sim_Keyboard()
	{
	}

	void Monitor_CPU_Car_Speed( int	_PlayerRank )
	{
		// Balancing starts only once the player's last set block passes half the waypoint list
		// (with 40 waypoints, block 21 or later) and stays on after that.
		if( g_b_Monitor_Speed_Start == false )
		{
			if (g_scpt_PlayerAI.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
			{
				g_b_Monitor_Speed_Start	= true;
			}
		}
		else
		{
			bool	bApply	= false;
			float	fApplyRate	= 1.0f;

			// Works like a two-state switch with a gap. A rank below 2 sets every AI car's rate to
			// 1.5, a rank above 3 sets it to 0.9, and ranks 2–3 keep the current state. Each
			// switch writes the rate once, and a state value other than −1 or 1 never applies
			// anything.
			if( g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2 )	//Player Too Ahead
			{
				g_n_CPU_CAR_Speed	= 1;
				bApply	= true;
				fApplyRate	= 1.5f;
			}
			else if( g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3 )	//Player Too Behind
			{
				g_n_CPU_CAR_Speed	= -1;
				bApply	= true;
				fApplyRate	= 0.9f;
			}

			if( bApply == true )
			{
				// Slot 0 is skipped; slots from 1 up to g_nTotalCar − 1 are treated as AI cars.
				for( int i = 1 ; i < g_nTotalCar ; i++ )//1=>AI 
				{
					g_list_scp_Player[i].g_f_CPU_Car_Speed_T2	= fApplyRate;
				}
			}
		}
	}

	void Check_FB_Share()
	{
		// Does nothing while sharing is hidden or an advert counter is above zero.
		if( XML_DB.g_b_Hide_Game_FB == true ) return;

		if( g_n_AdvShow > 0 ) return;

		// The stage checks below are separate ifs, not an else chain, so a stage set earlier in
		// the same call is handled later in that call. For example, leaving 999 after 0.1 s sets
		// 10, and the progress block runs at once.
		if( g_n_Start_Screen_Capture == 999 )
		{
			g_f_WaitTimeShowPreview	+= Time.deltaTime;
			if( g_f_WaitTimeShowPreview > 0.1f )
			{
				g_f_WaitTimeShowPreview	= 0;
				g_n_Start_Screen_Capture	= 10;
				label23.setEnabled(true);
			}
		}

		// Stage 1 waits one extra call before stage 2 hides label23 and requests the screenshot,
		// then moves to 999.
		if( g_n_Start_Screen_Capture == 1 )
		{
			g_n_Start_Screen_Capture	= 2;
		}
		else if( g_n_Start_Screen_Capture == 2 )
		{
			label23.label.text		= XML_Get_ITEM_Text("label23",1);
			label23.setOpacity(1.0f);
			label23.setEnabled(false);
			Application.CaptureScreenshot(screenshotFilename);
			g_n_Start_Screen_Capture	= 999;
		}

		if( g_n_Start_Screen_Capture == 10 )
		{
			// Progress over a 0.2 s window; 0.1 s elapsed shows 50%. Stage 10 then ends, sets
			// g_n_Facebook_Stage to 1 and zeroes the frame count that ResultMenu_Anim_Capture uses
			// to load the file.
			int	nP	= (int)( ( g_f_CapturingTime * 100)  / 0.2f );
			label23.label.text	= XML_Get_ITEM_Text("label23",1) + " ( " + nP + " %)";

			g_f_CapturingTime	+= Time.deltaTime;
			if( g_f_CapturingTime > 0.2f )
			{
				g_f_CapturingTime	= 0;
				g_n_Start_Screen_Capture	= 0;
				g_n_Facebook_Stage	= 1;
				g_nScreenCapture_TimeCount	= 0;
			}
		}

		// While the post is pending, the label cycles through 0–5 trailing dots, from g_nWaitDot %
		// 6 (14 gives 2 dots). A login failure replaces the text and unlocks the button.
		if( g_nFB_Share_Status == 1 )
		{
			if( welvitra_fb_work.g_n_imagepost != 1 && welvitra_fb_work.g_n_imagepostfail != 10 )
			{
				g_nWaitDot++;
				int nDotC	= g_nWaitDot % 6;

				button16.label.text	= XML_Get_ITEM_Text("button16",6);

				for( int i = 0 ; i < nDotC ; i++ )
				{
					button16.label.text += ".";
				}

				if( welvitra_fb_work.g_n_loginFail == 1 )
				{
					button16.label.text	= XML_Get_ITEM_Text("button16",8);
					button16.passive	= false;	//unlock button
				}
			}
		}

		if( g_nFB_Share_Status == 1 )
		{
			if( welvitra_fb_work.g_n_imagepostfail == 10 )
			{
				g_nWaitDot++;
				int nDotC	= g_nWaitDot % 6;
				button16.label.text	= XML_Get_ITEM_Text("button16",7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";

				for( int i = 0 ; i < nDotC ; i++ )
				{
					button16.label.text += ".";
				}
			}
		}

		if( g_nFB_Share_Status == 1 )
		{
			// A reported failure is marked 10 before retrying, so the retry is sent once per
			// failure report while the label counts the attempts.
			if( welvitra_fb_work.g_n_imagepostfail == 1 )
			{
				welvitra_fb_work.g_n_imagepostfail = 10;
				Publish_Image_On_Facebook();
				g_n_FB_Fail_Post_Count++;
				button16.label.text	= XML_Get_ITEM_Text("button16",7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";

			}
		}

		// On success this locks and hides both share buttons, raises four saved counters and saves
		// them. It then starts the done-message fade with status 2.
		if( g_nFB_Share_Status == 1 && welvitra_fb_work.g_n_imagepost == 1 )
		{
			button16.passive	= true;	//lock button
			button16.setEnabled(false);
			button18.setEnabled(false);

			g_n_FB_Fail_Post_Count	= 0;

			g_nFB_Share_Status	= 2;
			welvitra_fb_work.g_n_imagepost	= 2;
			g_n_Start_Screen_Capture	= 0;

			XML_DB.g_lis_GV_I[21].nValue++;
			XML_DB.g_lis_GV_I[23].nValue++;
			XML_DB.g_lis_GV_I[28].nValue++;
			XML_DB.g_lis_GV_I[47].nValue++;
			XML_DB.GV_Save();

			g_f_FB_ShareDone_Opacity	= 0.0f;

			label23.setOpacity(0.0f);
			label23.setEnabled(true);
		}
		else if( g_nFB_Share_Status == 2 )
		{
			// Opacity rises 0.1 per call: label23 fades in over about 10 calls, and the countdown
			// t = (2 − opacity) × 10 runs from 19 down. Past 2.0, after about 20 calls, the
			// message hides and the button unlocks at status 3.
			g_f_FB_ShareDone_Opacity += 0.1f;
			if( g_f_FB_ShareDone_Opacity < 1.0f )
			{
				label23.setOpacity(g_f_FB_ShareDone_Opacity);
			}
			else
			{
				label23.setOpacity(1.0f);
			}
			button16.setEnabled(false);
			button18.setEnabled(false);

			int	t = (int)( (2.0f - g_f_FB_ShareDone_Opacity) * 10f );

			button16.label.text = XML_Get_ITEM_Text("button16",0) + "(" + t.ToString() + ")";

			if( g_f_FB_ShareDone_Opacity > 2.0f )
			{
				g_nFB_Share_Status	= 3;
				label23.setOpacity(0.0f);
				label23.setEnabled(false);
				button16.passive	= false;	//unlock button
				button16.label.text = XML_Get_ITEM_Text("button16",0);
			}
		}
	}

	void Editor_Input()
	{
	}

	void InitPlaySet()
	{
		if( g_bInitPlay == true )
		{
			g_bInitPlay = false;

			Create_Cars();

			Create_Cars_Mode10();

			Create_Cars_Mode15();

			Update_Image_PosMap();

			string[]	aToken;
			int	nSid	= gDat_Battle.g_s_nSceneID;

			if( XML_DB.g_lis_GV_I[50].nValue == 2 )
			{
				aToken	= XML_DB.g_lis_Scene[nSid].PrizeType1.Split('_');

				g_nTg_Dist		= int.Parse(aToken[0]);
				g_nTg_Award	= int.Parse(aToken[1]);
			}
			else if( XML_DB.g_lis_GV_I[50].nValue == 3 )
			{
				aToken	= XML_DB.g_lis_Scene[nSid].PrizeType2.Split('_');
				g_nTg_Dist		= int.Parse(aToken[0]);
				g_nTg_Award	= int.Parse(aToken[1]);
			}
		}
	}

	void Arrow_Anim()
	{
	}

	void AndroidSpecKey()
	{
	}

	void ResultMenu_Anim_Capture()
	{
		// Runs only while container2 is enabled.
		if( container2.enabled == true )
		{
			// Pulses image27. The value climbs 0.05 per call and drives the scale from 0.2 up to
			// 1.0 over 16 calls, then the scale holds at 1 until the value passes 2.5 and resets
			// to 0.2.
			g_f_Anim_Opacity += 0.05f;

			if( g_f_Anim_Opacity > 2.5f )
				g_f_Anim_Opacity	= 0.2f;

			if( g_f_Anim_Opacity < 1.0f )
				image27.setScale(g_f_Anim_Opacity);
			else
				image27.setScale(1.0f);

			// Holds full scale while a capture stage is active, so the image appears full size in
			// the capture.
			if( g_n_Start_Screen_Capture > 0 )
				image27.setScale(1.0f);

			g_nScreenCapture_TimeCount++;

			// After stage 10 hands over, label23 shows at frame 10 and the saved screenshot is
			// loaded after frame 30. The gap gives the screenshot request time to write its file
			// before it is read.
			if( g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 10 )
			{
				label23.setOpacity(1.0f);
				label23.setEnabled(true);
			}

			if( g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 30 )
			{
				label23.setOpacity(0.0f);
				label23.setEnabled(false);

				g_n_Facebook_Stage	= 2;

				button16.passive	= false;	//unlock button

				string filePath = Application.persistentDataPath + "/" + screenshotFilename;

				// ReadAllBytes throws if the screenshot file is not yet at this path. LoadImage
				// replaces the 4×4 placeholder size with the decoded image's size.
				byte [] fileData		= System.IO.File.ReadAllBytes(filePath);
				Texture2D tex			= new Texture2D(4, 4);
				tex.LoadImage(fileData);

				image33.image			= tex;
				image33.setEnabled(true);

				g_n_Facebook_logon_status = 1;
				button16.label.text	= XML_Get_ITEM_Text("button16",5);
			}
		}
	}

	void Check_Missile_Trigger_allow()
	{
	}
}
