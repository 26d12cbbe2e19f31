using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using iGUI;

// The menu screen's set-up, its language table and the small per-frame checks of the main menu.
public partial class iGUICode_World : MonoBehaviour
{
	void Awake()
	{
		instance = this;

		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		g_lis_igui_Container = new List<iGUIContainer>();
		g_lis_igui_Color = new List<iGUIImage>();
		g_lis_Lang = new List<clsLang>();

		// rank rows: ten rows of the ranking board, made one per frame by Create_Dynam_UI_One_Per_Frame
		lis_RankData = new List<clsRankData>();
		// Ten rows, matching the ten-slot label and image arrays below.
		for (int i = 0; i < 10; i++)
		{
			lis_RankData.Add(new clsRankData());
		}
		g_rank_iGUI_Num = new iGUILabel[10];
		g_rank_iGUI_Name = new iGUILabel[10];
		g_rank_iGUI_Value = new iGUILabel[10];
		g_rank_iGUImage = new iGUIImage[10];
	}

	void Start()
	{
		// platform values
		g_n_PlatformID = XML_DB.g_n_PlatformID;
		// Platform id 2 is iOS and 4 is Amazon; any other id counts as Google.
		switch (g_n_PlatformID)
		{
		case 2:	g_str_PlatformType = "ios";		g_str_PlatformVer = g_str_2_ver_platform_ios;		break;
		case 4:	g_str_PlatformType = "amazon";	g_str_PlatformVer = g_str_4_ver_platform_amazon;	break;
		default:	g_str_PlatformType = "google";	g_str_PlatformVer = g_str_0_ver_platform_google;	break;
		}

	}

	//========================================
	// the set-up, one step a frame (progress bar 0..45); Create_Dynam_UI_One_Per_Frame goes on to 100
	void OneByFrame_Start()
	{
		// 1000 marks the set-up done, and Update returns before its other work until then.
		if (g_n_OneByFrame_Start >= 1000) return;

		switch (g_n_OneByFrame_Start)
		{
		case 0:
			Add_Label_To_Bank();
			IGUI_ITEM_Binding();
			progressBar2.value = 10;
			break;
		case 1:
			Select_Flag_Lange(XML_DB.g_str_Lang);
			progressBar2.value = 20;
			break;
		case 2:
			// The sliders are one-based while the track and car indices are zero-based, so slider
			// value = index + 1.
			intHorizontalSlider1.min = 1;
			intHorizontalSlider1.max = XML_DB.lis_SceneData.Count;
			intHorizontalSlider2.min = 1;
			intHorizontalSlider2.max = XML_DB.lis_CarData.Count;
			// Every garage car is hidden first, then the selected one is shown, which also fits
			// its gun and launcher.
			for (int i = 0; i < XML_DB.g_lis_Car.Count; i++)
			{
				Show_Car(XML_DB.g_lis_BaseValue_S[78].sValue + i, false);
			}
			Show_Car(XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue, true);
			sel_car();
			Car_Skin_Init();
			progressBar2.value = 30;
			break;
		case 3:
			Update_Label_moeny_now();
			check_Daily_Time_Start();
			progressBar2.value = 45;
			// from the splash: the sound choice first, else the opening
			if (GlobalParam.g_nWorldGUIStage == 10)
			{
				// Stage 10 is cleared so the sound choice shows only on the first pass after the
				// splash.
				GlobalParam.g_nWorldGUIStage = 0;
				container18.setEnabled(true);
				container1.setEnabled(false);
			}
			else
			{
				container1.setEnabled(true);
			}
			// Update returns right after Create_Dynam_UI_One_Per_Frame until this flag is true
			// again.
			g_b_DynamCreate = false;
			break;
		default:
			// sound choice (container18), then the slot show (container17) until the opening (container1)
			ChinaMobile_SlotShow();
			// The set-up stays in this step while the sound choice or the slot show is up.
			if (container18.enabled || container17.enabled) return;
			g_n_OneByFrame_Start = 1000;
			return;
		}
		g_n_OneByFrame_Start++;
	}

