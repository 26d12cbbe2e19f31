using UnityEngine;
using System.Collections.Generic;
using iGUI;
using UnityEngine.Networking;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;

public partial class iGUICode_Scence0 : MonoBehaviour {
    //! reference to "label69"
    [HideInInspector]
    public iGUI.iGUILabel label69;
    //! reference to "container9"
    [HideInInspector]
    public iGUI.iGUIContainer container9;
    //! reference to "button32"
    [HideInInspector]
    public iGUI.iGUIButton button32;
    //! reference to "image100"
    [HideInInspector]
    public iGUI.iGUIImage image100;
    //! reference to "image99"
    [HideInInspector]
    public iGUI.iGUIImage image99;
    //! reference to "image98"
    [HideInInspector]
    public iGUI.iGUIImage image98;
    //! reference to "button31"
    [HideInInspector]
    public iGUI.iGUIButton button31;
    //! reference to "image97"
    [HideInInspector]
    public iGUI.iGUIImage image97;
    //! reference to "image96"
    [HideInInspector]
    public iGUI.iGUIImage image96;
    //! reference to "label68"
    [HideInInspector]
    public iGUI.iGUILabel label68;
    //! reference to "image95"
    [HideInInspector]
    public iGUI.iGUIImage image95;
    //! reference to "label67"
    [HideInInspector]
    public iGUI.iGUILabel label67;
    //! reference to "image94"
    [HideInInspector]
    public iGUI.iGUIImage image94;
    //! reference to "label66"
    [HideInInspector]
    public iGUI.iGUILabel label66;
    //! reference to "image93"
    [HideInInspector]
    public iGUI.iGUIImage image93;
    //! reference to "label65"
    [HideInInspector]
    public iGUI.iGUILabel label65;
    //! reference to "image92"
    [HideInInspector]
    public iGUI.iGUIImage image92;
    //! reference to "label64"
    [HideInInspector]
    public iGUI.iGUILabel label64;
    //! reference to "label63"
    [HideInInspector]
    public iGUI.iGUILabel label63;
    //! reference to "image91"
    [HideInInspector]
    public iGUI.iGUIImage image91;
    //! reference to "label62"
    [HideInInspector]
    public iGUI.iGUILabel label62;
    //! reference to "button30"
    [HideInInspector]
    public iGUI.iGUIButton button30;
    //! reference to "label61"
    [HideInInspector]
    public iGUI.iGUILabel label61;
    //! reference to "container8"
    [HideInInspector]
    public iGUI.iGUIContainer container8;
    //! reference to "label60"
    [HideInInspector]
    public iGUI.iGUILabel label60;
    //! reference to "label59"
    [HideInInspector]
    public iGUI.iGUILabel label59;
    //! reference to "label58"
    [HideInInspector]
    public iGUI.iGUILabel label58;
    //! reference to "label57"
    [HideInInspector]
    public iGUI.iGUILabel label57;
    //! reference to "label56"
    [HideInInspector]
    public iGUI.iGUILabel label56;
    //! reference to "label55"
    [HideInInspector]
    public iGUI.iGUILabel label55;
    //! reference to "image90"
    [HideInInspector]
    public iGUI.iGUIImage image90;
    //! reference to "image89"
    [HideInInspector]
    public iGUI.iGUIImage image89;
    //! reference to "image88"
    [HideInInspector]
    public iGUI.iGUIImage image88;
    //! reference to "image87"
    [HideInInspector]
    public iGUI.iGUIImage image87;
    //! reference to "image86"
    [HideInInspector]
    public iGUI.iGUIImage image86;
    //! reference to "image85"
    [HideInInspector]
    public iGUI.iGUIImage image85;
    //! reference to "image84"
    [HideInInspector]
    public iGUI.iGUIImage image84;
    //! reference to "image83"
    [HideInInspector]
    public iGUI.iGUIImage image83;
    //! reference to "image82"
    [HideInInspector]
    public iGUI.iGUIImage image82;
    //! reference to "image81"
    [HideInInspector]
    public iGUI.iGUIImage image81;
    //! reference to "image38"
    [HideInInspector]
    public iGUI.iGUIImage image38;
    //! reference to "image35"
    [HideInInspector]
    public iGUI.iGUIImage image35;
    //! reference to "label54"
    [HideInInspector]
    public iGUI.iGUILabel label54;
    //! reference to "label27"
    [HideInInspector]
    public iGUI.iGUILabel label27;
    //! reference to "label26"
    [HideInInspector]
    public iGUI.iGUILabel label26;
    //! reference to "label25"
    [HideInInspector]
    public iGUI.iGUILabel label25;
    //! reference to "label53"
    [HideInInspector]
    public iGUI.iGUILabel label53;
    //! reference to "image80"
    [HideInInspector]
    public iGUI.iGUIImage image80;
    //! reference to "container7"
    [HideInInspector]
    public iGUI.iGUIContainer container7;
    //! reference to "image79"
    [HideInInspector]
    public iGUI.iGUIImage image79;
    //! reference to "image78"
    [HideInInspector]
    public iGUI.iGUIImage image78;
    //! reference to "image77"
    [HideInInspector]
    public iGUI.iGUIImage image77;
    //! reference to "image76"
    [HideInInspector]
    public iGUI.iGUIImage image76;
    //! reference to "image75"
    [HideInInspector]
    public iGUI.iGUIImage image75;
    //! reference to "image74"
    [HideInInspector]
    public iGUI.iGUIImage image74;
    //! reference to "button29"
    [HideInInspector]
    public iGUI.iGUIButton button29;
    //! reference to "button28"
    [HideInInspector]
    public iGUI.iGUIButton button28;
    //! reference to "button27"
    [HideInInspector]
    public iGUI.iGUIButton button27;
    //! reference to "button26"
    [HideInInspector]
    public iGUI.iGUIButton button26;
    //! reference to "button25"
    [HideInInspector]
    public iGUI.iGUIButton button25;
    //! reference to "button24"
    [HideInInspector]
    public iGUI.iGUIButton button24;
    //! reference to "button23"
    [HideInInspector]
    public iGUI.iGUIButton button23;
    //! reference to "button22"
    [HideInInspector]
    public iGUI.iGUIButton button22;
    //! reference to "button20"
    [HideInInspector]
    public iGUI.iGUIButton button20;
    //! reference to "label28"
    [HideInInspector]
    public iGUI.iGUILabel label28;
    //! reference to "image65"
    [HideInInspector]
    public iGUI.iGUIImage image65;
    //! reference to "image64"
    [HideInInspector]
    public iGUI.iGUIImage image64;
    //! reference to "image63"
    [HideInInspector]
    public iGUI.iGUIImage image63;
    //! reference to "image62"
    [HideInInspector]
    public iGUI.iGUIImage image62;
    //! reference to "image61"
    [HideInInspector]
    public iGUI.iGUIImage image61;
    //! reference to "image60"
    [HideInInspector]
    public iGUI.iGUIImage image60;
    //! reference to "button21"
    [HideInInspector]
    public iGUI.iGUIButton button21;
    //! reference to "label52"
    [HideInInspector]
    public iGUI.iGUILabel label52;
    //! reference to "label51"
    [HideInInspector]
    public iGUI.iGUILabel label51;
    //! reference to "image73"
    [HideInInspector]
    public iGUI.iGUIImage image73;
    //! reference to "container6"
    [HideInInspector]
    public iGUI.iGUIContainer container6;
    //! reference to "label50"
    [HideInInspector]
    public iGUI.iGUILabel label50;
    //! reference to "label49"
    [HideInInspector]
    public iGUI.iGUILabel label49;
    //! reference to "label48"
    [HideInInspector]
    public iGUI.iGUILabel label48;
    //! reference to "label47"
    [HideInInspector]
    public iGUI.iGUILabel label47;
    //! reference to "label46"
    [HideInInspector]
    public iGUI.iGUILabel label46;
    //! reference to "label45"
    [HideInInspector]
    public iGUI.iGUILabel label45;
    //! reference to "label44"
    [HideInInspector]
    public iGUI.iGUILabel label44;
    //! reference to "label43"
    [HideInInspector]
    public iGUI.iGUILabel label43;
    //! reference to "label42"
    [HideInInspector]
    public iGUI.iGUILabel label42;
    //! reference to "label41"
    [HideInInspector]
    public iGUI.iGUILabel label41;
    //! reference to "label40"
    [HideInInspector]
    public iGUI.iGUILabel label40;
    //! reference to "label39"
    [HideInInspector]
    public iGUI.iGUILabel label39;
    //! reference to "image72"
    [HideInInspector]
    public iGUI.iGUIImage image72;
    //! reference to "image71"
    [HideInInspector]
    public iGUI.iGUIImage image71;
    //! reference to "image70"
    [HideInInspector]
    public iGUI.iGUIImage image70;
    //! reference to "image69"
    [HideInInspector]
    public iGUI.iGUIImage image69;
    //! reference to "image68"
    [HideInInspector]
    public iGUI.iGUIImage image68;
    //! reference to "image67"
    [HideInInspector]
    public iGUI.iGUIImage image67;
    //! reference to "label38"
    [HideInInspector]
    public iGUI.iGUILabel label38;
    //! reference to "label37"
    [HideInInspector]
    public iGUI.iGUILabel label37;
    //! reference to "label36"
    [HideInInspector]
    public iGUI.iGUILabel label36;
    //! reference to "label35"
    [HideInInspector]
    public iGUI.iGUILabel label35;
    //! reference to "label34"
    [HideInInspector]
    public iGUI.iGUILabel label34;
    //! reference to "label33"
    [HideInInspector]
    public iGUI.iGUILabel label33;
    //! reference to "label32"
    [HideInInspector]
    public iGUI.iGUILabel label32;
    //! reference to "label31"
    [HideInInspector]
    public iGUI.iGUILabel label31;
    //! reference to "label30"
    [HideInInspector]
    public iGUI.iGUILabel label30;
    //! reference to "image66"
    [HideInInspector]
    public iGUI.iGUIImage image66;
    //! reference to "container5"
    [HideInInspector]
    public iGUI.iGUIContainer container5;
    //! reference to "image53"
    [HideInInspector]
    public iGUI.iGUIImage image53;
    //! reference to "image40"
    [HideInInspector]
    public iGUI.iGUIImage image40;
    //! reference to "image39"
    [HideInInspector]
    public iGUI.iGUIImage image39;
    //! reference to "container4"
    [HideInInspector]
    public iGUI.iGUIContainer container4;
    //! reference to "label29"
    [HideInInspector]
    public iGUI.iGUILabel label29;
    //! reference to "button19"
    [HideInInspector]
    public iGUI.iGUIButton button19;
    //! reference to "button18"
    [HideInInspector]
    public iGUI.iGUIButton button18;
    //! reference to "image34"
    [HideInInspector]
    public iGUI.iGUIImage image34;
    //! reference to "button17"
    [HideInInspector]
    public iGUI.iGUIButton button17;
    //! reference to "label24"
    [HideInInspector]
    public iGUI.iGUILabel label24;
    //! reference to "label23"
    [HideInInspector]
    public iGUI.iGUILabel label23;
    //! reference to "image33"
    [HideInInspector]
    public iGUI.iGUIImage image33;
    //! reference to "image32"
    [HideInInspector]
    public iGUI.iGUIImage image32;
    //! reference to "image30"
    [HideInInspector]
    public iGUI.iGUIImage image30;
    //! reference to "button16"
    [HideInInspector]
    public iGUI.iGUIButton button16;
    //! reference to "label22"
    [HideInInspector]
    public iGUI.iGUILabel label22;
    //! reference to "image29"
    [HideInInspector]
    public iGUI.iGUIImage image29;
    //! reference to "button15"
    [HideInInspector]
    public iGUI.iGUIButton button15;
    //! reference to "button14"
    [HideInInspector]
    public iGUI.iGUIButton button14;
    //! reference to "button6"
    [HideInInspector]
    public iGUI.iGUIButton button6;
    //! reference to "button5"
    [HideInInspector]
    public iGUI.iGUIButton button5;
    //! reference to "button4"
    [HideInInspector]
    public iGUI.iGUIButton button4;
    //! reference to "button3"
    [HideInInspector]
    public iGUI.iGUIButton button3;
    //! reference to "label21"
    [HideInInspector]
    public iGUI.iGUILabel label21;
    //! reference to "label20"
    [HideInInspector]
    public iGUI.iGUILabel label20;
    //! reference to "label19"
    [HideInInspector]
    public iGUI.iGUILabel label19;
    //! reference to "label18"
    [HideInInspector]
    public iGUI.iGUILabel label18;
    //! reference to "label17"
    [HideInInspector]
    public iGUI.iGUILabel label17;
    //! reference to "label16"
    [HideInInspector]
    public iGUI.iGUILabel label16;
    //! reference to "image59"
    [HideInInspector]
    public iGUI.iGUIImage image59;
    //! reference to "image58"
    [HideInInspector]
    public iGUI.iGUIImage image58;
    //! reference to "image57"
    [HideInInspector]
    public iGUI.iGUIImage image57;
    //! reference to "image56"
    [HideInInspector]
    public iGUI.iGUIImage image56;
    //! reference to "image55"
    [HideInInspector]
    public iGUI.iGUIImage image55;
    //! reference to "image54"
    [HideInInspector]
    public iGUI.iGUIImage image54;
    //! reference to "image52"
    [HideInInspector]
    public iGUI.iGUIImage image52;
    //! reference to "image51"
    [HideInInspector]
    public iGUI.iGUIImage image51;
    //! reference to "image50"
    [HideInInspector]
    public iGUI.iGUIImage image50;
    //! reference to "image49"
    [HideInInspector]
    public iGUI.iGUIImage image49;
    //! reference to "image48"
    [HideInInspector]
    public iGUI.iGUIImage image48;
    //! reference to "image47"
    [HideInInspector]
    public iGUI.iGUIImage image47;
    //! reference to "image46"
    [HideInInspector]
    public iGUI.iGUIImage image46;
    //! reference to "button13"
    [HideInInspector]
    public iGUI.iGUIButton button13;
    //! reference to "button12"
    [HideInInspector]
    public iGUI.iGUIButton button12;
    //! reference to "button11"
    [HideInInspector]
    public iGUI.iGUIButton button11;
    //! reference to "image45"
    [HideInInspector]
    public iGUI.iGUIImage image45;
    //! reference to "button10"
    [HideInInspector]
    public iGUI.iGUIButton button10;
    //! reference to "image44"
    [HideInInspector]
    public iGUI.iGUIImage image44;
    //! reference to "image43"
    [HideInInspector]
    public iGUI.iGUIImage image43;
    //! reference to "image42"
    [HideInInspector]
    public iGUI.iGUIImage image42;
    //! reference to "button9"
    [HideInInspector]
    public iGUI.iGUIButton button9;
    //! reference to "button8"
    [HideInInspector]
    public iGUI.iGUIButton button8;
    //! reference to "progressBar1"
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar1;
    //! reference to "image41"
    [HideInInspector]
    public iGUI.iGUIImage image41;
    //! reference to "switch1"
    [HideInInspector]
    public iGUI.iGUISwitch switch1;
    //! reference to "container3"
    [HideInInspector]
    public iGUI.iGUIContainer container3;
    //! reference to "button7"
    [HideInInspector]
    public iGUI.iGUIButton button7;
    //! reference to "label15"
    [HideInInspector]
    public iGUI.iGUILabel label15;
    //! reference to "label14"
    [HideInInspector]
    public iGUI.iGUILabel label14;
    //! reference to "label13"
    [HideInInspector]
    public iGUI.iGUILabel label13;
    //! reference to "button2"
    [HideInInspector]
    public iGUI.iGUIButton button2;
    //! reference to "button1"
    [HideInInspector]
    public iGUI.iGUIButton button1;
    //! reference to "image37"
    [HideInInspector]
    public iGUI.iGUIImage image37;
    //! reference to "image36"
    [HideInInspector]
    public iGUI.iGUIImage image36;
    //! reference to "label12"
    [HideInInspector]
    public iGUI.iGUILabel label12;
    //! reference to "label11"
    [HideInInspector]
    public iGUI.iGUILabel label11;
    //! reference to "label10"
    [HideInInspector]
    public iGUI.iGUILabel label10;
    //! reference to "label9"
    [HideInInspector]
    public iGUI.iGUILabel label9;
    //! reference to "label8"
    [HideInInspector]
    public iGUI.iGUILabel label8;
    //! reference to "label7"
    [HideInInspector]
    public iGUI.iGUILabel label7;
    //! reference to "label6"
    [HideInInspector]
    public iGUI.iGUILabel label6;
    //! reference to "label5"
    [HideInInspector]
    public iGUI.iGUILabel label5;
    //! reference to "image31"
    [HideInInspector]
    public iGUI.iGUIImage image31;
    //! reference to "image28"
    [HideInInspector]
    public iGUI.iGUIImage image28;
    //! reference to "image27"
    [HideInInspector]
    public iGUI.iGUIImage image27;
    //! reference to "image26"
    [HideInInspector]
    public iGUI.iGUIImage image26;
    //! reference to "container2"
    [HideInInspector]
    public iGUI.iGUIContainer container2;
    //! reference to "image25"
    [HideInInspector]
    public iGUI.iGUIImage image25;
    //! reference to "image24"
    [HideInInspector]
    public iGUI.iGUIImage image24;
    //! reference to "image23"
    [HideInInspector]
    public iGUI.iGUIImage image23;
    //! reference to "image22"
    [HideInInspector]
    public iGUI.iGUIImage image22;
    //! reference to "label4"
    [HideInInspector]
    public iGUI.iGUILabel label4;
    //! reference to "label3"
    [HideInInspector]
    public iGUI.iGUILabel label3;
    //! reference to "label2"
    [HideInInspector]
    public iGUI.iGUILabel label2;
    //! reference to "label1"
    [HideInInspector]
    public iGUI.iGUILabel label1;
    //! reference to "image21"
    [HideInInspector]
    public iGUI.iGUIImage image21;
    //! reference to "image20"
    [HideInInspector]
    public iGUI.iGUIImage image20;
    //! reference to "image19"
    [HideInInspector]
    public iGUI.iGUIImage image19;
    //! reference to "image18"
    [HideInInspector]
    public iGUI.iGUIImage image18;
    //! reference to "image17"
    [HideInInspector]
    public iGUI.iGUIImage image17;
    //! reference to "image16"
    [HideInInspector]
    public iGUI.iGUIImage image16;
    //! reference to "image15"
    [HideInInspector]
    public iGUI.iGUIImage image15;
    //! reference to "image14"
    [HideInInspector]
    public iGUI.iGUIImage image14;
    //! reference to "image13"
    [HideInInspector]
    public iGUI.iGUIImage image13;
    //! reference to "image12"
    [HideInInspector]
    public iGUI.iGUIImage image12;
    //! reference to "image11"
    [HideInInspector]
    public iGUI.iGUIImage image11;
    //! reference to "image10"
    [HideInInspector]
    public iGUI.iGUIImage image10;
    //! reference to "image9"
    [HideInInspector]
    public iGUI.iGUIImage image9;
    //! reference to "image8"
    [HideInInspector]
    public iGUI.iGUIImage image8;
    //! reference to "image7"
    [HideInInspector]
    public iGUI.iGUIImage image7;
    //! reference to "image6"
    [HideInInspector]
    public iGUI.iGUIImage image6;
    //! reference to "image5"
    [HideInInspector]
    public iGUI.iGUIImage image5;
    //! reference to "image4"
    [HideInInspector]
    public iGUI.iGUIImage image4;
    //! reference to "image3"
    [HideInInspector]
    public iGUI.iGUIImage image3;
    //! reference to "image2"
    [HideInInspector]
    public iGUI.iGUIImage image2;
    //! reference to "image1"
    [HideInInspector]
    public iGUI.iGUIImage image1;
    //! reference to "container1"
    [HideInInspector]
    public iGUI.iGUIContainer container1;
    //! reference to "root1"
    [HideInInspector]
    public iGUI.iGUIRoot root1;
    private string g_lang_table_name = "Language_game_";
    private Texture2D Texx2D;
    public AudioSource bgmMusic;
    
