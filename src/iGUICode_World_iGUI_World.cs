/*
 * Holds part of the world-menu GUI component. It declares per-instance and static fields for
 * selection state, language, version strings, anti-cheat server endpoints, share text and platform
 * type. It has a routine that puts the saved progress in XML_DB's static lists back to a
 * new-player state and then refreshes the money label. A routine splits an escaped receipt-style
 * string into tokens and prints them. A routine appends the scene's labels, buttons, containers
 * and colour images to the g_lis_igui_* lists, whose positions follow the order of the Add calls,
 * so any code that reads them by index depends on that order.
 */
using UnityEngine;
using System;

using System.Xml;
using System.Xml.Serialization;       // XML형식으로 파일을 읽기/쓰기 위해 필요

using CodeStage.AntiCheat.ObscuredTypes;



public partial class iGUICode_World : MonoBehaviour 
{
    /// <summary>
    /// Plain bool with an initializer, so it comes back to true each time this component is
    /// created; nothing in this method set writes it.
    /// </summary>
    private bool g_b_Internet = true;		/* this is only for publishing to Kakao */
    
    
	private int		g_n_Cur_Sel_Car_Color		= -1;			// 현재 선택된 색상, -1 인경우에는 선택된 색상이 없는 경우임

    /// <summary>
    /// Starts true for every new instance of the component; being a plain field, its value is not
    /// kept between runs unless other code stores it.
    /// </summary>
    private bool g_b_DailyRewardFirstTime = true;



    //------------------------------------------------------------------
    private int g_n_InterAd_Mode = -1;                //광고 종류    위치 종류But Same - 0, ImageAd - 1, video Ad -2

    // version revision ----------------------------------
    private string g_s_InstallVersion = "0.0.0";         //앱 설치한 로컬에 저장된 버전
    

    //------------------------------------- language 
	private string	g_lang_table_name		= "Language_world_";
	/// <summary>
	/// Because the field is public on a MonoBehaviour, Unity serializes it, so a value set on the
	/// scene object in the Inspector replaces the "ENG" initializer at load.
	/// </summary>
	public	string	g_str_Lang				= "ENG";

    //---------------------------------------- 자동차 상세 스텟 보러가기
    private int g_n_Car_Detail_Sel = -1;

    //----------------------------------------
    private bool g_bCheck_FBNew = true;


    //---------------------------------------- in-game string
	public	string	g_str_OnlineRoom_Header		= "ACAR2";

    // version revision ----------------------------------
    public	string	g_str_0_ver_platform_google		= "1.1.5";
    /// <summary>
    /// Public, like the Google version string above it, so the Inspector can override these
    /// per-platform version values; the three start out equal.
    /// </summary>
    public string g_str_2_ver_platform_ios = "1.1.5";
    public string g_str_4_ver_platform_amazon = "1.1.5";


    //--------------------------------- anti-hacking
    private int g_n_Rank_Input_Type = -1;                    // -1:default, 0:login, 1:strage, 2:t2table
    /// <summary>
    /// Starts true on each new instance; it sits beside g_n_Rank_Input_Type, whose comment lists -1
    /// as the default before any input type is chosen.
    /// </summary>
    private bool g_bReqGameInit = true;

    /// <summary>
    /// Server endpoints are held as ObscuredString from the Anti-Cheat library, which keeps the
    /// text encrypted in memory and converts implicitly to and from string, so callers can pass
    /// these fields wherever a plain string is expected.
    /// </summary>
    private ObscuredString g_PostScoreT3Url = "https://ss.studio.example/app_db/acar2/postScoreT3.php";
    private ObscuredString g_PostOtherT3Url = "https://ss.studio.example/app_db/acar2/postOtherT3.php";
    private ObscuredString g_PostAddCoinsUrl = "https://ss.studio.example/app_db/acar2/postAddCoins.php";
    private ObscuredString g_PostPurchased = "https://ss.studio.example/app_db/acar2/postPurchased.php";
    private ObscuredString g_PostIndivUrl = "https://ss.studio.example/app_db/acar2/postIndiv.php";
    /// <summary>
    /// Each endpoint field names one server script, and the field name shows which request it
    /// serves; game-init is kept with the score, coin, purchase and text posts.
    /// </summary>
    private ObscuredString g_POst_GameInitUrl = "https://ss.studio.example/app_db/acar2/postGameInit.php";
    private ObscuredString g_PostText = "https://ss.studio.example/app_db/acar2/postText.php";
    private ObscuredString g_GetIndvDailyTotalUrl = "https://ss.studio.example/app_db/acar2/getIndvDailyTotal.php";
    /// <summary>
    /// The device-file UDID endpoint sits with the others; Register_UID below reads the
    /// CHECK_SERVER_UDID global from XML_DB.
    /// </summary>
    private ObscuredString g_PostDeviceFileUDID_Url_T2 = "https://ss.studio.example/app_db/acar2/postDeviceFileUDID.php";
    
