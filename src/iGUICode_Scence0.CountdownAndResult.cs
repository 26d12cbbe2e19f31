/*
 * Runs the pre-race countdown, the in-race HUD and the end-of-race results screen for this scene.
 * Three countdown variants exist. CountDown runs offline on its own accumulated Time.deltaTime
 * timer. CountDown_Bluetooth reacts to NetCoreWork.g_n_CountDown codes, which the server side
 * (g_n_Server == 1) also schedules and sends through S2A_CountDown. CountDown_TimeBlock reacts to
 * g_scpt_PlayerAI.g_nTimeCountDown. Each shows 3, 2 and 1 through image11, then calls RunStart(1)
 * on every car, sets g_nBattleStart to 1, enables traps and animates image12;
 * g_nBattleStartCountDownStage reaching 9 ends the countdown. During the race, Racing_Menu_Info,
 * SpeedUP_Menu_Effect and Running_diff_mode refresh labels, boost visuals, rank and g_bWin, and
 * once the player car's g_bRun is false Result_Mode fills the results panel, stores best scores
 * and awards, and saves.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public partial class iGUICode_Scence0 : MonoBehaviour
{
	//藍芽連線控制
	void CountDown_Bluetooth()
	{
		// Only the networked modes run this: XML_DB.g_lis_GV_I[50] equal to TCP_TYPE.BT,
		// TCP_TYPE.IP or 25; any other value returns at once.
		if (XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.BT && XML_DB.g_lis_GV_I[50].nValue != (int)NetCoreWork.TCP_TYPE.IP && XML_DB.g_lis_GV_I[50].nValue != 25)
			return;
		//client
		if( NetCoreWork.g_n_CountDown == 5 ){
			// Each received code n is handled once and then rewritten to n+10 (5 becomes 15),
			// which no branch matches, so repeated calls do nothing until the next code arrives.
			// Code 5 lets the opening show and the camera run.
			this.g_b_OpenShow_Allow = true;
			camfollow.g_b_RunAllow = true;//車開始跑
			NetCoreWork.g_n_CountDown = 15;
			for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
				RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
				sc_pt_RCar2.RunStart(0);
			}
		}else if( NetCoreWork.g_n_CountDown == 3 ){//倒數開始
			// Code 3 shows the "3" image at full opacity, fades it and plays sound 0; cars still
			// get RunStart(0), as on every step before code 0.
			NetCoreWork.g_n_CountDown = 13;
			image11.setEnabled(true);
			image11.setOpacity(1);
			image11.image = (Texture) Resources.Load ("game/CoutDown_3");
			image11.fadeTo(0, 1);
			XML_DB.SndEffect_Play(0);
			for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
				RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
				sc_pt_RCar2.RunStart(0);
			}
		}else if( NetCoreWork.g_n_CountDown == 2 ){
			NetCoreWork.g_n_CountDown = 12;
			image11.setOpacity(1);
			image11.image = (Texture) Resources.Load ("game/CoutDown_2");
			image11.fadeTo(0, 1);
			XML_DB.SndEffect_Play(1);
			for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
				RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
				sc_pt_RCar2.RunStart(0);
			}
		}else if( NetCoreWork.g_n_CountDown == 1 ){
			NetCoreWork.g_n_CountDown = 11;
			image11.setOpacity(1);
			image11.image = (Texture) Resources.Load ("game/CoutDown_1");
			image11.fadeTo(0, 1);
			XML_DB.SndEffect_Play(2);
			for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
				RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
				sc_pt_RCar2.RunStart(0);
			}
		}else if( NetCoreWork.g_n_CountDown == 0 ){
			// Code 0 is the start: every car gets RunStart(1), traps are allowed and image12 is
			// scaled up and faded. g_nBattleStart is set inside the loop, so it stays 0 if
			// g_nTotalCar is 0.
			NetCoreWork.g_n_CountDown = 10;
			for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
				RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
				sc_pt_RCar2.RunStart(1);
				this.g_nBattleStart = 1;//遊戲開始
			}
			CreateTraps.g_b_Allow = true;
			image11.setEnabled(false);
			image12.setEnabled(true);
			image12.setOpacity(1.0f);
			image12.setScale(1.0f);
			image12.fadeTo(0, 1);
			image12.scaleTo(3.0f, 1);	
			XML_DB.SndEffect_Play(3);
		}else if( NetCoreWork.g_n_CountDown == 8 ){
			// Code 8 follows the start and only hides the start image.
			image12.setEnabled(false);
			NetCoreWork.g_n_CountDown = 18;
		}

		// Clients stop here and just react to received codes; only the server goes on to time and
		// broadcast them.
		if( NetCoreWork.g_n_Server != 1 )//下面是伺服器控制倒數
			return;
		
		// Server schedule on accumulated seconds. Each window also checks the stage, so each code
		// is sent once: 2–3s sends 5, 4–5s sends 3, 5–6s sends 2, 6–7s sends 1, 7–8s sends 0 and
		// jumps the stage to 8. Past 10s at stage 8 it sends 8.
		if( this.g_nBattleStart == 0 && this.g_nBattleStartCountDownStage < 9 ){
			this.g_nPlayerMoveDir = 0;
			this.g_fBattleStartCountDown = this.g_fBattleStartCountDown + Time.deltaTime;
			//小於開始時間就都不動

			if( this.g_fBattleStartCountDown >= 2.0f && this.g_fBattleStartCountDown < 3.0f ){
				if( this.g_nBattleStartCountDownStage == 0 ){
					NetCoreWork.S2A_CountDown(5);
					this.g_nBattleStartCountDownStage = 1;
				}
			}else if( this.g_fBattleStartCountDown >= 4.0f && this.g_fBattleStartCountDown < 5.0f ){
				if( this.g_nBattleStartCountDownStage == 1 ){
					NetCoreWork.S2A_CountDown(3);
					this.g_nBattleStartCountDownStage = 2;
				}
			}
			
			if( this.g_fBattleStartCountDown > 5.0f && this.g_fBattleStartCountDown < 6.0f ){
				if( this.g_nBattleStartCountDownStage == 2 ){
					NetCoreWork.S2A_CountDown(2);
					this.g_nBattleStartCountDownStage = 3;
				}
				// This texture assignment runs on every call inside the 5–6s window, not only when
				// the stage advances.
				image11.image = (Texture) Resources.Load ("game/CoutDown_2");
			}else if( this.g_fBattleStartCountDown > 6.0f && this.g_fBattleStartCountDown < 7.0f ){
				if( this.g_nBattleStartCountDownStage == 3 ){
					NetCoreWork.S2A_CountDown(1);
					this.g_nBattleStartCountDownStage = 4;
				}
			}else if( this.g_fBattleStartCountDown > 7.0f && this.g_fBattleStartCountDown < 8.0f ){
				if( this.g_nBattleStartCountDownStage == 4 ){
					NetCoreWork.S2A_CountDown(0);
					this.g_nBattleStartCountDownStage = 8;
				}
			}else if( this.g_fBattleStartCountDown > 10.0f && this.g_nBattleStartCountDownStage == 8 ){
				NetCoreWork.S2A_CountDown(8);
				// Stage 9 fails the outer condition, so the server schedule stops for good.
				this.g_nBattleStartCountDownStage = 9;//倒數完成狀態
			}
		}
		
	}

	//runstart 1=出發
	void CountDown()
	{
		// Offline countdown; skipped when the value at g_lis_GV_I[50] is 10 or more.
		if (XML_DB.g_lis_GV_I[50].nValue >= 10)
			return;
		
		// Runs before the start, or at stage 8 after it while image12 still shows, until stage 9.
		// Trace: at 2s stage 0→1 shows "3", 3–4s 1→2 shows "2", 4–5s 2→3 shows "1", 5–6s 3→8
		// starts the cars, past 8s 8→9 hides image12.
		if( ( this.g_nBattleStart == 0 || this.g_nBattleStartCountDownStage == 8 ) && this.g_nBattleStartCountDownStage < 9 ){
			this.g_b_OpenShow_Allow = true;
			camfollow.g_b_RunAllow = true;//車開始跑
			// Steering stays zeroed only until the start; during stage 8 the player can already
			// move.
			if( this.g_nBattleStart == 0 ) this.g_nPlayerMoveDir = 0;
			this.g_fBattleStartCountDown = this.g_fBattleStartCountDown + Time.deltaTime;
			//小於開始時間就都不動
			if( this.g_fBattleStartCountDown >= 2.0f ){
				if( this.g_nBattleStartCountDownStage == 0 ){
					//3
					image11.setEnabled(true);
					image11.setOpacity(1);
					image11.image = (Texture) Resources.Load ("game/CoutDown_3");
					image11.fadeTo(0, 1);
					this.g_nBattleStartCountDownStage = 1;
					XML_DB.SndEffect_Play(0);
				}
			}
			
			if( this.g_fBattleStartCountDown > 3.0f && this.g_fBattleStartCountDown < 4.0f ){
				if( this.g_nBattleStartCountDownStage == 1 ){
					//2
					image11.setOpacity(1);
					image11.image = (Texture) Resources.Load ("game/CoutDown_2");
					image11.fadeTo(0, 1);
					this.g_nBattleStartCountDownStage = 2;
					XML_DB.SndEffect_Play(1);
				}
				// This reassignment runs on every call inside the 3–4s window.
				image11.image = (Texture) Resources.Load ("game/CoutDown_2");
			}else if( this.g_fBattleStartCountDown > 4.0f && this.g_fBattleStartCountDown < 5.0f ){
				if( this.g_nBattleStartCountDownStage == 2 ){
					//1
					image11.setOpacity(1);
					image11.image = (Texture) Resources.Load ("game/CoutDown_1");
					image11.fadeTo(0, 1);
					this.g_nBattleStartCountDownStage = 3;
					XML_DB.SndEffect_Play(2);
				}
			}else if( this.g_fBattleStartCountDown > 5.0f && this.g_fBattleStartCountDown < 6.0f ){
				if( this.g_nBattleStartCountDownStage == 3 ){
					// Stage 8 keeps this method running after the start, so the >8s branch below
					// can hide image12.
					this.g_nBattleStartCountDownStage = 8;
					for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
						RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
						sc_pt_RCar2.RunStart(1);
						this.g_nBattleStart = 1;//遊戲開始
					}
					CreateTraps.g_b_Allow = true;
					
					image11.setEnabled(false);
					image12.setEnabled(true);
					image12.setOpacity(1.0f);
					image12.setScale(1.0f);
					image12.fadeTo(0, 1);
					image12.scaleTo(3.0f, 1);
					XML_DB.SndEffect_Play(3);
				}
			}else if( this.g_fBattleStartCountDown > 8.0f && this.g_nBattleStartCountDownStage == 8 ){
				this.g_nBattleStartCountDownStage = 9;//倒數完成狀態
				image12.setEnabled(false);
			}
		}
	}
	
	void CountDown_TimeBlock()
	{		
		// Driven by codes 3, 2, 1 and 0 in g_scpt_PlayerAI.g_nTimeCountDown. Each handled code
		// becomes n+10 just as in the network version. Code 10 keeps the method entered after the
		// start so image12 can be hidden.
		if( ( this.g_nBattleStart == 0 || g_scpt_PlayerAI.g_nTimeCountDown == 10 ) && this.g_nBattleStartCountDownStage < 9 ){
			//小於開始時間就都不動
			if( g_scpt_PlayerAI.g_nTimeCountDown == 3 ){
				//3
				g_scpt_PlayerAI.g_nTimeCountDown = 13;
				image11.setEnabled(true);
				image11.setOpacity(1);
				image11.image = (Texture) Resources.Load ("game/CoutDown_3");
				image11.fadeTo(0, 1);
				XML_DB.SndEffect_Play(0);
			}
			
			// After the code-3 branch rewrites the value to 13 it matches none of the later
			// checks, so at most one step runs per call.
			if( g_scpt_PlayerAI.g_nTimeCountDown == 2 ){
				//2
				g_scpt_PlayerAI.g_nTimeCountDown = 12;
				image11.setOpacity(1);
				image11.image = (Texture) Resources.Load ("game/CoutDown_2");
				image11.fadeTo(0, 1);
				// The "3" step leaves the stage untouched; only "2" and "1" set it to 2 and 3.
				this.g_nBattleStartCountDownStage = 2;
				XML_DB.SndEffect_Play(1);
			}
			
			if( g_scpt_PlayerAI.g_nTimeCountDown == 1 ){
				//1
				g_scpt_PlayerAI.g_nTimeCountDown = 11;
				image11.setOpacity(1);
				image11.image = (Texture) Resources.Load ("game/CoutDown_1");
				image11.fadeTo(0, 1);
				this.g_nBattleStartCountDownStage = 3;
				XML_DB.SndEffect_Play(2);
			}else if( g_scpt_PlayerAI.g_nTimeCountDown == 0 ){
				// Setting 10 also satisfies the check below during this same call, so the hide
				// timer starts counting at once.
				g_scpt_PlayerAI.g_nTimeCountDown = 10;
				for( int ii=0; ii<this.g_nTotalCar; ii=ii+1 ){
					RCar2 sc_pt_RCar2 = gobjs_Car[ii].GetComponent<RCar2>();
					sc_pt_RCar2.RunStart(1);
					this.g_nBattleStart = 1;//遊戲開始
				}
				CreateTraps.g_b_Allow = true;
				
				image11.setEnabled(false);
				image12.setEnabled(true);
				image12.setOpacity(1.0f);
				image12.setScale(1.0f);
				image12.fadeTo(0, 1);
				image12.scaleTo(3.0f, 1);
				XML_DB.SndEffect_Play(3);
			}
			
			if( g_scpt_PlayerAI.g_nTimeCountDown == 10 ){
				// The shared g_fBattleStartCountDown is added to here and compared with 2.0; past
				// that, image12 is hidden and stage 9 ends the method's work.
				this.g_fBattleStartCountDown = this.g_fBattleStartCountDown + Time.deltaTime;
				if( this.g_fBattleStartCountDown > 2.0f ){
					this.g_nBattleStartCountDownStage = 9;//倒數完成狀態
					image12.setEnabled(false);
				}
			}
		}
	}

	void SpeedUP_Menu_Effect()
	{
		// Boost visuals apply only while the player's boost time is positive and the race has
		// started; otherwise both images are hidden and the camera rate eases back.
		if( g_scpt_PlayerAI.g_f_BoostTime > 0 && this.g_nBattleStart == 1 ){
			//加速效果
			this.g_nGlobalRunCount = this.g_nGlobalRunCount + 1;
			// g_nGlobalRunCount counts calls during boost; image13 shows when it is a multiple of
			// 3.
			if( this.g_nGlobalRunCount % 3 == 0 ){
				image13.setEnabled(true);
				image14.setEnabled(false);
			}else if( this.g_nGlobalRunCount % 6 == 3 ){
				image13.setEnabled(false);
				image14.setEnabled(true);
			}else{
				image13.setEnabled(false);
				image14.setEnabled(false);
			}
			//透視加速
			camfollow.g_boostRate += 0.005f;
			if( camfollow.g_boostRate > 1.2f ){
				camfollow.g_boostRate = 1.2f;
			}
		}else{
			image13.setEnabled(false);
			image14.setEnabled(false);
			//透視減速
			camfollow.g_boostRate -= 0.005f;
			if( camfollow.g_boostRate < 1.0f ){
				camfollow.g_boostRate = 1.0f;
			}
		}
	}

	void Racing_Menu_Info()
	{
		//更新武器數量
		if (g_scpt_PlayerAI.g_bReqUIUpdate)
		{
			// The flag is cleared first, so item counts are rewritten only once per request rather
			// than on every call.
			g_scpt_PlayerAI.g_bReqUIUpdate = false;
			
			button10.label.text = g_scpt_PlayerAI.g_nItem_Speed.ToString();
			button11.label.text = g_scpt_PlayerAI.g_nItem_Gun.ToString();
			button12.label.text = g_scpt_PlayerAI.g_nItem_Missile.ToString();
			button13.label.text = g_scpt_PlayerAI.g_nItem_Mine.ToString();
			button1.label.text = g_scpt_PlayerAI.g_nItem_Missile_AIR.ToString();
			button2.label.text = g_scpt_PlayerAI.g_nItem_Missile_ZEUS.ToString();
			button8.label.text = g_scpt_PlayerAI.g_nItem_Shield.ToString();
		}
		//圈數
		label1.label.text = g_scpt_PlayerAI.g_nCircle.ToString() + "  /  " + g_scpt_PlayerAI.g_nRace_TotalCircle.ToString();
		//秒速
		label4.label.text = Mathf.Round(g_scpt_PlayerAI.rigidbody.velocity.magnitude * 3f).ToString() + " km/h";
		//時間
		
		int minutes = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime / 60F);
		// Splits the lap time in seconds. For 75.437: minutes = 1, seconds = floor(75.437 − 60) =
		// 15, fraction = floor(0.437 × 100) = 43, giving "1:15:43".
		int seconds = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime - (minutes * 60));
		int fraction = Mathf.FloorToInt((g_scpt_PlayerAI.g_fCircleTime - (minutes * 60) - seconds) * 100);
		// g_str_niceTime is kept so Running_diff_mode can copy it into g_strPlayer_Time for the
		// results screen.
		g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, fraction);
		label3.label.text = g_str_niceTime;
	}

	string Int_2_Time(int _nTime)
	{
		// Input is in hundredths of a second, as Result_Mode passes floor(time × 100). For 7543:
		// minutes = 1, remainder 1543 gives seconds 15 and fraction 43, giving "1:15:43".
		int minutes = _nTime/6000;
		int seconds = (_nTime - (minutes * 6000))/100;
		int fraction = (_nTime - (minutes * 6000)) % 100;
		return string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, fraction);
	}


	void Running_diff_mode()
	{
		// g_bWin is reset on every call and recomputed only by the mode 2 and mode 3 blocks below.
		g_bWin = false;
		if (XML_DB.g_lis_GV_I[50].nValue == 2)
		{
			progressBar1.value = g_scpt_PlayerAI.g_nArmorDefend;
			progressBar1.max = g_scpt_PlayerAI.g_nArmorDefendMax;
			label2.label.text = g_scpt_PlayerAI.g_nScore.ToString();
			
			// Distance is the accumulated plus current run length scaled by 4, clamped to 0 from
			// below.
			float fDist = ((g_scpt_PlayerAI.g_Race_fAccDistance + g_scpt_PlayerAI.g_Race_fRunLength) * 4.0f);
			if( fDist < 0 ){
				fDist = 0;
			}
			
			// Running out of armor stops the player's car; g_bWin is then set by the distance
			// check below.
			if (g_scpt_PlayerAI.g_nArmorDefend <= 0)
			{
				g_bWin = false;
				g_scpt_PlayerAI.g_bRun = false;
			}
			
			// Reaching the target stops the car and wins. With g_nTg_Dist 1000 and fDist 1012, the
			// label shows "1000 / 1000" and g_bWin is true.
			if(fDist > this.g_nTg_Dist){
				fDist = this.g_nTg_Dist;
				g_scpt_PlayerAI.g_bRun = false;
				g_bWin = true;
			}
			else
			{
				g_bWin = false;
			}
			label2.label.text = ( (int)fDist ).ToString() + " / " + this.g_nTg_Dist.ToString();
			progressBar1.value = g_scpt_PlayerAI.g_nArmorDefend;
		}

		if (XML_DB.g_lis_GV_I[50].nValue == 3)
		{
			// Mode 3 measures the lead over the car at g_list_scp_Player[1] on the same ×4 scale.
			// With player 600, rival 450 and target 200, the label reads "150 / 200M". A negative
			// lead is shown as it is.
			float fDistPlayer = ((g_scpt_PlayerAI.g_Race_fAccDistance + g_scpt_PlayerAI.g_Race_fRunLength) * 4.0f);
			
			RCar2 pRCar2 = g_list_scp_Player[1];
			float fDistRival = ((pRCar2.g_Race_fAccDistance + pRCar2.g_Race_fRunLength) * 4.0f);
			
			float fVS = fDistPlayer - fDistRival;
			
			
			label2.label.text = ( (int)fVS ).ToString() + " / " + this.g_nTg_Dist.ToString() + "M";
			
			// A lead strictly above the target stops both cars and sets the win.
			if(fVS > this.g_nTg_Dist){
				g_list_scp_Player[1].g_bRun = false;
				g_scpt_PlayerAI.g_bRun = false;
				
				g_bWin = true;
			}
			else
			{
				g_bWin = false;
			}
			
		}
		//比賽中
		if (g_scpt_PlayerAI.g_bRun && !container2.enabled)
		{
			// Rank is computed only while the player is running and the results panel is hidden,
			// so the last value stays frozen once the race ends.
			int nRank = g_nTotalCar;
			//所有車目前跑的距離
			float fDistance1 = g_scpt_PlayerAI.g_Race_fAccDistance + g_scpt_PlayerAI.g_Race_fRunLength;
			//多人比賽-------------
			if (XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.IP || XML_DB.g_lis_GV_I[50].nValue == 25)
			{
				// Networked rank starts at 1 and adds one for each other room member with status
				// 2, bUse set and a car that is strictly ahead. If two of three such members lead,
				// the rank is 3; ties do not count.
				nRank = 1;
				for (int ii = 0; ii < NetCoreWork.g_lis_RoomMemeber.Count; ii++)
				{
					if (ii != NetCoreWork.g_n_ChatRoomSeqID && NetCoreWork.g_lis_RoomMemeber[ii].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[ii].bUse)
					{
						RCar2 scp_w1 = NetCoreWork.g_lis_RoomMemeber[ii].g_scp_RCar2;
						if (scp_w1)
						{
							//所有車目前跑的距離
							float fDistance2 = scp_w1.g_Race_fAccDistance + scp_w1.g_Race_fRunLength;
							//比較所有車子誰比較大
							if (fDistance1 < fDistance2)
								nRank++;
						}
					}
				}
				label2.label.text = nRank.ToString();
				g_nPlayer_Rank = nRank;
			}
			//單人比賽-------
			if (XML_DB.g_lis_GV_I[50].nValue == 1)
			{
				// Single-player rank starts at last place and drops one for each car from index 1
				// that the player is strictly ahead of. With 6 cars and the player ahead of 3, the
				// rank is 3.
				nRank = g_nTotalCar;
				for (int ii = 1; ii < g_nTotalCar; ii++)//--trap除外
				{
					RCar2 scp_w1 = g_list_scp_Player[ii];
					//所有車目前跑的距離
					float fDistance2 = scp_w1.g_Race_fAccDistance + scp_w1.g_Race_fRunLength;
					//比較所有車子誰比較大
					if (fDistance1 > fDistance2)
						nRank--;
				}
				label2.label.text = nRank.ToString();
				Monitor_CPU_Car_Speed(nRank);
				g_nPlayer_Rank = nRank;
			}
			// Snapshot of the formatted lap time taken while racing; Result_Mode shows it as
			// label7.
			g_strPlayer_Time = g_str_niceTime;
		}
	}

	void Result_Mode()
	{
		// The networked modes get no results screen here. Each block below runs once, because it
		// enables container2 and requires it to be disabled on entry.
		if (XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue == (int)NetCoreWork.TCP_TYPE.IP || XML_DB.g_lis_GV_I[50].nValue == 25)
			return;
		
		//送出贏或輸的訊息
		int nRank = g_nTotalCar;
		int i;
		int nTime;
		string str_C = "ENG";


		//比賽結束
		if (!g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_lis_GV_I[50].nValue == 3)
		{

			container1.setEnabled(false);
			container3.setEnabled(false);
			container2.setEnabled(true);
			CreateTraps.g_b_Allow = false;
			// The previous value at g_lis_GV_I[11] is saved in g_nPrev_View_Type before being set
			// to 3.
			g_nPrev_View_Type = XML_DB.g_lis_GV_I[11].nValue;
			
			XML_DB.g_lis_GV_I[11].nValue = 3;
			image28.setEnabled(false);
			if (g_n_No_Restart == 1)
			{
				image54.setEnabled(true);
				button4.setEnabled(false);
			}


			// Best time is stored in hundredths in nScore3, and 0 means no record, so the first
			// result becomes the best. With a stored 0 and a time of 7543, 7543 is saved; a later
			// 7200 replaces it, since lower is better.
			int nBESTTIME = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3;
			print ("best "+nBESTTIME);

			nTime = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime * 100);
			if (nBESTTIME == 0)
			{
				nBESTTIME = nTime;
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3 = nTime;
			}
			if (nTime < nBESTTIME)
			{
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3 = nTime;
				nBESTTIME = nTime;
			}
			print (nTime);
			label5.label.text = Int_2_Time(nBESTTIME);
			label6.label.text = Int_2_Time(nTime);
			label7.label.text = g_strPlayer_Time;

			// Mode 3 awards by g_bWin from Running_diff_mode; the award is added to g_lis_GV_I[49]
			// and saved at once.
			if (g_bWin)
			{
				label8.label.text = g_nTg_Award.ToString();
				image27.image = (Texture)Resources.Load ("game/over_ui_good_" + XML_DB.g_str_Lang);
				Get_Award(g_nTg_Award);
				XML_DB.g_lis_GV_I[49].nValue += g_nTg_Award;
				XML_DB.GV_Save();
				button5.setEnabled(true);
			}
			else
			{
				label8.label.text = "0";
				image27.image = (Texture)Resources.Load ("game/over_ui_failure_" + str_C);
				button5.setEnabled(false);
			}
			Save_Weapon();
			Color clrTitle = new Color();
			clrTitle.r = 0; clrTitle.g = 255; clrTitle.b = 255; clrTitle.a = 255;
			label28.label.text = XML_Get_ITEM_Text("label28", 3);
			label28.setColor(clrTitle);
		}
		if (!g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_lis_GV_I[50].nValue == 2)
		{
			container1.setEnabled(false);
			container2.setEnabled(true);
			CreateTraps.g_b_Allow = false;
			g_nPrev_View_Type = XML_DB.g_lis_GV_I[11].nValue;
			
			XML_DB.g_lis_GV_I[11].nValue = 3;

			image28.setEnabled(false);
			if (g_n_No_Restart == 1)
			{
				image54.setEnabled(true);
				button4.setEnabled(false);
			}


			// Mode 2 keeps its best time in nScore2 under the same zero-means-none rule.
			int nBESTTIME = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2;

			nTime = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime * 100);
			if (nBESTTIME == 0)
			{
				nBESTTIME = nTime;
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2 = nTime;
			}
			if (nTime < nBESTTIME)
			{
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2 = nTime;
				nBESTTIME = nTime;
			}
			
			label5.label.text = Int_2_Time(nBESTTIME);
			label6.label.text = Int_2_Time(nTime);
			label7.label.text = g_strPlayer_Time;

			Color clrTitle = new Color();
			clrTitle.r = 0; clrTitle.g = 1; clrTitle.b = 132 / 255f; clrTitle.a = 1;
			label28.label.text = XML_Get_ITEM_Text("label28", 2);
			label28.setColor(clrTitle);
			

			// Mode 2 success depends on remaining armor rather than g_bWin. The perfect image
			// shows when this time equals the best, which includes a first run and a tie.
			if (g_scpt_PlayerAI.g_nArmorDefend > 0)
			{
				
				label8.label.text = g_nTg_Award.ToString();
				Get_Award(g_nTg_Award);
				XML_DB.g_lis_GV_I[49].nValue += g_nTg_Award;
				XML_DB.GV_Save();
				if (nBESTTIME == nTime)
				{
					image27.image = Resources.Load ("game/over_ui_perfect_" + str_C) as Texture;
				}
				else
				{
					image27.image = Resources.Load ("game/over_ui_good_" + str_C) as Texture;
				}

				button5.setEnabled(true);
			}
			else
			{
				image27.image = Resources.Load ("game/over_ui_failure_" + str_C) as Texture;

				button5.setEnabled(false);
			}
			Save_Weapon();
		}
		if (!g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_lis_GV_I[50].nValue == 1)
		{
			welvitra_adv_work.Act_Load_InterAd();
			container1.setEnabled(false);
			container2.setEnabled(true);
			CreateTraps.g_b_Allow = false;
			g_nPrev_View_Type = XML_DB.g_lis_GV_I[11].nValue;
			
			XML_DB.g_lis_GV_I[11].nValue = 3;
			if (g_n_No_Restart == 1)
			{
				image54.setEnabled(true);
				button4.setEnabled(false);
			}
			// Final rank comes from g_faccRaceTime. It starts at last place and drops one for each
			// car from index 1 with a strictly larger time. With 4 cars, player 80 and others 85,
			// 90 and 70, the rank is 4 − 2 = 2.
			float fTime1 = g_scpt_PlayerAI.g_faccRaceTime;
			//比賽結束---
			nRank = g_nTotalCar;
			for (i = 1; i < g_nTotalCar; i++)
			{
				RCar2 pRCar2 = g_list_scp_Player[i];
				float fTime2 = pRCar2.g_faccRaceTime;
				if (fTime2 > fTime1)
					nRank--;
			}
			g_nPlayer_Rank = nRank;
			int nBESTRANK = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
			
			// The stored best rank is replaced only by a strictly smaller rank.
			if (g_nPlayer_Rank < nBESTRANK)
			{
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
				nBESTRANK = g_nPlayer_Rank;
			}
			
			label5.label.text = nBESTRANK.ToString();
			label6.label.text = g_nPlayer_Rank.ToString();
			label7.label.text = g_strPlayer_Time;

			if (g_nPlayer_Rank < 4)
			{
				// PrizeType0 is an underscore-separated list indexed by rank − 1; "300_200_100"
				// pays 200 for rank 2. Only ranks 1–3 get here, so the list needs at least three
				// numeric entries or indexing or int.Parse throws.
				string[] Tg_WorldPrize = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
				label8.label.text = Tg_WorldPrize[g_nPlayer_Rank - 1];
				Get_Award(int.Parse(Tg_WorldPrize[g_nPlayer_Rank - 1]));
				XML_DB.g_lis_GV_I[49].nValue += int.Parse(Tg_WorldPrize[g_nPlayer_Rank - 1]);
				XML_DB.GV_Save();
				button5.setEnabled(true);
				label22.setEnabled(false);

				// If a next scene exists and is locked (nLock 1), it is unlocked, saved and
				// announced with label22.
				if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1)
				{
					button5.setEnabled(true);
					int ixx = gDat_Battle.g_s_nSceneID + 1;
					
					int nIDLock = XML_DB.lis_SceneData[ixx].nLock;
					if (nIDLock == 1)
					{
						XML_DB.lis_SceneData[ixx].nLock = 0;
						XML_DB.GV_Save();
						label22.setEnabled(true);
					}
				}
			}
			Color clrTitle = new Color();
			clrTitle.r = 1; clrTitle.g = 128 / 255f; clrTitle.b = 128 / 255f; clrTitle.a = 1;
			label28.label.text = XML_Get_ITEM_Text("label28", 1);
			label28.setColor(clrTitle);

			image27.setEnabled(true);
			// Ranks 1–3 choose the headline and rank badge; ranks above 3 get the failure headline
			// and the badge is hidden.
			switch (g_nPlayer_Rank)
			{
			case 1://第一名
				image27.image = Resources.Load("game/over_ui_perfect_" + str_C) as Texture;
				image28.image = Resources.Load("track/rank_1") as Texture;
				break;
			case 2//第二名
				: image27.image = Resources.Load("game/over_ui_good_" + str_C) as Texture;
				image28.image = Resources.Load("track/rank_2") as Texture;
				break;
				
			case 3://第三名
				image27.image = Resources.Load("game/over_ui_ordinary_" + str_C) as Texture;
				image28.image = Resources.Load("track/rank_3") as Texture;
				break;
			}
			if (g_nPlayer_Rank > 3)
			{
				image27.image = Resources.Load("game/over_ui_failure_" + str_C) as Texture;
				image28.setEnabled(false);
			}
			Save_Weapon();
		}
	}
}