	//========================================
	// background music follows the setting; checked once a second
	void Test_Function()
	{
		g_f_TimeCheckMusic += Time.deltaTime;
		if (g_f_TimeCheckMusic < 1f) return;
		// The timer restarts at 0 rather than dropping one second, so checks are at least a second
		// apart.
		g_f_TimeCheckMusic = 0f;
		setup_message_sound_update(false);
	}

	// music plays or stops as set
	void setup_message_sound_update(bool _bChange)
	{
		if (bgmMusic == null) return;
		// Music setting 1 plays and any other value stops. Play is called only when idle, so the
		// track does not restart at every check.
		if (XML_DB.g_lis_GV_I[14].nValue == 1)
		{
			if (!bgmMusic.isPlaying) bgmMusic.Play();
		}
		else if (bgmMusic.isPlaying)
		{
			bgmMusic.Stop();
		}
	}

	// the set-up page: texts of the page and the sound state
	void setup_message_update()
	{
		Language_Update();
		setup_message_sound_update(false);
	}

	//========================================
	// language table: Resources/Language_world_<lang>.xml, rows <L Name="" SEQ="" VAR="" fDFS="">text</L>;
	// the English rows follow, for the texts the language has none of its own
	void Lang_Load(string _strLang)
	{
		// The chosen language's rows go in before the English ones, and XML_Get_ITEM returns the
		// first match, so a language's own text wins and English only fills the gaps. If both
		// tables are missing, the list stays empty.
		g_lis_Lang.Clear();
		Lang_Load_Rows(_strLang);
		if (_strLang != "ENG") Lang_Load_Rows("ENG");
	}