    /// <summary>
    /// Another session flag that starts true on each new instance, kept apart from g_bReqGameInit
    /// above.
    /// </summary>
    private bool g_b_InitReq = true;
    /// <summary>
    /// Plain int rather than an obscured type, unlike the endpoint strings above, so its value is
    /// held in memory as is.
    /// </summary>
    private int getLimitScore = 10;

    //--------------------------------- add coins
    private string g_str_AddCoins_PrevMenu = "";

    //--------------------------------- facebook
	private string	g_str_facebook_0		= "http://www.WellaDor.com";
	/// <summary>
	/// The four facebook strings, read by value, are a site link, a game title, an image address
	/// and a one-line description, kept in that order by their numeric suffixes.
	/// </summary>
	private string	g_str_facebook_1		= "Armored Car HD (Racing Game)";
	private string	g_str_facebook_2		= "http://www.wellador.com/logoacarhd2.jpg";
	private string	g_str_facebook_3		= "The best battle racing game in the world.";

    //--------------------------------- etc sfx
    private float g_f_Open_FadeOutRate = 2.0f;

    //--------------------------------- version status
    private string g_str_Version_Status = "normal";
    /// <summary>
    /// Starts empty; as with g_str_AddCoins_PrevMenu, an empty string is the value before any page
    /// or menu has been recorded.
    /// </summary>
    private string g_str_last_page = "";

    //for save screenshot
    public static string screenshotFilename = "Screenshot.png";

    //for google, ios, amazon android
    public static string g_str_PlatformType = "google";
    /// <summary>
    /// Static, so this value and g_str_PlatformType belong to the class rather than to one instance
    /// and stay set across scene loads for the life of the process; the empty start means no
    /// platform version has been assigned yet.
    /// </summary>
    public static string g_str_PlatformVer = "";


