/*
 * Handles several pieces of the world screen's UI: car-part tabs check whether the player can pay
 * and toggle the two buy buttons, touches or mouse presses on arrow images step through tracks and
 * cars, promo images are refreshed from gpic, store buttons open a link chosen by platform ID, and
 * a coroutine posts the user ID to a server and stores the region it returns. The part methods
 * find each row of XML_DB.g_lis_cardetail whose type and level match the selected car's current
 * level for that part. They then either price-check the row or set its EnB to 0 and redraw.
 * Touch_MouseClick feeds screen points to both arrow detectors, which share the g_nTouchFreq
 * counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

using System.Security.Cryptography;
using System;
using HTTP;

using GoogleMobileAds.Api;

public partial class iGUICode_World : MonoBehaviour
{	
	#region Behaviors
	/// <summary>
	/// Picks the current level of the given part on the car indexed by CAR_SEL and passes the price
	/// of each matching detail row to CarDetail_check_money_amount; an unlisted _type does nothing,
	/// and if no row matches, the buy buttons keep their previous state.
	/// </summary>
	private void CarDetail_Check_enough_money ( int _type){
		switch(_type)
		{
			case (int)XML_DB.E_CarDetail_TYPE.Engine:
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					// A row matches only when both its part type and its level equal the car's
					// selected level for that part; if several rows match, the last one decides
					// the button states.
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
							XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine)
					{
						

						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
					}
				}
				// Copying the hover texture into the normal state keeps this part's tab drawn as
				// highlighted after the mouse leaves it.
				button91.style.normal.background = button91.style.onHover.background;
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Turbo:
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo)
					{

						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
						
					}
				}
				button92.style.normal.background = button92.style.onHover.background;
				break;
				
			// In this case and the three below, the tab is highlighted before the loop rather than
			// after; both orders give the same result because the loop does not touch the buttons'
			// styles.
			case (int)XML_DB.E_CarDetail_TYPE.Gears:
				button93.style.normal.background = button93.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears)
					{
						
						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Wheels:
				button96.style.normal.background = button96.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels)
					{
						
						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
			
			case (int)XML_DB.E_CarDetail_TYPE.Brake:
				button97.style.normal.background = button97.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake)
					{
						
						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Suspension:
				button3.style.normal.background = button3.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp)
					{
						
						CarDetail_check_money_amount(XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
		}
	}
	
	/// <summary>
	/// Sets the passive flag on the two buy buttons from the current MONEY and DIA totals, making
	/// each one inactive when its condition fails.
	/// </summary>
	private void CarDetail_check_money_amount( int _Amount )
	{
		// button103 needs the full price: with a price of 300, money of 300 or more enables it.
		if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= _Amount)
		{
			button103.passive = false;
		}else
		{
			button103.passive = true;
		}
		// button104 needs half the price, rounded down by integer division (a price of 75 needs
		// 37), plus at least CARDETAIL_UNLOCK_BUY_BY_DIA of DIA.
		if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= (_Amount/2) && 
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA )
		{
			button104.passive = false;
		}else
		{
			button104.passive = true;
		}
	}
	
	/// <summary>
	/// Plain container with public fields and no behavior; unset fields default to false, 0 or
	/// null.
	/// </summary>
	public class clsRankData
	{
		public bool bUse;
		public int nID;
		public int nCarPicID;
		public string strName;
		public int nScore;
		public int nScenes;
		public int nCars;
		public int nAddCoins;
	}
	
	/// <summary>
	/// Uses the same row lookup as CarDetail_Check_enough_money, but writes 0 into EnB of each
	/// matching row instead of checking money.
	/// </summary>
	private void CarDetail_Enable (int _type)
	{
		switch(_type)
		{
			case (int)XML_DB.E_CarDetail_TYPE.Engine:
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
							XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine)
					{
						

						XML_DB.g_lis_cardetail[i].EnB = 0;
					}
				}
				button91.style.normal.background = button91.style.onHover.background;
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Turbo:
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo)
					{
						
						XML_DB.g_lis_cardetail[i].EnB = 0;
						
					}
				}
				button92.style.normal.background = button92.style.onHover.background;
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Gears:
				button93.style.normal.background = button93.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears)
					{
						
						XML_DB.g_lis_cardetail[i].EnB = 0;
					}
				}
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Wheels:
				button96.style.normal.background = button96.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels)
					{
						
						XML_DB.g_lis_cardetail[i].EnB = 0;
					}
				}
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Brake:
				button97.style.normal.background = button97.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake)
					{
						
						XML_DB.g_lis_cardetail[i].EnB = 0;
					}
				}
				break;
				
			case (int)XML_DB.E_CarDetail_TYPE.Suspension:
				button3.style.normal.background = button3.style.onHover.background;
				for(int i=0; i<XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && 
					   XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp)
					{
						
						XML_DB.g_lis_cardetail[i].EnB = 0;
					}
				}
				break;
		}

		// Called after the switch, so the screen is redrawn even for a type that matched no case.
		CarDetail_Display_FULL();
	}
	
	/* PC-MouseClick */
	private void Touch_MouseClick(){
		
		bool val = false;
		Vector3 vPos;
		
		
		// Each active touch is processed on its own, so two fingers in one frame can advance the
		// shared counter twice.
		foreach (Touch touch in Input.touches) 
		{
			val = true;
			vPos = touch.position;
			// Touch and mouse positions have their origin at the bottom-left, while the GUI rects
			// use the top-left, so y is flipped before the Contains tests.
			vPos.y = Screen.height - vPos.y;
			Touch_Arrow_Detect_Track(vPos);
			Touch_Arrow_Detect_Cars(vPos);
		}
		// The mouse is read only when no touch was seen this frame, so one press on a touch device
		// that also reports a mouse is not counted twice.
		if( val == false &&Input.GetMouseButton(0))
		{
			vPos = Input.mousePosition;
			vPos.y = Screen.height - vPos.y ;
			Touch_Arrow_Detect_Track(vPos);
			Touch_Arrow_Detect_Cars(vPos);
		}
	}
	
	/// <summary>
	/// Steps the track selection back or forward while an arrow image is held; it does nothing
	/// while container11 is disabled or passive.
	/// </summary>
	private void Touch_Arrow_Detect_Track(Vector3 vScreen)
	{
		if(!container11.enabled)return;
		if(container11.passive)return;
		// This is a count of calls, not seconds: g_nTouchFreq resets only when an action fires, so
		// with 2 the action fires on every third call that finds the arrow touched.
		int nMinSecToTouch = 2;
		
		if(image285.enabled && image285.rect.Contains(vScreen) )
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMinSecToTouch)
			{
				Sel_Track_Prev();
				// After the track changes, Scene_Action is called twice with the same first
				// argument and two different price keys from g_lis_BaseValue_S.
				Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, 
				             XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
				Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, 
				             XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);
				g_nTouchFreq = 0;
				
			}
		}
		
		if(image286.enabled && image286.rect.Contains(vScreen) )
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMinSecToTouch)
			{
				Sel_Track_Next();
				Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, 
				             XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
				Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, 
				             XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);
				g_nTouchFreq = 0;
				
			}
		}
	}
	
	/// <summary>
	/// Works like the track detector but needs both container15 and container31 enabled. Its
	/// threshold is 3, so a change fires on every fourth qualifying call. Because g_nTouchFreq is
	/// shared, counts left over from the track arrows carry into this one.
	/// </summary>
	private void Touch_Arrow_Detect_Cars(Vector3 vScreen)
	{
		if(!container15.enabled)return;
		if(!container31.enabled)return;
		if(container15.passive)return;
		int nMinSecToTouch = 3;
		if(image287.enabled && image287.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMinSecToTouch)
			{
				Car_Sel_Prev();
				g_nTouchFreq = 0;
			}
		}
		
		if(image288.enabled && image288.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMinSecToTouch)
			{
				Car_Sel_Next();
				g_nTouchFreq = 0;
			}
		}
	}
	
	#endregion
	
	#region GPIC-System
	void GPIC_Update()
	{
		// Runs only when gpic has raised its update request, so the textures are not reassigned
		// every frame.
		if(!gpic.g_b_req_UI_Update)return;
				
		// The flag is cleared before the images are read, so a request raised after this point
		// triggers another refresh.
		gpic.g_b_req_UI_Update = false;
		
		// Each of the nine promo slots maps to one image, and that image gets a new texture only
		// when the slot's state equals MEDIAN; otherwise it keeps its old texture.
		if(gpic.Get_b_Visible_ADV(0) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image38.image 		= gpic.Get_Tex2D_ADV(0);		}
		if(gpic.Get_b_Visible_ADV(1) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image83.image 		= gpic.Get_Tex2D_ADV(1);		}
		if(gpic.Get_b_Visible_ADV(2) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image17.image 		= gpic.Get_Tex2D_ADV(2);		}
		if(gpic.Get_b_Visible_ADV(3) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image79.image 		= gpic.Get_Tex2D_ADV(3);		}
		if(gpic.Get_b_Visible_ADV(4) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image80.image 		= gpic.Get_Tex2D_ADV(4);		}
		if(gpic.Get_b_Visible_ADV(5) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image77.image 		= gpic.Get_Tex2D_ADV(5);		}
		if(gpic.Get_b_Visible_ADV(6) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image289.image 		= gpic.Get_Tex2D_ADV(6);		}
		if(gpic.Get_b_Visible_ADV(7) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image290.image 		= gpic.Get_Tex2D_ADV(7);		}
		if(gpic.Get_b_Visible_ADV(8) == (int)GPIC.E_BUTTON_POS.MEDIAN)				{				image291.image 		= gpic.Get_Tex2D_ADV(8);		}
	}
	#endregion

	// the new version's store page
	public void button57_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		// Any platform ID other than 0, 2 or 4 opens nothing, though the click sound still plays.
		switch ( XML_DB.g_n_PlatformID )
		{
			case 0: Application.OpenURL(XML_DB.g_strGoogleLink); break;
			case 2: Application.OpenURL(XML_DB.g_strIOSLink); break;
			case 4: Application.OpenURL(XML_DB.g_strAmazonLink); break;
		}
	}

	/// <summary>
	/// Opens a fixed listing page chosen by g_n_PlatformID; other IDs do nothing, and no sound is
	/// played.
	/// </summary>
	public void button146_ClickUp(iGUIButton caller)
	{
		switch ( g_n_PlatformID )
		{
			case 0: Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio+Limited"); break;
			case 2: Application.OpenURL("https://itunes.apple.com/us/developer/example-studio-limited/id000000000"); break;
			case 4: Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Example%20Studio%20Limited&node=2350149011"); break;
		}
	}
	
	/// <summary>
	/// Coroutine that sends _UID to the server and, on an accepted reply, stores the returned
	/// region and saves the global values.
	/// </summary>
	private IEnumerator postRegion ( int _UID )
	{
		// The hash is built from the user ID concatenated with the uKEY string from
		// g_lis_BaseValue_S and is lower-cased before it is sent.
		string hash1 = Sha256Sum (_UID + XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField (XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, _UID);
		form.AddField (XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash1);	
		
		Request www = new Request("https://ss.studio.example/app_db/acar2/postRegion.php", form);
		// Suspends the coroutine until the request completes; the response is read only after
		// this.
		yield return www.Send();
		
		print(www.response.Text);
		print(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue);
		
		
		
		// We should receive a "Finish" string from the PHP script if the post is successful
		if (www.response.Text.Contains("Finish") ) {
			// Each GResult entry is read in turn, so with several entries the last accepted one
			// sets the region.
			XMLInStream stream = new XMLInStream(www.response.Text);
			stream.List("GResult", delegate(XMLInStream entryStream) {
				string strResult, strRegion;
				entryStream.Content("Pxy0", out strResult)
						  .Content("Pxy1", out strRegion);

				// Only these two result tokens save the region; any other value leaves
				// g_str_Region and the saved data unchanged.
				if(strResult == "Done0" || strResult == "Done1")
				{
					XML_DB.g_str_Region = strRegion;
					XML_DB.GV_Save();
				}
			});
		}		
	}
	
	/// <summary>
	/// Plain container with public fields and no behavior, like clsRankData.
	/// </summary>
	public class clsLang
	{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}
}
