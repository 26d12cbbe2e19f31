/*
 * Handles taps and slider drags for several screens of one world-menu class: weapon upgrades, car
 * selection, body colours, payment-mode choice, cloud backup and restore, and a connection/ad
 * status panel. Weapon buying and selecting both read the two tab indices g_n_WeaponDeal_Sel_One
 * and g_n_WeaponDeal_Sel_Two. They copy the car's pending level field (nWD_Sel_*) into its
 * matching applied field (nWD_L_*), then save and redraw. Buying first charges through
 * WeaponDetail_Buy_inner. Money and gem counters live in XML_DB.g_lis_GV_I and are saved with
 * XML_DB.GV_Save after each change. The cloud coroutines send the player ID and a SHA-256 hash
 * over an HTTP form, then set label225 from the reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	public void image235_Click (iGUIImage caller )
	{
		XML_DB.SndEffect_Play(0);
		// Steps the weapon detail selection by one via WeaponDetail_Select_Arrow; the sound plays
		// first so feedback is immediate.
		WeaponDetail_Select_Arrow(1);
	}

	/// <summary>
	/// Charges the player for one weapon level and reports whether the charge happened. _type 0
	/// takes the full price _P in MONEY. _type 1 takes half the price (integer division, so 101
	/// becomes 50) plus 5 DIA per level _Seq, so level 3 costs 15. Both balances are checked before
	/// either is reduced, so a failed check changes nothing. Any other _type returns false. On
	/// success the balance is saved at once and the money label refreshed.
	/// </summary>
	bool WeaponDetail_Buy_inner (int _type,int _P,int _Seq)
	{
		if(_type==0)
		{
			if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue>=_P)
			{
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue-=_P;
				XML_DB.GV_Save();
				Update_Label_moeny_now ();
				return true;				
			}
		}
		else if(_type==1)
		{
			// Both conditions must hold together; with _Seq 0 the DIA part costs nothing and only
			// half the coins are needed.
			if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue>=(_P/2) && XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue>=(5*_Seq))
			{
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue-=(_P/2);
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue-=(5*_Seq);
				XML_DB.GV_Save();
				Update_Label_moeny_now ();
				return true;				
			}
		}

		return false;
	}

	/// <summary>
	/// Buys the currently selected level of the weapon shown by the two tabs for the selected car.
	/// Tab 0, 2 and 3 each have one pending/applied field pair. Tab 1 uses the sub-tab 0 to 5 to
	/// pick one of six rocket pairs. The pending level is passed both to the price lookup and as
	/// _Seq, so the DIA cost grows with the level. Only when the charge succeeds is the pending
	/// level copied to the applied field and recorded through XML_DB.WeaponDetail_Buy_In.
	/// </summary>
	void WeaponDetail_Buy (int _type)
	{
		int nTabSel = g_n_WeaponDeal_Sel_One;
		int nSubTabSel = g_n_WeaponDeal_Sel_Two;
		// Stays 0 unless a purchase succeeds, so after a refused purchase the display below is
		// refreshed with level 0.
		int nWL = 0;
		int nP = 0;
		if(nTabSel==0)
		{
			nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher);
			if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher))
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher ;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
			}
		}
		else if(nTabSel==1)
		{
			// Sub-tab values outside 0 to 5 match no case, so nothing is bought or charged.
			switch(nSubTabSel)
			{
			case 0:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			case 1:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			case 2:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			case 3:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			case 4:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			case 5:
				nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky);
				if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky))
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky;
					nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
				}
				break;
			}
		}
		else if(nTabSel==2)
		{
			nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun);
			if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun))
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun ;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
			}
		}
		else if(nTabSel==3)
		{
			nP = XML_DB.Get_WeaponDetail_Price(nTabSel,nSubTabSel,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine);
			if(WeaponDetail_Buy_inner(_type,nP,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine))
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine ;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue , nTabSel , nSubTabSel , nWL );
			}
		}
		// Runs whether or not anything was bought, and the display is redrawn from the current tab
		// state with nWL.
		XML_DB.GV_Save();
		WeaponDetail_Display (g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two , nWL);
	}

	public void button126_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		WeaponDetail_Select();
	}

	public void button127_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		// The argument selects the payment mode in WeaponDetail_Buy_inner: 0 is coins only.
		WeaponDetail_Buy(0);//Coins
	}
	public void button128_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		// Mode 1 charges half the coin price plus gems scaled by the level.
		WeaponDetail_Buy(1);//Cores
	}

	/// <summary>
	/// Applies the pending level of the shown weapon to the selected car without any charge, using
	/// the same tab and sub-tab mapping as WeaponDetail_Buy. A tab outside 0 to 3 leaves nWL at 0
	/// but still saves and redraws.
	/// </summary>
	void WeaponDetail_Select()
	{
		int nTabSel = g_n_WeaponDeal_Sel_One;
		int nSubTabSel = g_n_WeaponDeal_Sel_Two;
		int nWL = 0;
		if(nTabSel==0)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher;
			nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher ;
		}
		else if(nTabSel==1)
		{
			switch(nSubTabSel)
			{
			case 0:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
				break;
			case 1:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky;
				break;
			case 2:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground;
				break;
			case 3:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky;
				break;
			case 4:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground;
				break;
			case 5:
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky;
				nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky;
				break;
			}
		}
		else if(nTabSel==2)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun;
			nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun ;
		}
		else if(nTabSel==3)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine;
			nWL = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine ;
		}
		XML_DB.GV_Save();
		WeaponDetail_Display (g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two , nWL);
	}

	public void button129_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		// Each of these handlers enables container10 before filling it, and differs only in the
		// detail index 4 to 8 passed to setup_shop_item_detail_show.
		container10.setEnabled(true);
		setup_shop_item_detail_show(4);
	}
	
	public void button130_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(5);
	}
	
	public void button131_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(6);
	}

	public void button132_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(7);
	}
	public void button133_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(8);
	}

	public void intHorizontalSlider1_DragEnd (iGUIIntHorizontalSlider caller )
	{
		// After the track slider is applied, Scene_Action runs twice with the same show action,
		// once for the coins price string and once for the coins-and-gems one.
		Sel_Track_Slider();
		Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);
	}

	/// <summary>
	/// Switches the selected car from the 1-based slider value, so slider 1 selects car index 0.
	/// The previous car's model is hidden before CAR_SEL changes, since the model name is built
	/// from the index. All four arrow images are re-enabled and then selectively disabled at the
	/// ends.
	/// </summary>
	public void intHorizontalSlider2_DragEnd (iGUIIntHorizontalSlider caller )
	{
		print ("slider2");
		//step1
		string s1 = XML_DB.g_lis_BaseValue_S[78].sValue+XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;
		Show_Car(s1,false);
		image142.setEnabled(true);
		image143.setEnabled(true);
		image287.setEnabled(true);
		image288.setEnabled(true);
		//step2:
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue = intHorizontalSlider2.value-1;
		//step3:
		if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue <=0)
		{
			image142.setEnabled(false);
			image287.setEnabled(false);
		}
		if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue >=XML_DB.lis_CarData.Count-1)
		{
			image143.setEnabled(false);
			image288.setEnabled(false);
		}
		//step4
		string s2 = XML_DB.g_lis_BaseValue_S[78].sValue+XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;
		// The new model is shown only after CAR_SEL is updated, and the car-specific refreshes
		// below depend on that new index.
		Show_Car(s2,true);
		sel_car();

		Car_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);

		CarDetail_Display_FULL ();
		Car_Skin_Init();
	}

	/// <summary>
	/// Picks the text variant for the coin-purchase buttons: platform IDs 4 and 2 map to their own
	/// variant, and every other platform falls back to variant 0.
	/// </summary>
	void AddCoins_Label_Update ()
	{
		int nArranePlatformID = 0;
		if(XML_DB.g_n_PlatformID == 4)
		{
			nArranePlatformID = 4;
		}
		if(XML_DB.g_n_PlatformID == 2)
		{
			nArranePlatformID = 2;
		}
		button35.label.text = XML_Get_ITEM_Text("button35",nArranePlatformID);
		button36.label.text = XML_Get_ITEM_Text("button36",nArranePlatformID);
		button37.label.text = XML_Get_ITEM_Text("button37",nArranePlatformID);
		button38.label.text = XML_Get_ITEM_Text("button38",nArranePlatformID);
		button39.label.text = XML_Get_ITEM_Text("button39",nArranePlatformID);
		label118.label.text = XML_Get_ITEM_Text("label118",nArranePlatformID);
	}

	/// <summary>
	/// Previews body colour nClrID on the selected car through Change_Car_Skin. button95 is enabled
	/// only when the previewed colour differs from the car's stored nColor, so re-choosing the
	/// current colour leaves it disabled. The stored colour itself is not changed here.
	/// </summary>
	void BodyColorImage(int nClrID)
	{
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		Change_Car_Skin(nClrID);
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor != nClrID)
		{
			button95.setEnabled(true);
		}
		else
		{
			button95.setEnabled(false);
		}
	}
	
	public void image260_Click (iGUIImage caller )
	{
		// Images 260 through 282 map in order to colour IDs 4 through 26, always the image number
		// minus 256.
		BodyColorImage(4);
	}
	
	public void image261_Click (iGUIImage caller )
	{
		BodyColorImage(5);
	}
	
	public void image262_Click (iGUIImage caller )
	{
		BodyColorImage(6);
	}
	
	public void image263_Click (iGUIImage caller )
	{
		BodyColorImage(7);
	}
	
	public void image264_Click (iGUIImage caller )
	{
		BodyColorImage(8);
	}
	
	public void image265_Click (iGUIImage caller )
	{
		BodyColorImage(9);
	}
	
	public void image266_Click (iGUIImage caller )
	{
		BodyColorImage(10);
	}
	
	public void image267_Click (iGUIImage caller )
	{
		BodyColorImage(11);
	}
	
	public void image268_Click (iGUIImage caller )
	{
		BodyColorImage(12);
	}
	
	public void image269_Click (iGUIImage caller )
	{
		BodyColorImage(13);
	}
	
	public void image270_Click (iGUIImage caller )
	{
		BodyColorImage(14);
	}
	
	public void image271_Click (iGUIImage caller )
	{
		BodyColorImage(15);
	}
	
	public void image272_Click (iGUIImage caller )
	{
		BodyColorImage(16);
	}
	
	public void image273_Click (iGUIImage caller )
	{
		BodyColorImage(17);
	}
	
	public void image274_Click (iGUIImage caller )
	{
		BodyColorImage(18);
	}
	
	public void image275_Click (iGUIImage caller )
	{
		BodyColorImage(19);
	}
	
	public void image276_Click (iGUIImage caller )
	{
		BodyColorImage(20);
	}
	
	public void image277_Click (iGUIImage caller )
	{
		BodyColorImage(21);
	}
	
	public void image278_Click (iGUIImage caller )
	{
		BodyColorImage(22);
	}
	
	public void image279_Click (iGUIImage caller )
	{
		BodyColorImage(23);
	}
	
	public void image280_Click (iGUIImage caller )
	{
		BodyColorImage(24);
	}
	
	public void image281_Click (iGUIImage caller )
	{
		BodyColorImage(25);
	}
	
	public void image282_Click (iGUIImage caller )
	{
		BodyColorImage(26);
	}

	public void button134_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		// Stores the chosen payment mode in global slot 9 (0 coins, 1 cores, 2 both), then closes
		// container16 and opens container7; the two handlers below differ only in the stored
		// value.
		XML_DB.g_lis_GV_I[9].nValue = 0;//Coins
		container16.setEnabled(false);
		container7.setEnabled(true);
	}
	public void button135_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_lis_GV_I[9].nValue = 1;//Cores
		container16.setEnabled(false);
		container7.setEnabled(true);
	}
	public void button136_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_lis_GV_I[9].nValue = 2;//coins and cores
		container16.setEnabled(false);
		container7.setEnabled(true);
	}

	/// <summary>
	/// Closes container16 and both buttons, then returns to the previous screen. If g_str_last_page
	/// equals base string 129, container2 opens. Otherwise container11 opens together with one
	/// sub-container chosen by global slot 50. Values 1 to 3 pick container12 to container14, and
	/// any other value opens no sub-container.
	/// </summary>
	public void button137_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container16.setEnabled(false);
		button29.setEnabled(false);
		button89.setEnabled(false);

		if (g_str_last_page == XML_DB.g_lis_BaseValue_S[129].sValue) {
			container2.setEnabled(true);
		} else {
			container11.setEnabled(true);
			switch(XML_DB.g_lis_GV_I[50].nValue)
			{
			case 1 :
				container12.setEnabled(true);
				break;
			case 2 :
				container13.setEnabled(true);
				break;
			case 3 :
				container14.setEnabled(true);
				break;
			}
		}
	}

	/// <summary>
	/// Starts a cloud backup. With no network, status text 7 is shown and nothing else happens.
	/// Otherwise the user data is loaded and the ID checked. An invalid ID returns early with
	/// status text 0 and the button still enabled.
	/// </summary>
	public void button140_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);

		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label225.label.text = XML_Get_ITEM_Text("label225",7);
		}else
		{
			label225.label.text = XML_Get_ITEM_Text("label225",0);
			welvitra_fb_work.Act_LoadUserData();
			if(welvitra_fb_work.Act_Check_Valid_ID()==false)
			{
				return ;
			}

			// StartCoroutine runs the coroutine up to its first yield before returning, so status
			// text 1 is set afterwards and is later replaced by the result text when the reply
			// arrives. Disabling the button prevents a second overlapping request.
			StartCoroutine (Cloud_Backup());
			button140.setEnabled(false);
			label225.label.text = XML_Get_ITEM_Text("label225",1);
		}
	}
	/// <summary>
	/// Same checks as the backup button, but starts Cloud_Restore and shows status text 3 while
	/// waiting.
	/// </summary>
	public void button141_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);

		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label225.label.text = XML_Get_ITEM_Text("label225",7);
		}else
		{
			label225.label.text = XML_Get_ITEM_Text("label225",0);
			welvitra_fb_work.Act_LoadUserData();
			if(welvitra_fb_work.Act_Check_Valid_ID()==false)
			{
				return ;
			}

			StartCoroutine (Cloud_Restore());
			button141.setEnabled(false);
			label225.label.text = XML_Get_ITEM_Text("label225",3);
		}
	}

	/// <summary>
	/// Closes container37, makes container2 interactive again by clearing passive, and shows the
	/// banner ad.
	/// </summary>
	public void button142_ClickUp (iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container37.setEnabled(false);
		container2.passive = false;
		
		welvitra_adv_work.Act_Show_Banner ();
	}


	//////////////////////
	// -backup
	IEnumerator Cloud_Backup()
	{
		// The saved data is read first so the hash covers exactly the string that is sent.
		string strDataInfo = XML_DB.Data_Int_set_Get ();
		welvitra_fb_work.g_str_User_ID = welvitra_fb_work.Act_Get_ID();
		// The hash covers ID, data and the uKEY base string joined in that order, lowercased.
		// Changing the order or case changes the value the server receives.
		string hash = Sha256Sum (welvitra_fb_work.g_str_User_ID + strDataInfo + XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();

		WWWForm form = new WWWForm(); 
		form.AddField("FBID", welvitra_fb_work.g_str_User_ID); 
		form.AddField ("datainfo", strDataInfo);
		form.AddField ("hash", hash);
		
		HTTP.Request www = new HTTP.Request("https://www.game-backend.example/app_db/acar2/dataBackup.php", form);
		yield return www.Send();
		print(www.response.Text);
		// A reply containing either 000P or 001P counts as success (status text 2); any other
		// reply, including an empty one, gives status text 5.
		if(www.response.Text.Contains("000P") || www.response.Text.Contains("001P"))
		{
			label225.label.text = XML_Get_ITEM_Text("label225",2);
		}else
		{
			label225.label.text = XML_Get_ITEM_Text("label225",5);
		}
	}
	
	// -restore
	IEnumerator Cloud_Restore()
	{
		welvitra_fb_work.g_str_User_ID = welvitra_fb_work.Act_Get_ID();
		string hash = Sha256Sum (welvitra_fb_work.g_str_User_ID + XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue).ToLower();

		WWWForm form = new WWWForm(); 
		form.AddField("FBID", welvitra_fb_work.g_str_User_ID); 
		form.AddField ("hash", hash);

		HTTP.Request www = new HTTP.Request("https://www.game-backend.example/app_db/acar2/dataRestore.php", form);
		yield return www.Send();
		print(www.response.Text);
		if(www.response.Text.Contains("Done"))
		{
			// Done0 marks data returned. A reply containing Done but not Done0 shows status text
			// 6, and a reply without Done leaves the status text unchanged.
			if(www.response.Text.Contains("Done0"))
			{
				// The reply is split on %, and the third piece is the saved data. For example, a
				// reply of the form a%b%c yields c. A reply with fewer than three pieces makes
				// strSplit[2] throw.
				string[] strSplit = www.response.Text.Split('%');
				for(int i=0 ; i<strSplit.Length ; i++)
				{
					print(strSplit[i]);	
				}
				XML_DB.Data_Int_set_To(strSplit[2]);
				print("load ");
				XML_DB.g_strUDID = SystemInfo.deviceModel+SystemInfo.graphicsDeviceName+SystemInfo.graphicsDeviceVendor;
				string sT = string.Empty;
				// Every car model is hidden by index first, so only the car selected by the
				// restored CAR_SEL is visible after the next Show_Car.
				for(int i=0 ; i<XML_DB.g_lis_Car.Count  ; i++)
				{
					sT = XML_DB.g_lis_BaseValue_S[78].sValue+i;
					Show_Car(sT , false);
				}
				sT = XML_DB.g_lis_BaseValue_S[78].sValue+XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;
				Show_Car(sT , true);
				sel_car();
				Car_Skin_Init();
				Update_Label_moeny_now();


				// Saves the restored global values so they persist before the success text 4 is
				// shown.
				XML_DB.GV_Save();

				label225.label.text = XML_Get_ITEM_Text("label225",4);
			}else
			{
				label225.label.text = XML_Get_ITEM_Text("label225",6);
			}
		}
	}

	/// <summary>
	/// Refreshes the connection panel, but only while container38 is enabled. With no network it
	/// shows text 2 and disables button143. When the network first comes back, the shared ad reload
	/// timer is set to 2. Until g_b_Adv_Click_Done is set, button143 stays disabled with a
	/// countdown of 5 minus that timer. For example, a timer of 2 shows (3), and the button enables
	/// once the timer reaches 5.
	/// </summary>
	void Check_Connection_EnB ()
	{
		if(!container38.enabled)
		{
			return;
		}
		//check connection
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label226.label.text = XML_Get_ITEM_Text("label226",2);
			button143.setEnabled(false);
			g_b_Internet=false;
		}else
		{
			if(!g_b_Internet)
			{
				g_b_Internet = true;
				welvitra_adv_work.g_f_Time2ReloadInterAdv = 2;
			}
			if(!g_b_Adv_Click_Done)
			{
				if(welvitra_adv_work.g_f_Time2ReloadInterAdv < 5)
				{
					float fTime = 5-welvitra_adv_work.g_f_Time2ReloadInterAdv;
					// F0 rounds the remaining time to a whole number, so 2.6 is shown as 3.
					label226.label.text = XML_Get_ITEM_Text("label226",3)+" ("+fTime.ToString("F0")+")";
					button143.setEnabled(false);
				}else
				{
					label226.label.text = XML_Get_ITEM_Text("label226",0);
					button143.setEnabled(true);
				}
			}
		}
	}
}
