using UnityEngine;
using System;
using iGUI;

// The menu's ads and in-app purchases: the reward after an ad, the watch-an-ad track unlock, the add-coins dialog.
public partial class iGUICode_World : MonoBehaviour
{
	private const int ADV_REWARD_COINS = 1000;		// coins for an ad watched in the free-coins dialog

	//------------------------------------------------------------------ ads
	// an ad that was watched and closed gives its reward, once
	private void Check_Admob_Click()
	{
		// Returns until an ad is both started here and reported closed by the ad code.
		if (!g_b_InterAdvShowing) return;
		// -1 from the ad code marks the ad screen as closed; until then this returns and is
		// checked again on a later call.
		if (welvitra_adv_work.g_n_InterPresentScreen != -1) return;

		// Cleared before any reward is paid, so a repeated call cannot pay twice.
		g_b_InterAdvShowing = false;
		g_b_InterAdvDone = true;
		g_b_ADV_Trigger = true;
		welvitra_adv_work.g_n_InterPresentScreen = 0;
		welvitra_adv_work.g_f_Time2ReloadInterAdv = 0;	// the next ad loads in a while

		switch (g_n_InterAdType)
		{
		case 1:		// free coins
			// Ticks count 100 ns, so dividing by 10,000,000 stores whole seconds:
			// 630,000,000,000,000,000 ticks gives 63,000,000,000 s.
			XML_DB.g_lis_GV_LG[0].lValue = DateTime.Now.Ticks / 10000000;
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue += ADV_REWARD_COINS;
			label128.label.text = "+" + ADV_REWARD_COINS;
			label128.setEnabled(true);
			StartCoroutine(PostAddCoins(XML_DB.g_Rec_Name, ADV_REWARD_COINS));
			break;

		case 3:		// the track shown is unlocked
			XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock = 0;
			container38.setEnabled(false);
			container11.passive = false;
			sel_track_show_map();
			// The coins row is shown first because the coins-and-gems call reads button68.enabled
			// to decide on label123.
			Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
			Scene_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);
			break;

		case 4:		// the car shown is unlocked
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock = 0;
			container38.setEnabled(false);
			container15.passive = false;
			Car_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);
			Car_Action(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);
			sel_car();
			break;

		case 5:		// the car part level shown is unlocked
			container38.setEnabled(false);
			container32.passive = false;
			CarDetail_Enable(g_n_Car_Detail_Sel);
			CarDetail_Display_Update(g_n_Car_Detail_Sel);
			break;
		}
		// Saved for every ad type, including one that matches no case.
		XML_DB.GV_Save();
		Update_Label_moeny_now();
	}

	// watch an ad to unlock what container38 offers (opened by Adv_Offer_Show); the reward comes when it closes
	public void button143_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		button143.setEnabled(false);
		g_b_Adv_Click_Done = true;
		g_b_InterAdvShowing = true;
		welvitra_adv_work.Act_LoadShow_InterAd();
	}

	//------------------------------------------------------------------ in-app purchase
	// a purchase the store has finished adds its coins ("...coins50k": 50,000) and is reported to the server
	private void Purchase_Done()
	{
		// -1 means nothing is pending; it is set back to -1 at the end so each purchase pays once.
		if (g_l_purchasedTimeLocal < 0) return;

		string[] arr = g_str_purchasedProductID.Split('.');
		int nCoins;
		// The last dot-separated part gives the amount: "coins50k" becomes "50k", then "50000". An
		// ID that does not parse leaves nCoins at 0, and that 0 is still saved and reported.
		int.TryParse(arr[arr.Length - 1].Replace("coins", "").Replace("k", "000"), out nCoins);
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue += nCoins;
		XML_DB.GV_Save();
		Update_Label_moeny_now();

		StartCoroutine(PostPurchased(g_l_purchasedTimeLocal.ToString(), g_str_purchasedProductID, g_l_purchasedTimeLocal.ToString()));
		StartCoroutine(PostAddCoins(XML_DB.g_Rec_Name, nCoins));
		g_l_purchasedTimeLocal = -1;
		g_str_purchasedProductID = string.Empty;
	}

	// Google Play billing
	private void Check_IAB_Done()
	{
		// Each store check pays only on its own platform ID: 0, 2 or 4.
		if (g_n_PlatformID == 0) Purchase_Done();
	}

	// App Store
	private void Check_IAP_IOS_Done()
	{
		if (g_n_PlatformID == 2) Purchase_Done();
	}

	// Amazon
	private void Check_IAP_AMZ_Done()
	{
		if (g_n_PlatformID == 4) Purchase_Done();
	}

	// add-coins dialog (container21) closed: back to the menu it came from
	public void button40_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container21.setEnabled(false);
		if (g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[122].sValue)
			container11.passive = false;
		else if (g_str_AddCoins_PrevMenu == "car")
			container15.passive = false;		// opened from the garage (button32)
	}
}