	void Lang_Load_Rows(string _strLang)
	{
		TextAsset asset = Resources.Load(g_lang_table_name + _strLang) as TextAsset;
		if (asset == null)
		{
			Debug.LogError("no language table " + g_lang_table_name + _strLang);
			return;
		}
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(asset.text);
		foreach (XmlNode node in doc.DocumentElement.ChildNodes)
		{
			// Comments and text nodes between the rows are skipped.
			XmlElement e = node as XmlElement;
			if (e == null) continue;
			clsLang row = new clsLang();
			row.Name = e.GetAttribute("Name");
			// A missing or unreadable SEQ or fDFS leaves 0, because TryParse sets its out value on
			// failure.
			int.TryParse(e.GetAttribute("SEQ"), out row.SEQ);
			row.VAR = e.GetAttribute("VAR");
			// Invariant culture, so "1.5" parses the same on a device whose locale writes decimals
			// with a comma.
			float.TryParse(e.GetAttribute("fDFS"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out row.fDFS);
			row.sTEXT = e.InnerText;
			g_lis_Lang.Add(row);
		}
	}

	clsLang XML_Get_ITEM(string _strName, int _nSeq)
	{
		for (int i = 0; i < g_lis_Lang.Count; i++)
		{
			// A linear search; the first row with both the name and the SEQ wins.
			if (g_lis_Lang[i].SEQ == _nSeq && g_lis_Lang[i].Name == _strName) return g_lis_Lang[i];
		}
		return null;
	}

	public string XML_Get_ITEM_Text(string _strName)
	{
		return XML_Get_ITEM_Text(_strName, 0);
	}

	public string XML_Get_ITEM_Text(string _strName, int _nSeq)
	{
		clsLang row = XML_Get_ITEM(_strName, _nSeq);
		// A missing row gives an empty string, never null.
		return row == null ? string.Empty : row.sTEXT;
	}

	// every label and button of the banks takes its text (row SEQ 0) of the chosen language
	void Language_Update()
	{
		Lang_Load(XML_DB.g_str_Lang);
		foreach (iGUILabel lbl in g_lis_igui_lbl) Language_Set(lbl);
		foreach (iGUIButton btn in g_lis_igui_btn) Language_Set(btn);

		// Rows 1 and 2 of label50 are the texts before and after the remaining time of the ranking
		// day.
		g_str_dailyTime_0 = XML_Get_ITEM_Text("label50", 1);
		g_str_dailyTime_1 = XML_Get_ITEM_Text("label50", 2);
		Update_Label_moeny_now();
		if (container15.enabled) CarDetail_Display_FULL();
	}

	void Language_Set(iGUIElement _ele)
	{
		clsLang row = XML_Get_ITEM(_ele.name, 0);
		if (row == null) return;
		_ele.label.text = row.sTEXT;
		// An fDFS of 0 (absent or unreadable) keeps the element's font size.
		if (row.fDFS > 0) _ele.setDynamicFontSize(row.fDFS);
	}

	//========================================
	// coins, cores (ADc) and FBs
	void Update_Label_moeny_now()
	{
		// Thousands are grouped in the device's culture, e.g. 1234567 shows as 1,234,567.
		label4.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue.ToString("#,0");
		label7.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue.ToString();
		label12.label.text = XML_DB.g_lis_GV_I[23].nValue.ToString();
	}

	// the colour swatches show their colours (ids 0..26 of the colour table)
	void SetImage_Color()
	{
		for (int i = 0; i < g_lis_igui_Color.Count; i++)
		{
			for (int j = 0; j < XML_DB.g_lis_cardetail.Count; j++)
			{
				// Swatch i takes the colour row whose level is i; if several rows match, the last
				// one wins.
				if (XML_DB.g_lis_cardetail[j].nT != (int)XML_DB.NODETYPE.COLOR_B || XML_DB.g_lis_cardetail[j].nLv != i) continue;
				// strContent holds "r_g_b" with each part in 0..255, e.g. "255_128_0" gives (1,
				// 0.502, 0). int.Parse throws on a malformed part.
				string[] rgb = ((string)XML_DB.g_lis_cardetail[j].strContent).Split('_');
				g_lis_igui_Color[i].setColor(new Color(int.Parse(rgb[0]) / 255f, int.Parse(rgb[1]) / 255f, int.Parse(rgb[2]) / 255f, 1f));
			}
		}
	}

	// a new ranking day (server time): the daily score starts again
	void check_Daily_Time_Start()
	{
		long nSec = Get_Server_Time();
		// The start of the day as a multiple of 86400 seconds, e.g. 100000 gives 86400.
		int nDayStart = (int)(nSec - nSec % (24 * 3600));
		// Only a later day resets the day's score (GV 31) and stores the new start in GV 32; an
		// equal or earlier start leaves both unchanged.
		if (nDayStart > XML_DB.g_lis_GV_I[32].nValue)
		{
			XML_DB.g_lis_GV_I[32].nValue = nDayStart;
			XML_DB.g_lis_GV_I[31].nValue = 0;
			XML_DB.GV_Save();
		}
		label52.label.text = XML_DB.g_lis_GV_I[31].nValue.ToString();
	}

	// back from a race: coins got by sharing the result show in the labels
	void Check_FB_Input_After_Battle()
	{
		if (!g_bCheck_FBNew) return;
		// The flag is cleared so the labels refresh once per return.
		g_bCheck_FBNew = false;
		Update_Label_moeny_now();
	}

	// the garage camera turns round the car only on the garage page with no dialog over it
	void Cam_Activity()
	{
		RTSCam.g_b_AllowRot = container15.enabled && !container15.passive;
	}

	//========================================
	// item shop: the item's detail and its stock
	int ShopDetail_Stock_Index(int _nType)
	{
		// Item type 8 keeps its stock in GV 10; every other type keeps it in the GV of its own
		// number.
		return (_nType == 8) ? 10 : _nType;
	}

	void setup_shop_item_detail_show(int _nType)
	{
		g_nItemTypeSel = _nType;
		label13.label.text = XML_Get_ITEM_Text("label13", _nType);
		label14.label.text = XML_Get_ITEM_Text("label14", _nType);
		ShopDetail_ItemQty();
	}

	void ShopDetail_ItemQty()
	{
		// Update calls this every frame, but it only writes while the shop detail (container10) is
		// shown.
		if (!container10.enabled) return;
		label15.label.text = XML_Get_ITEM_Text("label15", 0) + " " + XML_DB.g_lis_GV_I[ShopDetail_Stock_Index(g_nItemTypeSel)].nValue;
	}
}
