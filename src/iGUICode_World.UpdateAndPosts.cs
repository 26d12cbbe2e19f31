/*
 * Runs the menu screen's per-frame logic and sends game data to the server. Update passes through
 * a chain of gates: data load, init, a frame counter, a forced-close state, one-per-frame UI
 * creation and the opening fade. Only after these does it run one-time setup, then the polling of
 * purchases, rewards, multiplayer, connection and input on every frame. Integer slots in
 * XML_DB.g_lis_GV_I act as flags shared with other scenes; slot 44 drives the score-entry and
 * track-select blocks. Each Post coroutine builds a form whose field names come from
 * XML_DB.g_lis_BaseValue_S, adds a lowercase SHA-256 hash under the END_KEY field, and updates the
 * UI and saved state from the reply text.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using GoogleAds;
using Facebook;
using HTTP;
using System.Security.Cryptography;
using mixpanel;

// Remember to add a using directive for your script!
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{

	//========================================
	void Update()
	{
		
		// Each gate returns early, so nothing below runs until the GUI root is enabled, the XML
		// data has loaded and gpic has finished init. The later steps read XML_DB lists, so these
		// checks must come first.
		if(root1.enabled == false)return;
		if(XML_DB.g_bLoad_Done==false)return;
		if(gpic.g_b_InitDone == false)return;

		GPIC_Update ();
		Test_Function ();

		OneByFrame_Start ();
		// OneByFrame_Start is called on every frame before this check, and everything after it
		// waits until g_n_ForceClose handling and the rest see g_n_OneByFrame_Start at 1000 or
		// more.
		if (g_n_OneByFrame_Start < 1000)return;

		// g_n_ForceClose is a two-step state. Value 1 opens the close panel once and moves to 2.
		// Value 2 then stops the rest of Update on every later frame.
		if (g_n_ForceClose == 2)return;
		if (g_n_ForceClose == 1) 
		{
			// All containers are made passive first, so only container24 keeps taking input.
			Set_All_Container_Passive (true);
			container24.passive = false;
			container24.setEnabled (true);
			label115.label.text = XML_Get_ITEM_Text ("LB_T_115", 2);
			label116.label.text = XML_Get_ITEM_Text ("LB_T_116", 2);
			g_n_ForceClose = 2;
		}

		Create_Dynam_UI_One_Per_Frame();
		// The opening and menu logic need the dynamic UI in place, so they wait until
		// g_b_DynamCreate is true.
		if (g_b_DynamCreate == false) {return;}

		Opening_Show();
		// While the opening container is still showing, the menu logic is skipped. Opening_Show
		// disables container1 when its fade ends, which lets Update continue on the next frame.
		if (container1.enabled) {return;}

		if (g_b_InitReq == true) 
		{
			// The flag is cleared at once, so lights, colours and the store button are set up on a
			// single frame only.
			g_b_InitReq=false;
			GameObject[] handleLights = GameObject.FindGameObjectsWithTag("Light"); 
			foreach(GameObject handleLight in handleLights) handleLight.light.enabled = true;
			SetImage_Color();
		
	
			// The store link button is enabled only when the current platform's link contains
			// "ttp", as in an http or https address. Platform IDs 0, 2 and 4 each check their own
			// link; any other ID leaves the button unchanged.
			switch (XML_DB.g_n_PlatformID) 
			{
			case 0:
				if (XML_DB.g_strGoogleLink.Contains ("ttp") == true)
				button57.setEnabled (true);
				break ;						
			case 2:
				if (XML_DB.g_strIOSLink.Contains ("ttp") == true)
				button57.setEnabled (true);
				break ;						
			case 4:
				if (XML_DB.g_strAmazonLink.Contains ("ttp") == true)
				button57.setEnabled (true);
				break ;						
		}


			// A region request starts only when the stored region has at most one character and
			// the server user ID is 10 or more.
			if ((XML_DB.g_str_Region.Length <= 1) && (XML_DB.g_lis_GV_I [LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue >= 10)) 
				StartCoroutine (postRegion (XML_DB.g_lis_GV_I [LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue));
		}


		Update_version_status ();
		check_Daily_Time_Start ();
		Update_Daily_Remain_Hours ();


        ///////////////////////////////////////////////////
        //CHECK SELECT LANGUAGE NEXT STAGE

        if (XML_DB.g_b_req_lang_sel == true &&
			container24.enabled == false && container19.enabled==false && container30.enabled==false) 
		{
			// Language selection opens only while panels 24, 19 and 30 are all hidden. The request
			// flag is cleared so the panel opens just once.
			XML_DB.g_b_req_lang_sel = false;
			Set_All_Container_Passive (true);
			container25.setEnabled (true);
			container25.passive = false;
		
		}

		

		////////////////////////////////////////////
		// Check Request_FB id
		Check_UDID ();



		// hide ranking
		if (g_b_Hide_Ranking == true) {
			// With ranking hidden, slot 49 is zeroed on every frame. The score-entry block below,
			// which needs slot 49 above 0, then never fires, and the track-select block can run
			// instead.
			XML_DB.g_lis_GV_I [49].nValue = 0;
		}

		Check_FB_Input_After_Battle ();


		/////////////////////////////////////////////////
		// CHECK FIRST USE AFTER DRIVING AGAIN!!!********************
		
		if( XML_DB.g_lis_GV_I[44].nValue==1 && XML_DB.g_lis_GV_I[49].nValue>0 
		   && XML_DB.g_lis_GV_I[50].nValue<5 && container19.enabled==false)
		{
			// Slot 44 leaves the value 1 here, so neither this block nor the track-select block
			// runs again on later frames.
			XML_DB.g_lis_GV_I[44].nValue = 101; // reset from driving

			// update money
			label2.label.text = XML_DB.g_lis_GV_I[49].nValue.ToString();
			// The pending amount in slot 49 is added to the daily total and to slot 31. For
			// example, a daily total of 300, slot 31 at 1000 and a pending 50 give 350 and 1050.
			// Slot 49 is then zeroed and saved, so the amount cannot be added twice.
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue + XML_DB.g_lis_GV_I[49].nValue;
			XML_DB.g_lis_GV_I[31].nValue = XML_DB.g_lis_GV_I[31].nValue + XML_DB.g_lis_GV_I[49].nValue;
			label3.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue.ToString();

			check_Daily_Time_Start();
			label52.label.text = XML_DB.g_lis_GV_I[31].nValue.ToString();
			XML_DB.g_lis_GV_I[49].nValue = 0;
			XML_DB.GV_Save();
			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);
			container15.setEnabled(false);
			container16.setEnabled(false);
			container17.setEnabled(false);
			container18.setEnabled(false);
			// PostIndiv consumes this flag when a rank post succeeds.
			g_b_Return2Main_HaveScore=true;
			// The rank entry opens with mode 0, and the text field is focused and prefilled with
			// the saved record name.
			RankInputShow(0);
			textfield1.focus();
			textfield1.value=XML_DB.g_Rec_Name;
		}
		
		
		// This block runs when slot 44 is 1 and there is nothing to enter (slot 49 is 0). It opens
		// track select (container11) and hides the other panels.
		if( XML_DB.g_lis_GV_I[44].nValue==1 
		   && XML_DB.g_lis_GV_I[49].nValue==0 && XML_DB.g_lis_GV_I[50].nValue<5)
		{

			// Slot 51 is used as a zero-based index into XML_DB.lis_SceneData, as the arrow checks
			// below show. The slider therefore receives the index plus one.
			intHorizontalSlider1.setValueSilent(XML_DB.g_lis_GV_I[51].nValue+1);

			container11.setEnabled(true);
			
			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);
			container15.setEnabled(false);
			container16.setEnabled(false);
			container17.setEnabled(false);
			container18.setEnabled(false);
			container19.setEnabled(false);
			container6.setEnabled(false);
			container11.setEnabled(true);
			
			// Slot 50 values 1 to 3 reopen containers 12 to 14. Values 0 and 4 reopen none of
			// them; the block itself needs a value below 5.
			if(XML_DB.g_lis_GV_I[50].nValue==1)container12.setEnabled(true);
			if(XML_DB.g_lis_GV_I[50].nValue==2)container13.setEnabled(true);
			if(XML_DB.g_lis_GV_I[50].nValue==3)container14.setEnabled(true);
			
			
			
			sel_track_show_map();
			image108.setEnabled(true);
			image109.setEnabled(true);

			image285.setEnabled(true);
			image286.setEnabled(true);
			
			
			// The arrows hide at either end of the list. With 5 scenes and index 4, 4+1>=5 hides
			// the next arrows (109, 286); with index 0, 0-1<0 hides the previous arrows (108,
			// 285). OnSwipe checks image108 and image109, so swiping also stops at the ends.
			if((XML_DB.g_lis_GV_I[51].nValue+1)>= XML_DB.lis_SceneData.Count)
			{
				image109.setEnabled(false);
				image286.setEnabled(false);
			}
			if((XML_DB.g_lis_GV_I[51].nValue-1)<0)
			{
				image108.setEnabled(false);
				image285.setEnabled(false);
			}
			
			// Value 11 stops both slot-44 blocks from repeating on later frames.
			XML_DB.g_lis_GV_I[44].nValue=11; // Already show scene select
			setup_message_sound_update(false);
			Set_All_Container_Passive(false);
			XML_DB.GV_Save();
		}

		////////////////////////////////////////////
		// ADD COINS BY ADMOB CLICK
		Check_Admob_Click();




		///////////////////////////////////////////
		//CHECK IN APP BILLING
		Check_IAB_Done();



		///////////////////////////////////////////
		//CHECK IN APP BILLING IOS
		Check_IAP_IOS_Done();


		///////////////////////////////////////////
		//CHECK IN APP BILLING AMZ
		Check_IAP_AMZ_Done();



		///////////////////////////////////////////
		// DAILT Reward CHECK
		Daily_Reward();

		/////////////////////////////////////////////////////
		// CHECK 4 Multiplayer item update
		Multi_Update ();

		/////////////////////////////////////
		// CAMERRA SHOW CAR 3D

		Cam_Activity();

		///////////////////////////////////////
		// SHOW ITEM QTY IN DETAIL
		ShopDetail_ItemQty();

		/////////////////////////////////
		// CHECK CONNECTION CONTAINER
		Check_Connection_EnB();
		
		/////////////////////////////////
		// Update click
		Touch_MouseClick();
		
		/////////////////////////////////
		// Update money label 
		if(XML_DB.g_b_Req_Money_Label_Update==true){
			XML_DB.g_b_Req_Money_Label_Update=false;
			Update_Label_moeny_now();
		}


		////////////////////////////
		// Ble Connect

		Net_Update ();


		//////////////////////////////
		// GP / Social/ Coins 
		{
			// Social 
			if(container27.enabled==false)
			{
				// The timer advances only while container27 is hidden. Each gift-upload step below
				// waits for it to pass 2 seconds.
				g_f_Time2RankIn +=Time.deltaTime;
				// The steps run as follows. At 1, after 2 s, rank input opens with mode 6 and the
				// state moves to 10. At 10, after another 2 s, the banner shows and the state ends
				// at -1. At 0, after 2 s, the banner shows and the state ends at -1 without a
				// timer reset. A state of -1 matches none of the three.
				if(g_n_Gift_UploadReq==1 && g_f_Time2RankIn>2f)
				{
					g_n_Gift_UploadReq=10;
					RankInputShow(6);
					g_f_Time2RankIn=0f;
				}
				if(g_n_Gift_UploadReq==10 && g_f_Time2RankIn>2f)
				{
					g_n_Gift_UploadReq=-1;
					if(container19.enabled==false)
						welvitra_adv_work.Act_Show_Banner();
					g_f_Time2RankIn=0f;
					
				}
				if(g_n_Gift_UploadReq==0 && g_f_Time2RankIn>2f)
				{
					g_n_Gift_UploadReq=-1;
					if(container19.enabled==false)
						welvitra_adv_work.Act_Show_Banner();
				}
				
				
			}
			
		}

		/////////////////////////////////
		// Rules Response
		Go2MultiMode ();

	}
	//========================================
	void Net_Update()
	{
		// Button112 is locked and relabelled while NetCoreWork.g_b_BToothLock is set. Unlocking
		// only clears passive and leaves the last label in place.
		if (NetCoreWork.g_b_BToothLock == true) {
			button112.passive = true;
			button112.label.text = XML_Get_ITEM_Text ("button112", 1);
		} else {
			button112.passive = false;
		
		}
	}


	//========================================
	// BRARIBEX Tag : Action_Swip

	void OnSwipe( SwipeInfo sw ) {
		
		// Angles are in degrees: 45 to 135 is up, 135 to 225 is left, 225 to 315 is down, and
		// everything else is right. For example, 180 counts as left, while 10 and 330 count as
		// right.
		if( sw.angle >= 45.0f && sw.angle < 135.0f  ) {
			
			Debug.Log( "swipe up" );
			
		}
		else if( sw.angle >= 135.0f && sw.angle < 225.0f ) {

			// Swipes are ignored while any of these overlay containers is open.
			if( container21.enabled==true || container19.enabled==true || container27.enabled==true
			   || container28.enabled==true || container29.enabled==true || container30.enabled==true  )
			{
				return;
			}

			Debug.Log( "swipe left" );
			
			// On a left swipe, the car check and the track check are separate ifs, so both can act
			// on one swipe. On a right swipe, the track branch sits in an else, so the car panel
			// takes precedence.
			if(container31.enabled==true && container15.enabled==true)
			{
				if(image143.enabled==true)
				{
					// next car 
					Car_Sel_Next ();
				}
				
			}
			

			if(container11.enabled==true)
			{
				// The next arrow being visible doubles as the bounds check, since it is hidden at
				// the last scene.
				if(image109.enabled==true)
				{

					// next scene 
					Sel_Track_Next();
					// After moving to the next track, Scene_Action runs with the ACT_SHOW value
					// twice: once with the PRICE_COINS value and once with PRICE_COINS_GEMS.
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue );
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue );
				}
				
			}
			
		}
		else if( sw.angle >= 225.0f && sw.angle < 315.0f ) {
			
			
			
			Debug.Log( "swipe down" );
			
		}
		else {

			if( container21.enabled==true || container19.enabled==true || container27.enabled==true
			   || container28.enabled==true || container29.enabled==true || container30.enabled==true  )
			{
				return;
			}

			
			
			if(container31.enabled==true && container15.enabled==true)
			{
				if(image142.enabled==true)
				{
					// prev Car 
					Car_Sel_Prev ();
				}
				
			}
			else
			{
				if(container11.enabled==true)
				{
					if(image108.enabled==true)
					{
						// prev scene 
						Sel_Track_Prev();
						Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue );
						Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue );
					}
					
				}
			}
			

			Debug.Log( "swipe right" );
			
		}
		
	}

	//========================================
	// BRARIBEX Tag : Action_Init
	void OnEnable() 
	{

	}
	//========================================
	void OnDisable() {

	}

	//========================================
	void OnOn(Vector2 pos)
	{
		
	}
	//========================================
	// BRARIBEX Tag : Action_ChinaMobile_SlotShow
	void ChinaMobile_SlotShow()
	{
		// Runs a timed sequence that needs one call per frame while container17 is shown. Stage 0
		// resets the timer. Stage 5 hides image172 after 1 s. Stage 10 starts three animations.
		// Stage 15 swaps each animation for a still image at 0.7, 1.0 and 1.3 s, and after 4 s
		// returns to container1 and stage 0.
		if(container17.enabled==false)return;
		
		switch (g_CMobile_nStage) 
		{
		case 0:
		{
			g_CMobile_fTime=0f;
			g_CMobile_nStage=5;
			break;
		}
		case 5:
		{
			g_CMobile_fTime+=Time.deltaTime;
			if(g_CMobile_fTime>1f)
			{
				image172.setEnabled(false);
				g_CMobile_fTime=0f;
				g_CMobile_nStage=10;
			}
			break;
		}
		case 10:
		{
			image166.setEnabled(true);
			iGUI.iGUITextureAnimation handle_ani1=image166.getTextureAnimation("animation1");
			handle_ani1.playFromStart();
			
			image167.setEnabled(true);
			handle_ani1=image167.getTextureAnimation("animation1");
			handle_ani1.playFromStart();
			
			image168.setEnabled(true);
			handle_ani1=image168.getTextureAnimation("animation1");
			handle_ani1.playFromStart();
			g_CMobile_nStage=15;
			g_CMobile_fTime=0f;
			break;
		}
		case 15:
		{
			g_CMobile_fTime+=Time.deltaTime;
			
			// The enabled==false checks make each swap happen once, although the stage keeps
			// running for about 4 s.
			if((g_CMobile_fTime)>0.7 && image169.enabled==false)
			{
				iGUI.iGUITextureAnimation handle_ani1=image166.getTextureAnimation("animation1");
				handle_ani1.stop();
				image166.setEnabled(false);
				image169.setEnabled(true);
			}
			
			if((g_CMobile_fTime)>1f && image170.enabled==false)
			{
				iGUI.iGUITextureAnimation handle_ani1=image167.getTextureAnimation("animation1");
				handle_ani1.stop();
				image167.setEnabled(false);
				image170.setEnabled(true);
			}
			
			if((g_CMobile_fTime)>1.3f && image171.enabled==false)
			{
				iGUI.iGUITextureAnimation handle_ani1=image168.getTextureAnimation("animation1");
				handle_ani1.stop();
				image168.setEnabled(false);
				image171.setEnabled(true);
			}
			
			if(g_CMobile_fTime>4f)
			{
				container17.setEnabled(false);
				container1.setEnabled(true);
				g_CMobile_fTime=0f;
				g_CMobile_nStage=0;
				setup_message_sound_update(false);
			}
			
			break;
		}
		}
	}
	//========================================
	// BRARIBEX Tag : Action_Opening_Show
	void Opening_Show()
	{
		if(container1.enabled==false)return;
		if(g_b_DynamCreate == false)
		{
			return;
		
		}

		
		// Fade Out
		g_f_Open_FadeOutRate-=Time.deltaTime;
		if(g_f_Open_FadeOutRate<1)
			container1.opacity=g_f_Open_FadeOutRate;
		
		// Once the rate goes negative, container1 is disabled. The early return at the top then
		// keeps this from running again, so the banner is shown once.
		if(g_f_Open_FadeOutRate<0)
		{
			container1.setEnabled(false);
			container2.passive=false;

			// Show AD banner
			welvitra_adv_work.Act_Show_Banner();
		}
	}
	
	//========================================
	// BRARIBEX Tag : Action_010
	public void				button1_ClickUp			( iGUIButton caller	)	
	{
		// Sound and music are both turned on and saved, and then container18 is swapped for
		// container17, which ChinaMobile_SlotShow animates.
		XML_DB.g_lis_GV_I[13].nValue=1; // Voice Enable
		XML_DB.g_lis_GV_I[14].nValue=1; // Music Enable
		XML_DB.GV_Save();
		container17.setEnabled(true);
		container18.setEnabled(false);
		
		XML_DB.SndEffect_Play(1);
		
	}
	//========================================
	// BRARIBEX Tag : Action_011
	public void				button2_ClickUp			( iGUIButton caller	)	
	{
		// Same flow as button1_ClickUp, but both sound settings are saved as off.
		XML_DB.g_lis_GV_I[13].nValue=0; // Voice Enable
		XML_DB.g_lis_GV_I[14].nValue=0; // Music Enable
		XML_DB.GV_Save();
		container17.setEnabled(true);
		container18.setEnabled(false);
		
		XML_DB.SndEffect_Play(1);
	}
	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// BRARIBEX Tag : POST SERVER
	/////////////////////////////////////////////////////////////////////////////////////////////////////
	//= TEXT POST ACTION
	private IEnumerator PostText(string strText)
	{
		
		// The hash here covers the key alone, not the posted text.
		string hash = Sha256Sum(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[158].sValue, strText);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostText, form);
		yield return www.Send();
	}
	//=====================================================================
	private IEnumerator PostAddCoins(string name, int _coins )
	{
		
		// The coin count is turned into text and placed before the key, so the hash changes with
		// the amount.
		string hash = Sha256Sum(_coins+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID); // udid
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, XML_DB.g_Rec_Name); // Name
		form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _coins); // Coins
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); // Platform
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostAddCoinsUrl, form);
		yield return www.Send();
		
		
		// The reply text is printed to the log.
		print(www.response.Text);
		if(www.response.Text=="done")
		{
		}
	}	
	//=====================================================================
	private IEnumerator PostPurchased(string _orderID, string _productID, string _strPTime )
	{
		
		// The hash is taken over the order ID followed by the key.
		string hash = Sha256Sum(_orderID+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID); // udid
		form.AddField(XML_DB.g_lis_BaseValue_S[98].sValue, _orderID); // Order ID
		form.AddField(XML_DB.g_lis_BaseValue_S[99].sValue, _productID); // Product ID
		form.AddField(XML_DB.g_lis_BaseValue_S[100].sValue, _strPTime); // Purchase time
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); // Platform
		form.AddField(XML_DB.g_lis_BaseValue_S[101].sValue, g_str_PlatformVer); // Platform Ver

		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostPurchased, form);
		yield return www.Send();
		
		
		print(www.response.Text);
		if(www.response.Text=="done")
		{
		}
	}	
	
	//=====================================================================
	private IEnumerator PostScoreT3(int _UID, string _name, int TScore, int DScore, int ncarID)
	{
		
		// Get Highsco Rank
		image203.setEnabled(false);
		
		// The hash is taken over the user ID followed by the key. image203 was hidden above, and
		// only a failed reply shows it again along with button41.
		string hash = Sha256Sum(_UID+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, _UID); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID); // udid
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _name); // Name
		form.AddField(XML_DB.g_lis_BaseValue_S[155].sValue, TScore); // TScore
		form.AddField(XML_DB.g_lis_BaseValue_S[156].sValue, DScore); // DScore
		form.AddField(XML_DB.g_lis_BaseValue_S[157].sValue, ncarID); // ncarID
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); // g_str_PlatformType
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);


		form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostScoreT3Url, form);
		yield return www.Send();
		
		
		// Contains is used, so any reply holding "done0" counts as success without a new ID. The
		// one-second wait comes before slot 44 is set to 1, which is the value Update's
		// return-from-driving blocks look for.
		if (www.response.Text.Contains ("done0") == true) 
		{
			image188.setEnabled(false);
			
			yield return new WaitForSeconds(1f);
			
			XML_DB.g_lis_GV_I[44].nValue=1;
			XML_DB.GV_Save();
			
			// Open AD Banner
			welvitra_adv_work.Act_Show_Banner();
		}
		else if (www.response.Text.Contains ("done1") == true)
		{
			// new uid
			string[] arr;
			// A reply such as "done1_123" splits on '_' and newline into "done1" and "123", and
			// arr[1] becomes the new server user ID. int.Parse throws on a non-numeric piece,
			// which ends the coroutine before the save.
			arr=www.response.Text.Split('_','\n');
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue=int.Parse(arr[1]);
			print("New UID ___ "+XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue);
			
			image188.setEnabled(false);
			

			yield return new WaitForSeconds(1f);
			
			XML_DB.g_lis_GV_I[44].nValue=1;
			XML_DB.GV_Save();
			
			// REQ Get Region
			if (XML_DB.g_str_Region.Length <= 1) 
				StartCoroutine (postRegion (XML_DB.g_lis_GV_I [LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue));
			
			// Open AD Banner
			welvitra_adv_work.Act_Show_Banner();
		
		}
		else
		{
			image203.setEnabled(true);
			button41.setEnabled(true);
		
		}
	
	}
	
	//=====================================================================
	private IEnumerator Post_DeviceFileUDID(string _file, string _device, string _appVersion)
	{
		
		// The hash is taken over the file value, the device value and the key, joined in that
		// order.
		string hash = Sha256Sum(_file+_device+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[152].sValue, _file); // File Num
		form.AddField(XML_DB.g_lis_BaseValue_S[153].sValue, _device); // Device info
		form.AddField(XML_DB.g_lis_BaseValue_S[154].sValue, _appVersion); // App Ver
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostDeviceFileUDID_Url_T2, form);
		yield return www.Send();
		
		
		print(www.response.Text);
		if(www.response.Text=="done")
		{
		}
	}


	//========================================
	private void Set_All_Container_Passive(bool _bPassive)
	{
	
		// Each tag listed in XML_DB.g_lis_ContainerTag is looked up with FindWithTag, which
		// returns at most one object per tag. Tags with no active object are skipped.
		for (int i=0; i<XML_DB.g_lis_ContainerTag.Count; i++) 
		{
		
			GameObject handle_ele=GameObject.FindWithTag(XML_DB.g_lis_ContainerTag[i].sValue);
			if(handle_ele!=null)
			handle_ele.GetComponent<iGUIContainer>().passive=_bPassive;
		
		}
	}
	
	//========================================
	private IEnumerator PostOtherT3(int _nUID, string _Name, int _nScenes, int _nCars, int _nCoins, int _Adv, int _FB)
	{
		
		// Get Highsco Rank
		image203.setEnabled(false);
		
		string hash = Sha256Sum(_nUID+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, _nUID); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID); // udid
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name); // Name
		form.AddField(XML_DB.g_lis_BaseValue_S[147].sValue, _nScenes); // _nScenes
		form.AddField(XML_DB.g_lis_BaseValue_S[148].sValue, _nCars); // _nCars
		form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _nCoins); // _nCoins
		form.AddField(XML_DB.g_lis_BaseValue_S[149].sValue, _Adv); // _Adv
		form.AddField(XML_DB.g_lis_BaseValue_S[150].sValue, _FB); // _FB
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); // g_str_PlatformType
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);

		form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		print(g_PostOtherT3Url);
		Request www = new Request(g_PostOtherT3Url, form);
		yield return www.Send();

		print(www.response.Text);
		// Both success replies hide image188, release all containers, close container19 and show
		// the banner. Only "done1" carries and saves a new user ID.
		if (www.response.Text.Contains ("done0")== true) 
		{
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);

			// Show AD banner
			welvitra_adv_work.Act_Show_Banner();
			
		}
		else if (www.response.Text.Contains ("done1")== true)
		{
			// new uid
			string[] arr;
			arr=www.response.Text.Split('_','\n');
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue=int.Parse(arr[1]);
			XML_DB.GV_Save();
			
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
			
			// Show AD banner
			welvitra_adv_work.Act_Show_Banner();
			
		}
		else
		{
			image203.setEnabled(true);
			button41.setEnabled(true);
			
		}
		
	}
	//========================================
	private IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value)
	{
		
		// Get Highsco Rank
		image203.setEnabled(false);
		
		string hash = Sha256Sum(_nUID+XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, _nUID); // Uid
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID); // udid
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name); // Name
		form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue, _Type); // _Type
		form.AddField(XML_DB.g_lis_BaseValue_S[144].sValue, _Total_Value); // _Total_Value
		form.AddField(XML_DB.g_lis_BaseValue_S[145].sValue, _Daily_Value); // _Daily_Value
		
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); // g_str_PlatformType
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);
		
		Request www = new Request(g_PostIndivUrl, form);
		yield return www.Send();

		// Here only "done0" counts as success, and it is expected to carry the user ID after an
		// underscore, as "done1" does in the other posts. Any other reply re-enables button41 and
		// hides the banner.
		if (www.response.Text.Contains ("done0")== true) 
		{
			// new uid
			string[] arr;
			arr=www.response.Text.Split('_','\n');
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue=int.Parse(arr[1]);
			XML_DB.GV_Save();
			
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
			
			// Show AD banner
			welvitra_adv_work.Act_Show_Banner();


			// This clears the flag that Update's score-entry block set before opening rank input.
			if(g_b_Return2Main_HaveScore==true)
			{
				g_b_Return2Main_HaveScore=false; 
				Set_All_Container_Passive(false);
				print("return2main have score");

			}

			// REQ Get Region
			if (XML_DB.g_str_Region.Length <= 1) 
				StartCoroutine (postRegion (XML_DB.g_lis_GV_I [LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue));
			
			// Open AD Banner
			welvitra_adv_work.Act_Show_Banner();
			
			
		}
		else
		{
			image203.setEnabled(true);
			button41.setEnabled(true);
			// Hide AD banner
			welvitra_adv_work.Act_Hide_Banner();
		}
		
	}

	//========================================
	private void Update_Daily_Remain_Hours()
	{
		// The countdown is computed only while one of its two labels is visible.
		if(label50.enabled==false && label51.enabled==false)
			return;
		
		
		// DateTime.Ticks counts 100-nanosecond units, so dividing by 10,000,000 gives local
		// seconds. The offset stored in g_lis_GV_LG[2] is added, and the remainder gives seconds
		// left until the next multiple of 86,400.
		long nSec=DateTime.Now.Ticks/ 10000000;
		long nSec_Res=nSec+XML_DB.g_lis_GV_LG[2].lValue; // this day
		long nSec_Remain=24*3600-(nSec_Res%(24*3600));
		
		
		int hour=(int)(nSec_Remain/3600);
		// The hour is shifted back by 8 and wrapped. For example, 36,000 seconds left gives 10
		// hours, (10+24-8)%24 = 2, with 0 minutes and 0 seconds.
		hour=(hour+24-8)%24;
		int min=(int)(nSec_Remain%3600)/60;
		int sec=(int)(nSec_Remain%3600)%60;
		
		
		// Update message
		g_str_Daily_Remain_Time=g_str_dailyTime_0+hour+" \" "+min+" ' "+sec+g_str_dailyTime_1;
		
		
		label50.label.text=g_str_Daily_Remain_Time;
		label51.label.text=g_str_Daily_Remain_Time;
	}
}