    //------------------------------------------------------------------ file device uid check
private void Register_UID()
{
    // Reads the CHECK_SERVER_UDID entry of the global int list; a value above zero makes the
    // method return at once.
    if (XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue > 0)
        return;
}

//------------------------------------------------------------------ Data Reset
    private void DataReset()
    {
        // for normal
        for( int i=0 ; i<XML_DB.lis_SceneData.Count ; ++i )
        {
            // Every scene gets the same reset values: rank 4, locked, trial flag 1, whatever its
            // earlier progress; the loop does nothing for an empty list.
            XML_DB.lis_SceneData[i].nRank		= 4;	// encrypt data
            XML_DB.lis_SceneData[i].nLock		= 1;
            XML_DB.lis_SceneData[i].nTrial		= 1;
        }
        // After the loop locks every scene, the first one is unlocked again so a reset player
        // always has one playable scene; with an empty scene list this index throws
        // ArgumentOutOfRangeException.
        XML_DB.lis_SceneData[0].nLock			= 0;

        // Each car record is reset field by field, so any field of the car record not listed here
        // keeps its old value through a reset.
        for( int i=0 ; i<XML_DB.lis_CarData.Count ; ++i )
        {
			// Lock and trial are reset as for scenes; the first car is unlocked again after the
			// loop.
			XML_DB.lis_CarData[i].nLock				= 1;		// encrypt data
			XML_DB.lis_CarData[i].nTrial			= 1;		// encrypt data
            // -1 is the same no-selection value that g_n_Cur_Sel_Car_Color uses, so a reset car
            // shows no chosen colour.
            XML_DB.lis_CarData[i].nColor            = -1;

            // The nL_ group sets each of the six upgrade parts (engine, turbo, gears, wheels,
            // brake, suspension) to level 0.
            XML_DB.lis_CarData[i].nL_Engine = 0;
            XML_DB.lis_CarData[i].nL_Turbo = 0;
            XML_DB.lis_CarData[i].nL_Gears = 0;
            XML_DB.lis_CarData[i].nL_Wheels = 0;
            XML_DB.lis_CarData[i].nL_Brake = 0;
            XML_DB.lis_CarData[i].nL_Susp = 0;

            // The nSel_ group matches the six nL_ parts; per the existing comment, 0 means the
            // part is inactive rather than at level 1.
            XML_DB.lis_CarData[i].nSel_Engine = 0; // default level 1. 아니면 0. 인경우는 비활성화 상태
            XML_DB.lis_CarData[i].nSel_Turbo = 0;
            XML_DB.lis_CarData[i].nSel_Gears = 0;
            XML_DB.lis_CarData[i].nSel_Wheels = 0;
            XML_DB.lis_CarData[i].nSel_Brake = 0;
            XML_DB.lis_CarData[i].nSel_Susp = 0;

            // The nB_ group repeats the same six parts and also ends at 0, the value the existing
            // comment gives for the inactive state.
            XML_DB.lis_CarData[i].nB_Engine = 0; // default level 1. 아니면 0. 인경우는 비활성화 상태
            XML_DB.lis_CarData[i].nB_Turbo = 0;
            XML_DB.lis_CarData[i].nB_Gears = 0;
            XML_DB.lis_CarData[i].nB_Wheels = 0;
            XML_DB.lis_CarData[i].nB_Brake = 0;
            XML_DB.lis_CarData[i].nB_Susp = 0;

            // Weapon levels cover nine entries: launcher, six rocket types split into ground and
            // sky variants, gun and mine.
            XML_DB.lis_CarData[i].nWD_L_Launcher = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_SRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_SRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_LRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_LRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_AntiM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_AntiM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Gun = 0;
            XML_DB.lis_CarData[i].nWD_L_Mine = 0;

            // Weapon selections mirror the nine weapon level fields one to one and are all cleared
            // to 0.
            XML_DB.lis_CarData[i].nWD_Sel_Launcher = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_SRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_SRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_LRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_LRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_AntiM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_AntiM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Gun = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Mine = 0;
		}
		// As with scenes, only the first car ends up unlocked; an empty car list makes this line
		// throw.
		XML_DB.lis_CarData[0].nLock				= 0;		// encrypt data


     // Global counters live in g_lis_GV_I and are indexed by LIST_GLOBAL_I constants; each write
     // goes through the element's nValue, so the list keeps its size and only values change.
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue			= 0;		// money of player 
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.TOTAL_RIGHT].nValue		= 0;		// total won game number of player
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.TOTAL_WRONG].nValue		= 0;		// total wrong game number of player
     // Clearing GIFT_FLAG brings the initial gift back to its not-given state together with the
     // other counters.
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GIFT_FLAG].nValue = 0;		// initial gift item

     // Car colour 0 is the default, which the existing comment names as white; cars are reset to
     // -1 above while this global is reset to 0.
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_COLOR].nValue = 0;		// default white


     // All five daily score slots and the monster-inclusive total are cleared together, so the
     // totals cannot keep points from per-mode scores that were reset.
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_0].nValue = 0;		// Racing Score
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_1].nValue = 0;		// Robot Score
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_2].nValue = 0;		// Bomb Score
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_3].nValue = 0;		// Zombie Score
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue = 0;		// Total Score
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_Monster].nValue = 0;		// Real Total Score Include Monster for Leader Board


     // The six potion counters at indices 0 to 5 all go to zero; no other item counts are touched
     // here.
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue = 0;		// Number of Potion Item
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue = 0;		// Number of Potion Item
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue = 0;		// Number of Potion Item
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue = 0;		// Number of Potion Item
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue = 0;		// Number of Potion Item
     XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue = 0;		// Number of Potion Item


        // Runs last so the on-screen money label shows the zeroed balance; the reset only changes
        // the in-memory XML_DB lists, and nothing in this method writes them to storage.
        Update_Label_moeny_now();


    }  //  private void DataReset()
    //-------------------------------------------------------------------


    //----------------------------------------------------------
    private void test()
    {
        // A receipt-shaped test string with JSON nested inside JSON, escaped at two levels, so
        // backslashes and quotes come in runs before the stripping below.
        string ret = "{\\\"json\\\":\\\"{\\\\\\\"orderId\\\\\\\":\\\\\\\"12999763169054705758.1304743753863452\\\\\\\",\\\\\\\"packageName\\\\\\\":\\\\\\\"com.wellador.armoredcar\\\\\\\",\\\\\\\"productId\\\\\\\":\\\\\\\"com.wellador.armoredcar.coins50k\\\\\\\",\\\\\\\"purchaseTime\\\\\\\":1393900578698,\\\\\\\"purchaseState\\\\\\\":0,\\\\\\\"purchaseToken\\\\\\\":\\\\\\\"PURCHASE_TOKEN_PLACEHOLDER\\\\\\\"}\\\",\\\"signature\\\":\\\"SIGNATURE_PLACEHOLDER\\\"}";
        // Only opening braces are removed here, so closing braces stay attached to the last value
        // of each object and appear inside the printed tokens.
        string ret1 = ret.Replace("{", "");
        // Each Replace removes every copy of one character, and the removed characters never
        // combine into new ones, so the order of these Replace calls does not change ret1.
        ret1 = ret1.Replace("\\", "");
        ret1 = ret1.Replace("\"", "");
        // Newlines and tabs are stripped too, so a value that spans lines ends up as one unbroken
        // token.
        ret1 = ret1.Replace("\n", "");
        ret1 = ret1.Replace("\t", "");
        // Split on both separators at once, e.g. "a:1,b:2" gives "a","1","b","2", with keys and
        // values alternating; adjacent separators give empty entries because no split option
        // removes them.
        string[] total = ret1.Split(':', ',');
        // print is MonoBehaviour's shortcut to Debug.Log; the marker lines frame the cleaned
        // string and then the token list in the console.
        print("==========");
        print(ret1);
        print("++++++++++");
        // Prints each token on its own log line, keeping the order from Split.
        for (int i = 0; i < total.Length; i++)
        {
            print(total[i]);
        }
        print("==========");
    }


    //------------------------------------------------------------------ Label Add To Label Bank 
	private void Add_Label_To_Bank()
	{
		// label bank
		g_lis_igui_lbl.Add(label1);
		// Add appends, so each call to this method lengthens the lists again; label1 sits at index
		// 0 and labelN at index N-1 up to label149.
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		g_lis_igui_lbl.Add(label18);
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label20);
		g_lis_igui_lbl.Add(label21);
		g_lis_igui_lbl.Add(label22);
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		g_lis_igui_lbl.Add(label26);
		g_lis_igui_lbl.Add(label27);
		g_lis_igui_lbl.Add(label28);
		g_lis_igui_lbl.Add(label29);
		g_lis_igui_lbl.Add(label30);
		g_lis_igui_lbl.Add(label31);
		g_lis_igui_lbl.Add(label32);
		g_lis_igui_lbl.Add(label33);
		g_lis_igui_lbl.Add(label34);
		g_lis_igui_lbl.Add(label35);
		g_lis_igui_lbl.Add(label36);
		g_lis_igui_lbl.Add(label37);
		g_lis_igui_lbl.Add(label38);
		g_lis_igui_lbl.Add(label39);
		g_lis_igui_lbl.Add(label40);
		g_lis_igui_lbl.Add(label41);
		g_lis_igui_lbl.Add(label42);
		g_lis_igui_lbl.Add(label43);
		g_lis_igui_lbl.Add(label44);
		g_lis_igui_lbl.Add(label45);
		g_lis_igui_lbl.Add(label46);
		g_lis_igui_lbl.Add(label47);
		g_lis_igui_lbl.Add(label48);
		g_lis_igui_lbl.Add(label49);
		g_lis_igui_lbl.Add(label50);
		g_lis_igui_lbl.Add(label51);
		g_lis_igui_lbl.Add(label52);
		g_lis_igui_lbl.Add(label53);
		g_lis_igui_lbl.Add(label54);
		g_lis_igui_lbl.Add(label55);
		g_lis_igui_lbl.Add(label56);
		g_lis_igui_lbl.Add(label57);
		g_lis_igui_lbl.Add(label58);
		g_lis_igui_lbl.Add(label59);
		g_lis_igui_lbl.Add(label60);
		g_lis_igui_lbl.Add(label61);
		g_lis_igui_lbl.Add(label62);
		g_lis_igui_lbl.Add(label63);
		g_lis_igui_lbl.Add(label64);
		g_lis_igui_lbl.Add(label65);
		g_lis_igui_lbl.Add(label66);
		g_lis_igui_lbl.Add(label67);
		g_lis_igui_lbl.Add(label68);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label70);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label73);
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label76);
		g_lis_igui_lbl.Add(label77);
		g_lis_igui_lbl.Add(label78);
		g_lis_igui_lbl.Add(label79);
		g_lis_igui_lbl.Add(label80);
		g_lis_igui_lbl.Add(label81);
		g_lis_igui_lbl.Add(label82);
		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		g_lis_igui_lbl.Add(label85);
		g_lis_igui_lbl.Add(label86);
		g_lis_igui_lbl.Add(label87);
		g_lis_igui_lbl.Add(label88);
		g_lis_igui_lbl.Add(label89);
		g_lis_igui_lbl.Add(label90);
		g_lis_igui_lbl.Add(label91);
		g_lis_igui_lbl.Add(label92);
		g_lis_igui_lbl.Add(label93);
		g_lis_igui_lbl.Add(label94);
		g_lis_igui_lbl.Add(label95);
		g_lis_igui_lbl.Add(label96);
		g_lis_igui_lbl.Add(label97);
		g_lis_igui_lbl.Add(label98);
		g_lis_igui_lbl.Add(label99);
		g_lis_igui_lbl.Add(label100);
		g_lis_igui_lbl.Add(label101);
		g_lis_igui_lbl.Add(label102);
		g_lis_igui_lbl.Add(label103);
		g_lis_igui_lbl.Add(label104);
		g_lis_igui_lbl.Add(label105);
		g_lis_igui_lbl.Add(label106);
		g_lis_igui_lbl.Add(label107);
		g_lis_igui_lbl.Add(label108);
		g_lis_igui_lbl.Add(label109);
		g_lis_igui_lbl.Add(label110);
		g_lis_igui_lbl.Add(label111);
		g_lis_igui_lbl.Add(label112);
		g_lis_igui_lbl.Add(label113);
		g_lis_igui_lbl.Add(label114);
		g_lis_igui_lbl.Add(label115);
		g_lis_igui_lbl.Add(label116);
		g_lis_igui_lbl.Add(label117);
		g_lis_igui_lbl.Add(label118);
		g_lis_igui_lbl.Add(label119);
		g_lis_igui_lbl.Add(label120);
		g_lis_igui_lbl.Add(label121);
		g_lis_igui_lbl.Add(label122);
		g_lis_igui_lbl.Add(label123);
		g_lis_igui_lbl.Add(label124);
		g_lis_igui_lbl.Add(label125);
		g_lis_igui_lbl.Add(label126);
		g_lis_igui_lbl.Add(label127);
		g_lis_igui_lbl.Add(label128);
		g_lis_igui_lbl.Add(label129);
		g_lis_igui_lbl.Add(label130);
		g_lis_igui_lbl.Add(label131);
		g_lis_igui_lbl.Add(label132);
		g_lis_igui_lbl.Add(label133);
		g_lis_igui_lbl.Add(label134);
		g_lis_igui_lbl.Add(label135);
		g_lis_igui_lbl.Add(label136);
		g_lis_igui_lbl.Add(label137);
		g_lis_igui_lbl.Add(label138);
		g_lis_igui_lbl.Add(label139);
		g_lis_igui_lbl.Add(label140);
		g_lis_igui_lbl.Add(label141);
		g_lis_igui_lbl.Add(label142);
		g_lis_igui_lbl.Add(label143);
		g_lis_igui_lbl.Add(label144);
		g_lis_igui_lbl.Add(label145);
		g_lis_igui_lbl.Add(label146);
		g_lis_igui_lbl.Add(label147);
		g_lis_igui_lbl.Add(label148);
		g_lis_igui_lbl.Add(label149);
		// The numbering skips from 149 to 153, so from here on a label's number no longer equals
		// its index plus one: label153 is at index 149.
		g_lis_igui_lbl.Add(label153);
		g_lis_igui_lbl.Add(label154);
		g_lis_igui_lbl.Add(label155);
		g_lis_igui_lbl.Add(label156);
		g_lis_igui_lbl.Add(label157);
		g_lis_igui_lbl.Add(label158);
		g_lis_igui_lbl.Add(label159);
		g_lis_igui_lbl.Add(label160);
		g_lis_igui_lbl.Add(label161);
		g_lis_igui_lbl.Add(label162);
		g_lis_igui_lbl.Add(label163);
		g_lis_igui_lbl.Add(label164);
		g_lis_igui_lbl.Add(label165);
		g_lis_igui_lbl.Add(label166);
		g_lis_igui_lbl.Add(label167);
		g_lis_igui_lbl.Add(label168);
		g_lis_igui_lbl.Add(label169);
		g_lis_igui_lbl.Add(label170);
		g_lis_igui_lbl.Add(label171);
		g_lis_igui_lbl.Add(label172);
		// A second gap, from 172 to 178, shifts positions again; label178 lands at index 169.
		g_lis_igui_lbl.Add(label178);
		g_lis_igui_lbl.Add(label179);
		g_lis_igui_lbl.Add(label180);
		g_lis_igui_lbl.Add(label181);
		g_lis_igui_lbl.Add(label182);
		g_lis_igui_lbl.Add(label183);
		// The list jumps from label183 to label214, so every later label sits well below its
		// number minus one in the list.
		g_lis_igui_lbl.Add(label214);
		g_lis_igui_lbl.Add(label215);
		g_lis_igui_lbl.Add(label216);
		g_lis_igui_lbl.Add(label217);
		g_lis_igui_lbl.Add(label217);
		g_lis_igui_lbl.Add(label218);
		g_lis_igui_lbl.Add(label219);
		g_lis_igui_lbl.Add(label220);
		g_lis_igui_lbl.Add(label221);
		g_lis_igui_lbl.Add(label222);
		g_lis_igui_lbl.Add(label223);
		g_lis_igui_lbl.Add(label224);
		g_lis_igui_lbl.Add(label225);
		g_lis_igui_lbl.Add(label226);
		g_lis_igui_lbl.Add(label227);
		g_lis_igui_lbl.Add(label228);
		g_lis_igui_lbl.Add(label229);
		//
		g_lis_igui_btn.Add(button1);
		// Buttons follow the same rule as labels: button1 at index 0 through button46 at index 45.
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);
		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);
		g_lis_igui_btn.Add(button19);
		g_lis_igui_btn.Add(button20);
		g_lis_igui_btn.Add(button21);
		g_lis_igui_btn.Add(button22);
		g_lis_igui_btn.Add(button23);
		g_lis_igui_btn.Add(button24);
		g_lis_igui_btn.Add(button25);
		g_lis_igui_btn.Add(button26);
		g_lis_igui_btn.Add(button27);
		g_lis_igui_btn.Add(button28);
		g_lis_igui_btn.Add(button29);
		g_lis_igui_btn.Add(button30);
		g_lis_igui_btn.Add(button31);
		g_lis_igui_btn.Add(button32);
		g_lis_igui_btn.Add(button33);
		g_lis_igui_btn.Add(button34);
		g_lis_igui_btn.Add(button35);
		g_lis_igui_btn.Add(button36);
		g_lis_igui_btn.Add(button37);
		g_lis_igui_btn.Add(button38);
		g_lis_igui_btn.Add(button39);
		g_lis_igui_btn.Add(button40);
		g_lis_igui_btn.Add(button41);
		g_lis_igui_btn.Add(button42);
		g_lis_igui_btn.Add(button43);
		g_lis_igui_btn.Add(button44);
		g_lis_igui_btn.Add(button45);
		g_lis_igui_btn.Add(button46);
		// Numbers 47 to 49 are skipped, so button50 takes index 46 and later buttons sit four
		// below their number.
		g_lis_igui_btn.Add(button50);
		g_lis_igui_btn.Add(button51);
		g_lis_igui_btn.Add(button52);
		g_lis_igui_btn.Add(button53);
		g_lis_igui_btn.Add(button54);
		g_lis_igui_btn.Add(button55);
		g_lis_igui_btn.Add(button56);
		g_lis_igui_btn.Add(button57);
		g_lis_igui_btn.Add(button58);
		g_lis_igui_btn.Add(button59);
		g_lis_igui_btn.Add(button60);
		g_lis_igui_btn.Add(button61);
		g_lis_igui_btn.Add(button62);
		g_lis_igui_btn.Add(button63);
		g_lis_igui_btn.Add(button64);
		g_lis_igui_btn.Add(button65);
		g_lis_igui_btn.Add(button66);
		g_lis_igui_btn.Add(button67);
		g_lis_igui_btn.Add(button68);
		g_lis_igui_btn.Add(button69);
		g_lis_igui_btn.Add(button70);
		g_lis_igui_btn.Add(button71);
		g_lis_igui_btn.Add(button72);
		g_lis_igui_btn.Add(button73);
		g_lis_igui_btn.Add(button74);
		g_lis_igui_btn.Add(button75);
		g_lis_igui_btn.Add(button76);
		g_lis_igui_btn.Add(button77);
		g_lis_igui_btn.Add(button78);
		g_lis_igui_btn.Add(button79);
		g_lis_igui_btn.Add(button80);
		g_lis_igui_btn.Add(button81);
		g_lis_igui_btn.Add(button82);
		g_lis_igui_btn.Add(button83);
		g_lis_igui_btn.Add(button84);
		g_lis_igui_btn.Add(button85);
		g_lis_igui_btn.Add(button86);
		g_lis_igui_btn.Add(button87);
		g_lis_igui_btn.Add(button88);
		g_lis_igui_btn.Add(button89);
		g_lis_igui_btn.Add(button90);
		g_lis_igui_btn.Add(button91);
		g_lis_igui_btn.Add(button92);
		g_lis_igui_btn.Add(button93);
		g_lis_igui_btn.Add(button94);
		g_lis_igui_btn.Add(button95);
		g_lis_igui_btn.Add(button96);
		g_lis_igui_btn.Add(button97);
		g_lis_igui_btn.Add(button98);
		g_lis_igui_btn.Add(button99);
		// Another gap after button99 (index 95) puts button103 at index 96 and button104 at 97.
		g_lis_igui_btn.Add(button103);
		g_lis_igui_btn.Add(button104);
		// Numbers 105 to 111 are skipped; button112 takes index 98, so button146 ends the list at
		// index 132.
		g_lis_igui_btn.Add(button112);
		g_lis_igui_btn.Add(button113);
		g_lis_igui_btn.Add(button114);
		g_lis_igui_btn.Add(button115);
		g_lis_igui_btn.Add(button116);
		g_lis_igui_btn.Add(button117);
		g_lis_igui_btn.Add(button118);
		g_lis_igui_btn.Add(button119);
		g_lis_igui_btn.Add(button120);
		g_lis_igui_btn.Add(button121);
		g_lis_igui_btn.Add(button122);
		g_lis_igui_btn.Add(button123);
		g_lis_igui_btn.Add(button124);
		g_lis_igui_btn.Add(button125);
		g_lis_igui_btn.Add(button126);
		g_lis_igui_btn.Add(button127);
		g_lis_igui_btn.Add(button128);
		g_lis_igui_btn.Add(button129);
		g_lis_igui_btn.Add(button130);
		g_lis_igui_btn.Add(button131);
		g_lis_igui_btn.Add(button132);
		g_lis_igui_btn.Add(button133);
		g_lis_igui_btn.Add(button134);
		g_lis_igui_btn.Add(button135);
		g_lis_igui_btn.Add(button136);
		g_lis_igui_btn.Add(button137);
		g_lis_igui_btn.Add(button138);
		g_lis_igui_btn.Add(button139);
		g_lis_igui_btn.Add(button140);
		g_lis_igui_btn.Add(button141);
		g_lis_igui_btn.Add(button142);
		g_lis_igui_btn.Add(button143);
		g_lis_igui_btn.Add(button144);
		g_lis_igui_btn.Add(button145);
		g_lis_igui_btn.Add(button146);
        //
		g_lis_igui_Container.Add(container1);
		// Containers follow the same pattern: container1 at index 0 through container33 at index
		// 32.
		g_lis_igui_Container.Add(container2);
		g_lis_igui_Container.Add(container3);
		g_lis_igui_Container.Add(container4);
		g_lis_igui_Container.Add(container5);
		g_lis_igui_Container.Add(container6);
		g_lis_igui_Container.Add(container7);
		g_lis_igui_Container.Add(container8);
		g_lis_igui_Container.Add(container9);
		g_lis_igui_Container.Add(container10);
		g_lis_igui_Container.Add(container11);
		g_lis_igui_Container.Add(container12);
		g_lis_igui_Container.Add(container13);
		g_lis_igui_Container.Add(container14);
		g_lis_igui_Container.Add(container15);
		g_lis_igui_Container.Add(container16);
		g_lis_igui_Container.Add(container17);
		g_lis_igui_Container.Add(container18);
		g_lis_igui_Container.Add(container19);
		g_lis_igui_Container.Add(container20);
		g_lis_igui_Container.Add(container21);
		g_lis_igui_Container.Add(container22);
		g_lis_igui_Container.Add(container23);
		g_lis_igui_Container.Add(container24);
		g_lis_igui_Container.Add(container25);
		g_lis_igui_Container.Add(container26);
		g_lis_igui_Container.Add(container27);
		g_lis_igui_Container.Add(container28);
		g_lis_igui_Container.Add(container29);
		g_lis_igui_Container.Add(container30);
		g_lis_igui_Container.Add(container31);
		g_lis_igui_Container.Add(container32);
		g_lis_igui_Container.Add(container33);
		// container34 is not added, so container35 takes index 33 and container37 ends the list at
		// index 35.
		g_lis_igui_Container.Add(container35);
		g_lis_igui_Container.Add(container36);
		g_lis_igui_Container.Add(container37);
 		//-------------------------------------------------------

		g_lis_igui_Color.Add(image95);   // black base
		// The first four colour entries are base swatches, black, gray, silver and red at indices
		// 0 to 3, and come before the full palette.
		g_lis_igui_Color.Add(image96);   // gray base
		g_lis_igui_Color.Add(image97);   // silver base
		g_lis_igui_Color.Add(image100);  // red base
		
		// The palette starts at index 4 with black, follows the alphabetical order shown in the
		// comments and ends with white at index 26, so palette slot k is at list index k plus 4.
		g_lis_igui_Color.Add(image260);  // black
		g_lis_igui_Color.Add(image261);  // blue
		g_lis_igui_Color.Add(image262);  // brown
		g_lis_igui_Color.Add(image263);  // gold
		g_lis_igui_Color.Add(image264);  // golden blue
		g_lis_igui_Color.Add(image265);  // golden orange
		g_lis_igui_Color.Add(image266);  // gray
		g_lis_igui_Color.Add(image267);  // green
		g_lis_igui_Color.Add(image268);  // lime
		g_lis_igui_Color.Add(image269);  // magenta
		g_lis_igui_Color.Add(image270);  // mint green
		g_lis_igui_Color.Add(image271);  // nevy
		g_lis_igui_Color.Add(image272);  // olive
		g_lis_igui_Color.Add(image273);  // orange
		g_lis_igui_Color.Add(image274);  // pink
		g_lis_igui_Color.Add(image275);  // purple
		g_lis_igui_Color.Add(image276);  // red
		g_lis_igui_Color.Add(image277);  // rublue
		g_lis_igui_Color.Add(image278);  // rudmic blue
		g_lis_igui_Color.Add(image279);  // silver
		g_lis_igui_Color.Add(image280);  // teal 
		g_lis_igui_Color.Add(image281);  // yellow
		// White comes after yellow, at the end, outside the alphabetical order of the rest; the
		// list holds 27 colour images in all.
		g_lis_igui_Color.Add(image282);  // white


    }

   
}