    private int g_n_AdvShow;
    private float g_f_Time2ShowAdv;
    private float g_f_Open_FadeOutRate = 2f;
    private float g_fMap_Mid_X;
    private float g_fMap_Mid_Y;
    private float g_fMap_Mid_X_Ratio;
    private float g_fMap_Mid_Y_Ratio;
    private bool g_b_DrivingTypeSelAllow;
    private bool g_b_Hide_FB_Button = false;
    private string g_str_niceTime = "none";
    public int g_n_SB_Capture = 0;
    private int g_n_FB_Fail_Post_Count = 0;
    private int g_n_InterstitLoadStage = 0;
    private int g_nMultiplayer_Start_CountDownCount = 0;
    private bool g_bReq_Init = true;
    private int g_n_Facebook_Stage = 0;
    private int g_n_Facebook_logon_status = 0;
    private int g_n_FB_wait_login_count = 0;
    private List<iGUILabel> g_lis_igui_lbl;
    private List<iGUIButton> g_lis_igui_btn;
    private int g_n_Show_FB_Profile_Pic = 0;
    private float g_f_CapturingTime = 0.0f;
    private int g_n_Start_Screen_Capture = 0;
    private bool g_b_Monitor_Speed_Start = false;
    private int g_nTotalCar = 6;	// player + 5 cpu
    private int g_n_InitTotal = 6;	// player + 5 cpu
    private bool g_bReq_Quit = false;
    private int g_nResultMulti_Rank = -1;
    private Vector2 g_v2_DeltaTouch = Vector2.zero;
    private Vector2 g_v2_Touch_Pos_Last = Vector2.zero;
    private bool g_bInitPlay = true;
    private float g_fEduOpt = 1.5f;
    private float g_fMapWidth = 100.0f;
    private float g_fMapHeight = 100.0f;
    private string g_str_User_Profile;
    private bool g_b_Flap = false;
    private int g_n_CPU_CAR_Speed = -1;
    private bool g_b_button10_lock = false;
    private bool g_b_button11_lock = false;
    private bool g_b_button12_lock = false;
    private bool g_b_button13_lock = false;
    private bool g_b_ShieldUp_lock = false;
    private bool g_b_AutoRun_lock = false;
    private bool g_b_ControlType_lock = false;
    private float g_f_TurningTire = 0;
    private bool g_b_TouchPad_Touched = false;
    private bool g_b_OpenShow_Allow;
    
