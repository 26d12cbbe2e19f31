using UnityEngine;
using System;
using System.Collections;
using iGUI;

// The menu's talk with the game's web server: ranking board, score and stats posts, game init.
public partial class iGUICode_World : MonoBehaviour
{
	// kinds of the ranking boards: board n (GV 24, 1..18) ranks kind (n-1)/2, odd n the totals, even n the day's values
	// (score: PostScoreT3; scenes, cars, coins, adv, fbs: PostOtherT3; race, time, battle: PostIndiv of the mode)
	private string Rank_Sel_Kind(int _nType)
	{
		// Board n maps to kind (n-1)/2 with integer division: boards 13 and 14 give 6, "race"; 15
		// and 16 give "time"; 17 and anything higher fall through to "battle".
		switch ((_nType - 1) / 2)
		{
		case 0: return "score";
		case 1: return XML_DB.g_lis_BaseValue_S[147].sValue;
		case 2: return XML_DB.g_lis_BaseValue_S[148].sValue;
		case 3: return XML_DB.g_lis_BaseValue_S[96].sValue;
		case 4: return XML_DB.g_lis_BaseValue_S[149].sValue;
		case 5: return XML_DB.g_lis_BaseValue_S[150].sValue;
		case 6: return "race";
		case 7: return "time";
		}
		return "battle";
	}

	/// <summary>
	/// Even board numbers are the day's boards, odd ones the totals.
	/// </summary>
	private bool Rank_Sel_Daily(int _nType)
	{
		return _nType % 2 == 0;
	}

	//------------------------------------------------------------------ ranking board
	// the board chosen (GV 24): ask the server for its rows
	private void Update_Rank_Sel_Type_Image_data()
	{
		int nType = XML_DB.g_lis_GV_I[24].nValue;
		XML_DB.GV_Save();
		Update_RankShow_Total_Daily_Remain_Text();

		// Rows are marked unused before the list is refreshed, so the previous board's rows do not
		// show while the new ones load.
		for (int i = 0; i < lis_RankData.Count; i++)
		{
			lis_RankData[i].bUse = false;
		}
		Update_SV_Content(nType);

		// The board choice and buttons 47..49 stay passive while the request runs.
		// GetIndvDailyTotal gets the kind, "Daily" or "Total", and a descending order.
		image233.setEnabled(true);		// waiting for the rows
		dropDownList1.passive = true;
		button47.passive = true;
		button48.passive = true;
		button49.passive = true;

		StartCoroutine(GetIndvDailyTotal(Rank_Sel_Kind(nType), Rank_Sel_Daily(nType) ? "Daily" : "Total", "desc"));
	}

	// a day's board shows the time left of the ranking day
	private void Update_RankShow_Total_Daily_Remain_Text()
	{
		label50.setEnabled(Rank_Sel_Daily(XML_DB.g_lis_GV_I[24].nValue));
	}

	// the server's clock: the local one moved by the difference game init found (seconds since 1970)
	private int Get_Server_Time()
	{
		// 10,000,000 ticks make one second. With no stored offset (0), this is plain UTC seconds
		// since 1970; otherwise it is local seconds plus the offset.
		long lSec = (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000;
		if (XML_DB.g_lis_GV_LG[2].lValue != 0)
			lSec = DateTime.Now.Ticks / 10000000 + XML_DB.g_lis_GV_LG[2].lValue;
		return (int)lSec;
	}

	//------------------------------------------------------------------ score and stats posts
	// 0: after a race (the name first), 1: track bought, 2: car bought, 6: after a gift
	private void RankInputShow(int _nType)
	{
		g_n_Rank_Input_Type = _nType;
		welvitra_adv_work.Act_Hide_Banner();
		// Every container goes passive and only container19 stays live, so the dialog takes all
		// input.
		Set_All_Container_Passive(true);
		container19.passive = false;
		container19.setEnabled(true);
		image188.setEnabled(false);
		image203.setEnabled(false);
		button41.setEnabled(false);
		textfield1.value = XML_DB.g_Rec_Name;

		// After a race, or with no saved name, the name field waits for button42; otherwise the
		// stats post goes out at once.
		if (_nType == 0 || XML_DB.g_Rec_Name.Length == 0)
		{
			textfield1.setEnabled(true);
			button42.setEnabled(true);
			return;
		}
		Rank_Post();
	}

	private void Rank_Post()
	{
		textfield1.setEnabled(false);
		button42.setEnabled(false);
		image188.setEnabled(true);		// sending

		if (g_n_Rank_Input_Type == 0)
		{
			StartCoroutine(Rank_Post_Race());
			return;
		}
		// no count of ads watched is kept
		StartCoroutine(PostOtherT3(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_GV_I[30].nValue,
			XML_DB.g_lis_GV_I[29].nValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue, 0, XML_DB.g_lis_GV_I[23].nValue));
	}

	// the score with the car, then the day's score on the board of the race's mode
	private IEnumerator Rank_Post_Race()
	{
		yield return PostScoreT3(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue,
			XML_DB.g_lis_GV_I[31].nValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue);
		// PostScoreT3 enables button41 only on failure. The mode post is then skipped, and the
		// retry button sends both again.
		if (button41.enabled) yield break;

		// Mode 1 gives board 13 (race), 2 gives 15 (time), 3 gives 17 (battle).
		int nMode = XML_DB.g_lis_GV_I[50].nValue;
		yield return PostIndiv(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue, XML_DB.g_Rec_Name, Rank_Sel_Kind(13 + 2 * (nMode - 1)),
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue, XML_DB.g_lis_GV_I[31].nValue);
	}

	// name given
	public void button42_ClickUp(iGUIButton caller)
	{
		if (textfield1.value.Trim().Length == 0) return;
		XML_DB.SndEffect_Play(0);
		XML_DB.g_Rec_Name = textfield1.value.Trim();
		XML_DB.GV_Save();
		Rank_Post();
	}

	// send again after a failed post
	public void button41_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		// Hidden before posting, so a new failure shows them again.
		button41.setEnabled(false);
		image203.setEnabled(false);
		Rank_Post();
	}

	//------------------------------------------------------------------ game init, device
	// once a run, with the menu up: game init (server time, store links, version), then this install's device
	private void Check_UDID()
	{
		// Update calls this every frame; the flag makes the requests go out once a run.
		if (g_b_UDID) return;
		g_b_UDID = true;

		if (g_bReqGameInit)
			StartCoroutine(Post_GameInit());
		// The device post needs a server uid above 0.
		if (XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue > 0)
			StartCoroutine(Post_DeviceFileUDID(XML_DB.g_strUDID, SystemInfo.deviceModel, g_str_PlatformVer));
	}
}
