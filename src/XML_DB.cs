/*
 * Loads the game's data tables and the player's progress, and serves them through static fields
 * and methods. Awake keeps one instance across levels, fills the static lists from the XML tables
 * in Resources, then resets progress to new-player defaults and lays the saved PlayerPrefs string
 * over them. Tables must load first, because the car and track progress lists are sized from the
 * car and track tables. Progress goes to and from one '|'-separated string whose car and track
 * records are written by reflection. Lookups for weapons, sound effects, store links and number
 * text read the same static lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;
using CodeStage.AntiCheat.ObscuredTypes;

// The game's data: tables loaded from Resources/DB_*.xml at start, and the player's progress saved in PlayerPrefs.
// A component on an object of level 0, kept across levels.
public class XML_DB : MonoBehaviour
{
	//------------------------------------------------------------------ element classes
	public class clsGV_I			{ public ObscuredInt nValue; }
	/// <summary>
	/// The GV_I and GV_LG values are table defaults that the saved progress string then overwrites.
	/// </summary>
	public class clsGV_LG			{ public long lValue; }
	public class clsBaseValue_I		{ public ObscuredInt nValue; }
	public class clsBaseValue_S		{ public ObscuredString sValue; }
	public class clsContainerTag	{ public string sValue; }

	// a car of the garage (table)
	public class clsCar
	{
		public string		PreFabName;		// prefab under PreFab/
		public ObscuredInt	Price;			// coins
		public string		Price_PLAY;		// "coins_gems"
		public string		PriceT0;		// "coins_gems_fbs"
		public string		PriceT1;		// "coins_gems"
		public string		strColor_P;		// paint price "coins_gems"
		public int			nArmor;
		public int			Control;
		public int			EnB;			// 1: unlocked by watching an ad, not bought
		public int			MADC;			// 1: no coins-only price
	}

	// a race track (table)
	public class clsScene
	{
		public string		strLoadScene;	// level name
		public int			Laps;
		public string		NPC_Car;		// car ids of the computer cars "c1_c2_c3_c4_c5"
		public string		Car_LineID;		// race line of each start position "l0_l1_l2_l3_l4_l5"
		public int			AntiSODir;
		public string		PosMapName;		// minimap picture under map/
		public int			PosMapSizeW;
		public int			PosMapSizeH;
		public ObscuredInt	Price;			// coins
		public string		Price_PLAY;		// "coins_gems"
		public string		PriceT0;		// "coins_gems_fbs"
		public string		PriceT1;		// "coins_gems"
		public string		PrizeType0;		// mode 1: prize of rank 1, 2, 3 "p1_p2_p3"
		public string		PrizeType1;		// mode 2: "distance_prize"
		public string		PrizeType2;		// mode 3: "distance_prize"
		public int			EnB;			// 1: unlocked by watching an ad, not bought
	}

	// a body colour (nT 0) or a car part level (nT 1..6)
	public class clsCarDetail
	{
		/// <summary>
		/// Get_Max_CarDetail_Parts counts the rows of one nT, so the rows of a type give its number
		/// of levels.
		/// </summary>
		public ObscuredInt		nT;			// NODETYPE / E_CarDetail_TYPE
		public ObscuredInt		nLv;		// level (colour id)
		public ObscuredInt		nP;			// price in coins
		public ObscuredString	strContent;	// "_"-separated values (colour "r_g_b")
		public int				EnB;		// 1: unlocked by watching an ad
	}

	// a weapon of the weapon shop: nTop 0 launcher, 1 rockets (nChild 0..5), 2 gun, 3 mine; nSeq its level
	class clsWeaponDetail
	{
		/// <summary>
		/// nTop, nChild and nSeq together pick one row in Find_WeaponDetail and build the
		/// owned-weapon key.
		/// </summary>
		public int		nTop;
		public int		nChild;
		public int		nSeq;
		public string	strModel;
		public string	strContent;
		public int		nPrice;
	}

	// progress of one car
	public class clsCarData
	{
		/// <summary>
		/// nLock is 0 for open and 1 for locked, and nColor starts at -1, as Reset_Progress sets
		/// them.
		/// </summary>
		public ObscuredInt nLock, nTrial, nColor;
		public ObscuredInt nL_Engine, nL_Turbo, nL_Gears, nL_Wheels, nL_Brake, nL_Susp;				// applied level
		public ObscuredInt nSel_Engine, nSel_Turbo, nSel_Gears, nSel_Wheels, nSel_Brake, nSel_Susp;		// level shown in the shop
		public ObscuredInt nB_Engine, nB_Turbo, nB_Gears, nB_Wheels, nB_Brake, nB_Susp;				// highest level bought
		/// <summary>
		/// Every public field here is an ObscuredInt, which Records_Get and Records_Set need, so
		/// any new field must be one too.
		/// </summary>
		public ObscuredInt nWD_L_Launcher, nWD_L_Rocket_SRKM_Ground, nWD_L_Rocket_SRKM_Sky, nWD_L_Rocket_LRKM_Ground,
			nWD_L_Rocket_LRKM_Sky, nWD_L_Rocket_AntiM_Ground, nWD_L_Rocket_AntiM_Sky, nWD_L_Gun, nWD_L_Mine;	// equipped weapon
		public ObscuredInt nWD_Sel_Launcher, nWD_Sel_Rocket_SRKM_Ground, nWD_Sel_Rocket_SRKM_Sky, nWD_Sel_Rocket_LRKM_Ground,
			nWD_Sel_Rocket_LRKM_Sky, nWD_Sel_Rocket_AntiM_Ground, nWD_Sel_Rocket_AntiM_Sky, nWD_Sel_Gun, nWD_Sel_Mine;	// weapon shown in the shop
	}

	// progress of one track
	public class clsSceneData
	{
		/// <summary>
		/// nRank starts at 4 in Reset_Progress.
		/// </summary>
		public ObscuredInt nLock, nTrial, nRank, nScore2, nScore3;		// best rank (mode 1), best times (modes 2, 3)
	}

	// what the player takes into a network race
	public class clsOwner
	{
		/// <summary>
		/// Only nScene2Play and nCarSel are read from DB_Owner; the nRec_ fields start at 0.
		/// </summary>
		public int nScene2Play, nCarSel;
		public int nRec_Item_Gun_G, nRec_Item_Gun_S, nRec_Item_Speed, nRec_Item_Mine;
		public int nRec_Item_Missile_SRAM_G, nRec_Item_Missile_AIR, nRec_Item_Missile_ZEUS;
	}

	//------------------------------------------------------------------ index names
	public enum E_BaseValue_S		{ ACT_SHOW = 79, PRICE_COINS = 80, PRICE_COINS_GEMS = 81, GIFT_PHP_STR = 93, END_KEY = 146, uKEY = 235 }
	public enum E_CarDetail_TYPE	{ Engine = 1, Turbo = 2, Gears = 3, Wheels = 4, Brake = 5, Suspension = 6 }
	public enum E_PRICE				{ CARDETAIL_UNLOCK_BUY_BY_DIA = 5 }
	public enum NODETYPE			{ COLOR_B = 0 }

	//------------------------------------------------------------------ shared state
	public static List<clsGV_I>				g_lis_GV_I			= new List<clsGV_I>();
	public static List<clsGV_LG>			g_lis_GV_LG			= new List<clsGV_LG>();
	public static List<clsBaseValue_I>		g_lis_BaseValue_I	= new List<clsBaseValue_I>();
	public static List<clsBaseValue_S>		g_lis_BaseValue_S	= new List<clsBaseValue_S>();
	public static List<clsCar>				g_lis_Car			= new List<clsCar>();
	public static List<clsScene>			g_lis_Scene			= new List<clsScene>();
	public static List<clsCarDetail>		g_lis_cardetail		= new List<clsCarDetail>();
	/// <summary>
	/// Index i of lis_CarData holds the progress of car i of g_lis_Car, and the same holds for
	/// lis_SceneData and g_lis_Scene.
	/// </summary>
	public static List<clsCarData>			lis_CarData			= new List<clsCarData>();
	public static List<clsSceneData>		lis_SceneData		= new List<clsSceneData>();
	public static List<clsOwner>			g_lis_Owner			= new List<clsOwner>();
	public static List<clsContainerTag>		g_lis_ContainerTag	= new List<clsContainerTag>();
	static List<clsWeaponDetail>			g_lis_WeaponDetail	= new List<clsWeaponDetail>();
	/// <summary>
	/// A key is added once by WeaponDetail_Buy_In and is never removed except when progress is
	/// reset or reloaded.
	/// </summary>
	static List<string>						g_lis_WeaponOwned	= new List<string>();		// "car_top_child_seq"
	static List<string[]>					g_lis_GameURL		= new List<string[]>();		// promoted games: google, ios, amazon

	/// <summary>
	/// GV_Save does nothing until this is set at the end of Awake.
	/// </summary>
	public static bool		g_bLoad_Done				= false;
	public static int		g_n_PlatformID				= 0;		// 0 google, 2 ios, 4 amazon
	public static string	g_str_Lang					= "ENG";
	public static string	g_strUDID					= "";
	public static string	g_str_Region				= "";
	public static string	g_Rec_Name					= "";
	public static string	g_strIOSLink				= "";
	public static string	g_strGoogleLink				= "";
	public static string	g_strAmazonLink				= "";
	public static bool		g_b_req_lang_sel			= false;	// first start: ask for the language
	public static bool		g_b_Req_Money_Label_Update	= false;
	public static int		g_n_ADBuyItemCur			= 0;		// items bought by ads in this race
	public static bool		g_b_Hide_Game_FB			= false;

	public AudioClip[]		g_clip_SndEffect;						// sound effects by id (set in the scene)

	/// <summary>
	/// This is the one surviving instance, used by SndEffect_Play for its clips and AudioSource.
	/// </summary>
	static XML_DB			g_scp_Instance;

	/// <summary>
	/// Progress, device id, region and the language flag are saved under separate PlayerPrefs keys.
	/// </summary>
	const string SAVE_KEY_DATA		= "XML_DB_Data";
	const string SAVE_KEY_UDID		= "XML_DB_UDID";
	const string SAVE_KEY_REGION	= "XML_DB_Region";
	const string SAVE_KEY_LANG_REQ	= "XML_DB_Lang_Req";	// 1: the language question still to come
	/// <summary>
	/// A save string must start with this head or Data_Int_set_To ignores all of it.
	/// </summary>
	const string DATA_HEAD			= "ACAR1";

	//------------------------------------------------------------------ start
	void Awake()
	{
		// When level 0 loads again, its new copy is destroyed so the tables are not loaded twice.
		if (g_scp_Instance && g_scp_Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		g_scp_Instance = this;
		DontDestroyOnLoad(gameObject);

		// Load_Progress must follow Load_Tables, since Reset_Progress makes one record per car and
		// track row.
		Load_Tables();
		Load_Progress();
		g_bLoad_Done = true;
	}

	//------------------------------------------------------------------ tables
	static XmlElement Load_XML(string _strName)
	{
		// The name has no extension; a missing table logs an error and gives an empty table.
		TextAsset asset = Resources.Load(_strName) as TextAsset;
		if (asset == null)
		{
			Debug.LogError("XML_DB: missing table " + _strName);
			return null;
		}
		XmlDocument doc = new XmlDocument();
		// LoadXml throws on malformed text, and nothing here catches it, so Awake stops before
		// g_bLoad_Done is set.
		doc.LoadXml(asset.text);
		return doc.DocumentElement;
	}

	/// <summary>
	/// Returns only element children of the root, so comments and whitespace are skipped.
	/// </summary>
	static List<XmlElement> Rows(string _strName)
	{
		List<XmlElement> lis = new List<XmlElement>();
		XmlElement root = Load_XML(_strName);
		if (root == null) return lis;
		foreach (XmlNode node in root.ChildNodes)
		{
			if (node is XmlElement) lis.Add((XmlElement)node);
		}
		return lis;
	}

	static string S(XmlElement _e, string _strAttr)	{ return _e.GetAttribute(_strAttr); }
	/// <summary>
	/// A missing or non-numeric attribute gives 0, because GetAttribute returns "" and TryParse
	/// then fails.
	/// </summary>
	static int N(XmlElement _e, string _strAttr)		{ int n; int.TryParse(_e.GetAttribute(_strAttr), out n); return n; }
	static long L(XmlElement _e, string _strAttr)		{ long n; long.TryParse(_e.GetAttribute(_strAttr), out n); return n; }

	// rows with an "id": the list gets every index up to the highest id
	static void Fill<T>(List<T> _lis, string _strName, Action<T, XmlElement> _set) where T : new()
	{
		_lis.Clear();
		foreach (XmlElement e in Rows(_strName))
		{
			// A row without an id goes to index 0.
			int id = N(e, "id");
			while (_lis.Count <= id) _lis.Add(new T());
			// With ids 0 and 2 the list gets three entries, and entry 1 keeps its new T() values.
			// Rows with the same id write into one object, so the later row wins for every field
			// it sets.
			_set(_lis[id], e);
		}
	}

	static void Load_Tables()
	{
		Fill(g_lis_GV_I, "DB_GV_I", (v, e) => v.nValue = N(e, "value"));
		Fill(g_lis_GV_LG, "DB_GV_LG", (v, e) => v.lValue = L(e, "value"));
		Fill(g_lis_BaseValue_I, "DB_BaseValue_I", (v, e) => v.nValue = N(e, "value"));
		Fill(g_lis_BaseValue_S, "DB_BaseValue_S", (v, e) => v.sValue = S(e, "value"));
		// Entries padded in by Fill never passed through S, so their sValue is still null; this
		// loop sets them to "".
		foreach (clsBaseValue_S v in g_lis_BaseValue_S)
		{
			if (v.sValue == null) v.sValue = "";
		}

		Fill(g_lis_Car, "DB_Car", (c, e) =>
		{
			c.PreFabName = S(e, "PreFabName");
			c.Price = N(e, "Price");
			c.Price_PLAY = S(e, "Price_PLAY");
			c.PriceT0 = S(e, "PriceT0");
			c.PriceT1 = S(e, "PriceT1");
			c.strColor_P = S(e, "strColor_P");
			c.nArmor = N(e, "nArmor");
			c.Control = N(e, "Control");
			c.EnB = N(e, "EnB");
			c.MADC = N(e, "MADC");
		});

		Fill(g_lis_Scene, "DB_Scene", (c, e) =>
		{
			c.strLoadScene = S(e, "strLoadScene");
			c.Laps = N(e, "Laps");
			c.NPC_Car = S(e, "NPC_Car");
			c.Car_LineID = S(e, "Car_LineID");
			c.AntiSODir = N(e, "AntiSODir");
			c.PosMapName = S(e, "PosMapName");
			c.PosMapSizeW = N(e, "PosMapSizeW");
			c.PosMapSizeH = N(e, "PosMapSizeH");
			c.Price = N(e, "Price");
			c.Price_PLAY = S(e, "Price_PLAY");
			c.PriceT0 = S(e, "PriceT0");
			c.PriceT1 = S(e, "PriceT1");
			c.PrizeType0 = S(e, "PrizeType0");
			c.PrizeType1 = S(e, "PrizeType1");
			c.PrizeType2 = S(e, "PrizeType2");
			c.EnB = N(e, "EnB");
		});

		// Car details, weapons, owners and game links keep file order and use no id.
		g_lis_cardetail.Clear();
		foreach (XmlElement e in Rows("DB_CarDetail"))
		{
			clsCarDetail c = new clsCarDetail();
			c.nT = N(e, "nT");
			c.nLv = N(e, "nLv");
			c.nP = N(e, "nP");
			c.strContent = S(e, "strContent");
			c.EnB = N(e, "EnB");
			g_lis_cardetail.Add(c);
		}

		g_lis_WeaponDetail.Clear();
		foreach (XmlElement e in Rows("DB_WeaponDetail"))
		{
			clsWeaponDetail w = new clsWeaponDetail();
			w.nTop = N(e, "nTop");
			w.nChild = N(e, "nChild");
			w.nSeq = N(e, "nSeq");
			w.strModel = S(e, "strModel");
			w.strContent = S(e, "strContent");
			w.nPrice = N(e, "nPrice");
			g_lis_WeaponDetail.Add(w);
		}

		g_lis_Owner.Clear();
		foreach (XmlElement e in Rows("DB_Owner"))
		{
			clsOwner o = new clsOwner();
			o.nScene2Play = N(e, "nScene2Play");
			o.nCarSel = N(e, "nCarSel");
			g_lis_Owner.Add(o);
		}

		Fill(g_lis_ContainerTag, "DB_ContainerTag", (v, e) => v.sValue = S(e, "value"));

		g_lis_GameURL.Clear();
		foreach (XmlElement e in Rows("DB_GameURL"))
		{
			// The order google, ios, amazon is the one OpenGameURL reads by index 0, 1 and 2.
			g_lis_GameURL.Add(new string[] { S(e, "google"), S(e, "ios"), S(e, "amazon") });
		}
	}

	//------------------------------------------------------------------ progress
	// defaults of a new player: car 0 and track 0 open, nothing else
	static void Reset_Progress()
	{
		lis_CarData.Clear();
		for (int i = 0; i < g_lis_Car.Count; i++)
		{
			clsCarData c = new clsCarData();
			// Only car 0 starts open, and only track 0 below.
			c.nLock = (i == 0) ? 0 : 1;
			c.nTrial = 1;
			c.nColor = -1;
			lis_CarData.Add(c);
		}
		lis_SceneData.Clear();
		for (int i = 0; i < g_lis_Scene.Count; i++)
		{
			clsSceneData s = new clsSceneData();
			s.nLock = (i == 0) ? 0 : 1;
			s.nTrial = 1;
			s.nRank = 4;
			lis_SceneData.Add(s);
		}
		g_lis_WeaponOwned.Clear();
		// The name and language return to defaults here, so a save that lacks them leaves them
		// this way.
		g_Rec_Name = "";
		g_str_Lang = "ENG";
	}

	static void Load_Progress()
	{
		// Defaults come first, so cars or tracks missing from an older save keep their new-player
		// values.
		Reset_Progress();

		g_strUDID = PlayerPrefs.GetString(SAVE_KEY_UDID, "");
		if (g_strUDID.Length == 0)
		{
			// The "N" format gives 32 hex digits without dashes, and the id is stored at once so
			// it stays the same next time.
			g_strUDID = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString(SAVE_KEY_UDID, g_strUDID);
		}
		g_str_Region = PlayerPrefs.GetString(SAVE_KEY_REGION, "");

		// With no stored flag, a player without save data is asked for a language and one with
		// save data is not.
		g_b_req_lang_sel = PlayerPrefs.GetString(SAVE_KEY_LANG_REQ, PlayerPrefs.HasKey(SAVE_KEY_DATA) ? "0" : "1") == "1";
		// A missing key gives "", and Data_Int_set_To returns at once, leaving the defaults.
		Data_Int_set_To(PlayerPrefs.GetString(SAVE_KEY_DATA));
	}

	public static void GV_Save()
	{
		if (!g_bLoad_Done) return;		// never overwrite the save with empty tables
		PlayerPrefs.SetString(SAVE_KEY_DATA, Data_Int_set_Get());
		PlayerPrefs.SetString(SAVE_KEY_UDID, g_strUDID ?? "");
		PlayerPrefs.SetString(SAVE_KEY_REGION, g_str_Region ?? "");
		PlayerPrefs.SetString(SAVE_KEY_LANG_REQ, g_b_req_lang_sel ? "1" : "0");
		// All four keys are written before one Save, so they are stored together.
		PlayerPrefs.Save();
	}

	// the progress as one string: head|GV_I|GV_LG|cars|tracks|weapons|name|language
	// cars and tracks: records split by ';', "field=value" split by ','
	public static string Data_Int_set_Get()
	{
		// Gives, for example,
		// "ACAR1|1,0,5|100|nLock=0,nTrial=1,...;nLock=1,...|...|2_1_3_0|Qm8=|ENG".
		StringBuilder sb = new StringBuilder(DATA_HEAD);
		sb.Append('|');
		for (int i = 0; i < g_lis_GV_I.Count; i++)
		{
			if (i > 0) sb.Append(',');
			// The cast to int reads the real value of the ObscuredInt.
			sb.Append((int)g_lis_GV_I[i].nValue);
		}
		sb.Append('|');
		for (int i = 0; i < g_lis_GV_LG.Count; i++)
		{
			if (i > 0) sb.Append(',');
			sb.Append(g_lis_GV_LG[i].lValue);
		}
		sb.Append('|');
		Records_Get(sb, lis_CarData);
		sb.Append('|');
		Records_Get(sb, lis_SceneData);
		sb.Append('|');
		sb.Append(string.Join(",", g_lis_WeaponOwned.ToArray()));
		sb.Append('|');
		// The name is Base64, so a '|' or ',' typed into it cannot break the split on load; "Bo"
		// becomes "Qm8=".
		sb.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(g_Rec_Name ?? "")));
		sb.Append('|');
		sb.Append(g_str_Lang);
		return sb.ToString();
	}

	// sets the progress from a Data_Int_set_Get string; values it lacks keep their current value
	public static void Data_Int_set_To(string _strData)
	{
		if (string.IsNullOrEmpty(_strData)) return;
		// Trim drops whitespace that a stored or pasted string may carry at its ends.
		string[] parts = _strData.Trim().Split('|');
		// A string with fewer than eight parts or another head is dropped whole, and the progress
		// stays as it was.
		if (parts.Length < 8 || parts[0] != DATA_HEAD)
		{
			Debug.LogError("XML_DB: unknown save data");
			return;
		}

		string[] vals = parts[1].Split(',');
		// Values beyond the table size are ignored, and values that fail to parse keep the current
		// value.
		for (int i = 0; i < vals.Length && i < g_lis_GV_I.Count; i++)
		{
			int n;
			if (int.TryParse(vals[i], out n)) g_lis_GV_I[i].nValue = n;
		}
		vals = parts[2].Split(',');
		for (int i = 0; i < vals.Length && i < g_lis_GV_LG.Count; i++)
		{
			long n;
			if (long.TryParse(vals[i], out n)) g_lis_GV_LG[i].lValue = n;
		}
		Records_Set(parts[3], lis_CarData);
		Records_Set(parts[4], lis_SceneData);

		// Owned weapons are replaced by the saved list, not merged with it.
		g_lis_WeaponOwned.Clear();
		foreach (string s in parts[5].Split(','))
		{
			if (s.Length > 0) g_lis_WeaponOwned.Add(s);
		}
		// Base64 that cannot be decoded keeps the current name.
		try { g_Rec_Name = Encoding.UTF8.GetString(Convert.FromBase64String(parts[6])); }
		catch (FormatException) { }
		// An empty language part keeps the current language.
		if (parts[7].Length > 0) g_str_Lang = parts[7];
	}

	static void Records_Get<T>(StringBuilder _sb, List<T> _lis)
	{
		// Each value is written with its field name, so reading matches by name and does not
		// depend on the order GetFields returns.
		FieldInfo[] fields = typeof(T).GetFields();
		for (int i = 0; i < _lis.Count; i++)
		{
			if (i > 0) _sb.Append(';');
			for (int f = 0; f < fields.Length; f++)
			{
				if (f > 0) _sb.Append(',');
				// Writes "name=value" pairs, such as "nLock=0,nTrial=1", with records separated by
				// ';'.
				_sb.Append(fields[f].Name).Append('=').Append((int)(ObscuredInt)fields[f].GetValue(_lis[i]));
			}
		}
	}

	static void Records_Set<T>(string _strData, List<T> _lis)
	{
		// Record i goes to list entry i by position; records beyond the list size are ignored, and
		// entries without a record keep their values.
		string[] recs = _strData.Split(';');
		for (int i = 0; i < recs.Length && i < _lis.Count; i++)
		{
			foreach (string pair in recs[i].Split(','))
			{
				string[] kv = pair.Split('=');
				int n;
				// A pair without exactly one '=' or with a non-integer value is skipped.
				if (kv.Length != 2 || !int.TryParse(kv[1], out n)) continue;
				FieldInfo field = typeof(T).GetField(kv[0]);
				// Names that are not an ObscuredInt field of T are ignored, so a save may hold
				// fields this build lacks.
				if (field != null && field.FieldType == typeof(ObscuredInt)) field.SetValue(_lis[i], (ObscuredInt)n);
			}
		}
	}

	//------------------------------------------------------------------ car details and weapons
	public static int Get_Max_CarDetail_Parts(int _type)
	{
		// For example, Get_Max_CarDetail_Parts((int)E_CarDetail_TYPE.Engine) counts the engine
		// levels, and type 0 counts the colours.
		int nCount = 0;
		for (int i = 0; i < g_lis_cardetail.Count; i++)
		{
			if (g_lis_cardetail[i].nT == _type) nCount++;
		}
		return nCount;
	}

	static clsWeaponDetail Find_WeaponDetail(int _Top, int _Child, int _Seq)
	{
		// A linear search that returns the first matching row, or null.
		for (int i = 0; i < g_lis_WeaponDetail.Count; i++)
		{
			clsWeaponDetail w = g_lis_WeaponDetail[i];
			if (w.nTop == _Top && w.nChild == _Child && w.nSeq == _Seq) return w;
		}
		return null;
	}

	public static string Get_WeaponDetail_Content(int _Top, int _Child, int _Seq)
	{
		clsWeaponDetail w = Find_WeaponDetail(_Top, _Child, _Seq);
		// A missing row gives "" here and in Get_WeaponDetail_Model, and a price of 0 in
		// Get_WeaponDetail_Price.
		return w == null ? "" : w.strContent;
	}

	public static string Get_WeaponDetail_Model(int _Top, int _Child, int _Seq)
	{
		clsWeaponDetail w = Find_WeaponDetail(_Top, _Child, _Seq);
		return w == null ? "" : w.strModel;
	}

	public static int Get_WeaponDetail_Price(int _Top, int _Child, int _Seq)
	{
		clsWeaponDetail w = Find_WeaponDetail(_Top, _Child, _Seq);
		return w == null ? 0 : w.nPrice;
	}

	// number of levels of one weapon
	public static int Get_WeaponDetail_Item_Size(int _Top, int _Child)
	{
		// Counts the rows with this nTop and nChild, whatever their nSeq.
		int nCount = 0;
		for (int i = 0; i < g_lis_WeaponDetail.Count; i++)
		{
			if (g_lis_WeaponDetail[i].nTop == _Top && g_lis_WeaponDetail[i].nChild == _Child) nCount++;
		}
		return nCount;
	}

	// a weapon level bought for a car
	public static void WeaponDetail_Buy_In(int _CarID, int _Top, int _Child, int _Seq)
	{
		// Car 2, top 1, child 3, seq 0 gives "2_1_3_0"; buying the same one again adds nothing.
		string key = _CarID + "_" + _Top + "_" + _Child + "_" + _Seq;
		if (!g_lis_WeaponOwned.Contains(key)) g_lis_WeaponOwned.Add(key);
	}

	public static bool WeaponDetail_Buy_Check(int _CarID, int _Top, int _Child, int _Seq)
	{
		return g_lis_WeaponOwned.Contains(_CarID + "_" + _Top + "_" + _Child + "_" + _Seq);
	}

	//------------------------------------------------------------------ sound, links, text
	public static void SndEffect_Play(int _nID)
	{
		SndEffect_Play(_nID, 1f);
	}

	public static void SndEffect_Play(int _nID, float _fVolume)
	{
		// With fewer than 14 GV_I values the setting is not checked and sounds play.
		if (g_lis_GV_I.Count > 13 && g_lis_GV_I[13].nValue == 0) return;		// sound effects off
		if (!g_scp_Instance || g_scp_Instance.g_clip_SndEffect == null) return;
		if (_nID < 0 || _nID >= g_scp_Instance.g_clip_SndEffect.Length) return;
		// The AudioSource must sit on the same object as this component, or nothing plays.
		AudioSource src = g_scp_Instance.GetComponent<AudioSource>();
		if (src) src.PlayOneShot(g_scp_Instance.g_clip_SndEffect[_nID], _fVolume);
	}

	// store page of a promoted game (_nType: promotion slot)
	public static void OpenGameURL(int _nType, int _nPlatformID)
	{
		if (_nType < 0 || _nType >= g_lis_GameURL.Count) return;
		string[] links = g_lis_GameURL[_nType];
		// Any platform id other than 2 or 4 uses the google link, and an empty link opens nothing.
		string url = links[0];
		if (_nPlatformID == 2) url = links[1];
		if (_nPlatformID == 4) url = links[2];
		if (url.Length > 0) Application.OpenURL(url);
	}

	// 1234 -> "1,234", 12345 -> "12.3K", 1234567 -> "1.2M"
	public static string Shorten_number(int _nValue)
	{
		// -15000 gives -15000 / 1000 = -15, shown as "-15K"; the invariant culture always uses '.'
		// and ','.
		if (_nValue >= 1000000 || _nValue <= -1000000) return (_nValue / 1000000f).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "M";
		if (_nValue >= 10000 || _nValue <= -10000) return (_nValue / 1000f).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "K";
		return _nValue.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string Convert_base642String(string _strBase64)
	{
		// Text that is not valid Base64 comes back unchanged; "Qm8=" gives "Bo".
		try { return Encoding.UTF8.GetString(Convert.FromBase64String(_strBase64)); }
		catch (FormatException) { return _strBase64; }
	}
}