    private float RPMNeedleRotation;
    private float KMHNeedleRotation;
    private float smoothedNeedleRotation;
    
    
    private float g_f_WaitTimeShowPreview = 0.0f;
    private int g_nWaitDot = 0;
    private List<clsLang> g_lis_Lang;
    /// <summary>
    /// Static, so this list is shared by every instance and is not cleared when the object is
    /// destroyed.
    /// </summary>
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems;
    public static List<clsResultGUIItems> g_lis_ResultGUIItems;
    private GameObject[] gobjs_Car;
    private int g_nPlayerMoveDir = 0;
    private int g_n_No_Restart = 0;
    private int g_nScreenCapture_TimeCount = 0;
    private bool g_b_AutoRun = false;
    private int g_nPlayer_Rank = 0;
    private int g_nAntiSlipOut = 0;
    private Texture2D tex_ScreenCapture = null;
    private int g_nGlobalRunCount = 0;
    private int g_nBattleStart = 0;
    private int g_nPopUpMenuStage = 0;
    private string g_strPlayer_Time;
    private float g_f_FB_ShareDone_Opacity = 0.0f;
    private int g_nPrev_View_Type = 0;
    private int g_nFB_Share_Status = 0;
    
    private float g_f_Anim_Opacity;
    
    private int g_nRunCount = 0;
    private float g_fBattleStartCountDown;
    private int g_nBattleStartCountDownStage;
    private int g_nTg_Dist;
    private int g_nTg_Award;
    private int g_n_1dollarItemType = 0;
    /// <summary>
    /// Written only in Awake. Read through getInstance.
    /// </summary>
    private static iGUICode_Scence0 instance = null;
    private int g_nCarSel = 0;
    private float g_f_Accel_Sensitive;
    private bool g_bBrake = false;

    
    private int g_nLang;
    private bool g_bWin = false;
    private bool g_b_M_Air_Allow = false;
    private bool g_b_M_Zeus_Allow = false;
    private RCar2 g_scpt_PlayerAI;
    private RCar2[] g_list_scp_Player;

    private bool g_b_Image10_Block;
    private bool g_b_Image22_Block;
    private bool g_b_Image23_Block;
    private bool g_b_Image44_Block;

    private int g_n_bypassLoginPostImage;
    
    /// <summary>
    /// Static and public, so other code can read or change this file name.
    /// </summary>
    public static string screenshotFilename = "Screenshot.png";

	/// <summary>
	/// Points the mini-map (image4) at the current scene's map and sets which position markers
	/// (image15 to image21) are shown. Relies on gDat_Battle.g_s_nSceneID being a valid index into
	/// XML_DB.g_lis_Scene.
	/// </summary>
	private void Update_Image_PosMap(){
		int nMap = gDat_Battle.g_s_nSceneID;
		// Resources.Load returns null when no asset is found at "map/<PosMapName>", so a wrong
		// name leaves image4 with no texture instead of throwing.
		image4.image = Resources.Load("map/"+XML_DB.g_lis_Scene[nMap].PosMapName) as Texture;
        // The map size is scaled to 35% of the scene's PosMapSize. Example: PosMapSizeW 1000 gives
        // g_fMapWidth 350.
        g_fMapWidth = XML_DB.g_lis_Scene[nMap].PosMapSizeW * .35f;
        g_fMapHeight = XML_DB.g_lis_Scene[nMap].PosMapSizeH * .35f;

		Rect a = image4.getAbsoluteRect();
		// Screen position of the centre of image4, used as the origin for markers on the mini-map.
		g_fMap_Mid_X = a.x + a.width/2;
		g_fMap_Mid_Y = a.y + a.height/2;
		// Pixels of image4 per scaled map unit. Example: a 175-pixel-wide image4 over g_fMapWidth
		// 350 gives a ratio of 0.5. This is float division, so a PosMapSize of 0 gives an infinite
		// ratio rather than an exception.
		g_fMap_Mid_X_Ratio = a.width / g_fMapWidth;
		g_fMap_Mid_Y_Ratio = a.height/ g_fMapHeight;
		// Values of GV_I[50] below 10 hide the markers for car slots past g_nTotalCar. The
		// multiplayer check below runs on its own and can re-enable or hide markers again.
		if(XML_DB.g_lis_GV_I[50].nValue < 10){
			// Slots run 0 to 6, matching image15 to image21. Slots 0 and 1 have no case here, so
			// those two markers are never hidden by this loop. Example: g_nTotalCar 4 hides
			// image19, image20 and image21. With the default of 6, only image21 is hidden.
			for(int i=g_nTotalCar;i<7;++i){
				switch(i){
				case 2:image17.setEnabled(false);break;
				case 3:image18.setEnabled(false);break;
				case 4:image19.setEnabled(false);break;
				case 5:image20.setEnabled(false);break;
				case 6:image21.setEnabled(false);break;
				}
			}
		}
		// In BT, IP and mode 25 games, the room member list decides the markers. This runs after
		// the loop above, so it overrides that loop's result for every listed member.
		if(XML_DB.g_lis_GV_I[50].nValue ==(int)NetCoreWork.TCP_TYPE.BT || XML_DB.g_lis_GV_I[50].nValue ==(int)NetCoreWork.TCP_TYPE.IP 
		   || XML_DB.g_lis_GV_I[50].nValue ==25){
			// Member index i maps straight to marker slot i. Members past index 6 fall through
			// both switches and get no marker.
			for(int i=0;i<NetCoreWork.g_lis_RoomMemeber.Count;++i){
				// A member is shown only when nStatus is 2 and bUse is set. Every other member's
				// marker is hidden.
				if(NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse){
					switch(i){
					case 0: image15.setEnabled(true);
						// The local player's own seat is drawn red on layer 1. Every other active
						// member is drawn yellow, and its layer is not touched here.
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image15.image = Resources.Load("game2/red") as Texture;
							image15.layer = 1;
						}else image15.image = Resources.Load("game2/yellow") as Texture;break;
					case 1: image16.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image16.image = Resources.Load("game2/red") as Texture;
							image16.layer = 1;
						}else image16.image = Resources.Load("game2/yellow") as Texture;break;
					case 2:image17.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image17.image = Resources.Load("game2/red") as Texture;
							image17.layer = 1;
						}else image17.image = Resources.Load("game2/yellow") as Texture;break;
					case 3:image18.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image18.image = Resources.Load("game2/red") as Texture;
							image18.layer = 1;
						}else image18.image = Resources.Load("game2/yellow") as Texture;break;
					case 4:image19.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image19.image = Resources.Load("game2/red") as Texture;
							image19.layer = 1;
						}else image19.image = Resources.Load("game2/yellow") as Texture;break;
					case 5:image20.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image20.image = Resources.Load("game2/red") as Texture;
							image20.layer = 1;
						}else image20.image = Resources.Load("game2/yellow") as Texture;break;
					case 6:image21.setEnabled(true);
						if(i == NetCoreWork.g_n_ChatRoomSeqID){
							image21.image = Resources.Load("game2/red") as Texture;
							image21.layer = 1;
						}else image21.image = Resources.Load("game2/yellow") as Texture;break;
					}
				}else{
					// Hides the marker of a member that is not active.
					switch(i){
					case 0:image15.setEnabled(false);break;
					case 1:image16.setEnabled(false);break;
					case 2:image17.setEnabled(false);break;
					case 3:image18.setEnabled(false);break;
					case 4:image19.setEnabled(false);break;
					case 5:image20.setEnabled(false);break;
					case 6:image21.setEnabled(false);break;
					}
				}
			}
		}
	}
    
    private void AntiSlipOut_Update(){

    }
    
    /// <summary>
    /// Sets the static instance before any Start runs. If more than one object wakes, the last one
    /// wins.
    /// </summary>
    void Awake() {
        instance = this;
        // Stops the device screen from dimming or sleeping while this scene is running.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    //! Gets the singleton instance of this iGUICode_Scence0 object.
    public static iGUICode_Scence0 getInstance()
    {
        // Null until Awake has run on some iGUICode_Scence0 object.
        return instance;
    }

    /// <summary>
    /// Handles a press on the rear view control. GV_I[11] holds the view choice: values below 10
    /// mean rear view is off, and 10 to 12 are the three rear view modes. Needs g_scpt_PlayerAI and
    /// its g_Script_Now_Missile to be set, because both branches write to it.
    /// </summary>
    void RearView_Selection(){
        // Ignored while popup stage 1 is open, so the view cannot change behind a popup.
        if(g_nPopUpMenuStage == 1) return;
        // Dims and shrinks image23 and brings image44 to full size, marking rear view as the
        // selected one.
        image23.opacity = .5f;
        image44.opacity =  1.0f;
        image23.setScale(.8f);
        image44.setScale(1);
        // The first press from a non-rear value adds 10, which keeps the sub-choice: 0, 1 and 2
        // become 10, 11 and 12. Any other value below 10 (for example 5, which becomes 15) matches
        // no texture, so image44 keeps its current image, but the value is still passed to the
        // weapon below.
        if(XML_DB.g_lis_GV_I[11].nValue < 10){
            // The texture order is not numeric: 10 uses view_rear_3, 11 uses view_rear_1 and 12
            // uses view_rear_2. Keep the two copies of this mapping in the same order.
            XML_DB.g_lis_GV_I[11].nValue +=10;
            if(XML_DB.g_lis_GV_I[11].nValue == 10){
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            }else if(XML_DB.g_lis_GV_I[11].nValue == 11){
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            }else if(XML_DB.g_lis_GV_I[11].nValue == 12){
                image44.image = Resources.Load("game/view_rear_2") as Texture;
            }
            
            // The missile's orientation is the raw view value (10 to 12), not the sub-choice 0 to
            // 2.
            g_scpt_PlayerAI.g_Script_Now_Missile.g_n_WeaponOritent = XML_DB.g_lis_GV_I[11].nValue;
        }else{
            // Later presses cycle through 10, 11, 12 and back to 10.
            XML_DB.g_lis_GV_I[11].nValue +=1;
            // Also pulls any value above 12 back to 10, so this branch always ends within 10 to
            // 12.
            if(XML_DB.g_lis_GV_I[11].nValue >12){
                XML_DB.g_lis_GV_I[11].nValue = 10;
            }
            if(XML_DB.g_lis_GV_I[11].nValue == 10){
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            }else if(XML_DB.g_lis_GV_I[11].nValue == 11){
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            }else if(XML_DB.g_lis_GV_I[11].nValue == 12){
                image44.image = Resources.Load("game/view_rear_2") as Texture;
            }
            
            // Written after the wrap, so the weapon always gets the value that image44 now shows.
            g_scpt_PlayerAI.g_Script_Now_Missile.g_n_WeaponOritent = XML_DB.g_lis_GV_I[11].nValue;
        }
    }
};
