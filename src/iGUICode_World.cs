/*
 * Holds the state of a Unity MonoBehaviour that drives an iGUI-based screen. The state falls into
 * four groups: private counters, flags, timers and strings; a few public switches and numbers that
 * are set on the component; long runs of public iGUI widget references hidden from the Inspector;
 * and arrays and lists for grouping widgets and data. Only fields are declared here, so every
 * value starts from the initializers below. For the public fields of types Unity can serialize,
 * the starting value is whatever is saved with the component instead. None of the private fields
 * carry SerializeField, so Unity never saves them; they start over from these initializers
 * whenever a component instance is created. The static fields, in contrast, are shared by every
 * instance of the type. The arrays and lists all start null and must be created before any element
 * is read or added.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;


public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Starts at -1 rather than 0. With the next field, these are the only int fields in the class
    /// given a negative starting value, so a test such as &gt;= 0 is false for both until code
    /// writes them.
    /// </summary>
    private int g_n_WeaponDeal_Sel_One = -1;
    private int g_n_WeaponDeal_Sel_Two = -1;

    /// <summary>
    /// Each field in this group starts cleared: the int at 0 and the bools at false. These are the
    /// same values C# would give them without initializers, so removing an initializer here changes
    /// nothing.
    /// </summary>
    private int g_n_Go2_MultiMode = 0;
    private bool g_b_Adv_Click_Done = false;
    private bool g_b_InterAdvDone = false;
    private bool g_b_ADV_Trigger = false;
    /// <summary>
    /// Explicitly 0, like almost every int field in the class. The only exceptions are the two
    /// fields at the top, which start at -1.
    /// </summary>
    private int g_n_InterAdType = 0;

    private int g_nTouchFreq = 0;

    /// <summary>
    /// Declared without an initializer, so it starts at 0f, C#'s default for a float. It begins
    /// with the same value as the explicitly zeroed floats further down.
    /// </summary>
    private float g_f_TimeCheckMusic;



    /// <summary>
    /// Starts null, not empty. Unlike the string fields initialized with "" or string.Empty further
    /// down, reading a member such as Length on it before assignment throws a
    /// NullReferenceException.
    /// </summary>
    private string _userId;

    /// <summary>
    /// Private and explicitly 0, so every new component instance begins here regardless of any
    /// value a previous instance reached.
    /// </summary>
    private int g_n_DailyReward_Stage = 0;

    private int g_nCheck_Run = 0;

    /// <summary>
    /// Another private int starting at 0; it is independent of every other field, and nothing in
    /// the declarations limits it to a range.
    /// </summary>
    private int g_nLang = 0;

    /// <summary>
    /// The only public reference field that is not hidden from the Inspector, so an AudioSource can
    /// be assigned to it there. If none is assigned it is null at run time, and calling a member on
    /// it then throws.
    /// </summary>
    public AudioSource bgmMusic;

    /// <summary>
    /// HideInInspector only keeps the field out of the Inspector window. Being public, it still
    /// takes part in Unity serialization when its type allows, and any other script can read or
    /// overwrite it. The same holds for every hidden widget field below.
    /// </summary>
    [HideInInspector]
    public iGUIIntHorizontalSlider intHorizontalSlider2;
    [HideInInspector]
    public iGUIIntHorizontalSlider intHorizontalSlider1;
    /// <summary>
    /// Each imageNNN is a separate named field rather than an array element, so code must refer to
    /// each one by name and cannot index them by number. Adding or removing a widget means adding
    /// or removing a field. The numbering runs downward and skips some values.
    /// </summary>
    [HideInInspector]
    public iGUIImage image291;
    [HideInInspector]
    public iGUIImage image290;
    [HideInInspector]
    public iGUIImage image289;
    [HideInInspector]
    public iGUIImage image288;
    [HideInInspector]
    public iGUIImage image287;
    [HideInInspector]
    public iGUIImage image286;
    [HideInInspector]
    public iGUIImage image285;
    [HideInInspector]
    public iGUIImage image284;
    [HideInInspector]
    public iGUIImage image283;
    [HideInInspector]
    public iGUIImage image282;
    [HideInInspector]
    public iGUIImage image281;
    [HideInInspector]
    public iGUIImage image280;
    [HideInInspector]
    public iGUIImage image279;
    [HideInInspector]
    public iGUIImage image278;
    [HideInInspector]
    public iGUIImage image277;
    [HideInInspector]
    public iGUIImage image276;
    [HideInInspector]
    public iGUIImage image275;
    [HideInInspector]
    public iGUIImage image274;
    [HideInInspector]
    public iGUIImage image273;
    [HideInInspector]
    public iGUIImage image272;
    [HideInInspector]
    public iGUIImage image271;
    [HideInInspector]
    public iGUIImage image270;
    [HideInInspector]
    public iGUIImage image269;
    [HideInInspector]
    public iGUIImage image268;
    [HideInInspector]
    public iGUIImage image267;
    [HideInInspector]
    public iGUIImage image266;
    [HideInInspector]
    public iGUIImage image265;
    [HideInInspector]
    public iGUIImage image264;
    [HideInInspector]
    public iGUIImage image263;
    [HideInInspector]
    public iGUIImage image262;
    [HideInInspector]
    public iGUIImage image261;
    [HideInInspector]
    public iGUIImage image260;
    [HideInInspector]
    public iGUIImage image259;
    [HideInInspector]
    public iGUIImage image258;
    [HideInInspector]
    public iGUIImage image257;
    [HideInInspector]
    public iGUIImage image256;
    [HideInInspector]
    public iGUIImage image255;
    [HideInInspector]
    public iGUIImage image254;
    [HideInInspector]
    public iGUIImage image253;
    [HideInInspector]
    public iGUIImage image252;
    [HideInInspector]
    public iGUIImage image251;
    [HideInInspector]
    public iGUIImage image250;
    [HideInInspector]
    public iGUIImage image249;
    [HideInInspector]
    public iGUIImage image248;
    [HideInInspector]
    public iGUIImage image247;
    [HideInInspector]
    public iGUIImage image246;
    [HideInInspector]
    public iGUIImage image245;
    [HideInInspector]
    public iGUIImage image244;
    [HideInInspector]
    public iGUIImage image243;
    [HideInInspector]
    public iGUIImage image242;
    [HideInInspector]
    public iGUIImage image241;
    [HideInInspector]
    public iGUIImage image240;
    [HideInInspector]
    public iGUIImage image239;
    [HideInInspector]
    public iGUIImage image238;
    [HideInInspector]
    public iGUIImage image237;
    [HideInInspector]
    public iGUIImage image236;
    [HideInInspector]
    public iGUIImage image235;
    [HideInInspector]
    public iGUIImage image234;
    [HideInInspector]
    public iGUIImage image233;
    [HideInInspector]
    public iGUIImage image232;
    [HideInInspector]
    public iGUIImage image231;
    /// <summary>
    /// Below image231 the numbering becomes sparse. A number that does not appear simply has no
    /// field, so using that name would not compile.
    /// </summary>
    [HideInInspector]
    public iGUIImage image225;
    [HideInInspector]
    public iGUIImage image217;
    [HideInInspector]
    public iGUIImage image216;
    [HideInInspector]
    public iGUIImage image207;
    [HideInInspector]
    public iGUIImage image204;
    [HideInInspector]
    public iGUIImage image203;
    [HideInInspector]
    public iGUIImage image201;
    [HideInInspector]
    public iGUIImage image195;
    [HideInInspector]
    public iGUIImage image194;
    [HideInInspector]
    public iGUIImage image193;
    [HideInInspector]
    public iGUIImage image191;
    [HideInInspector]
    public iGUIImage image190;
    [HideInInspector]
    public iGUIImage image189;
    [HideInInspector]
    public iGUIImage image188;
    [HideInInspector]
    public iGUIImage image182;
    [HideInInspector]
    public iGUIImage image181;
    [HideInInspector]
    public iGUIImage image179;
    [HideInInspector]
    public iGUIImage image178;
    [HideInInspector]
    public iGUIImage image177;
    [HideInInspector]
    public iGUIImage image176;
    [HideInInspector]
    public iGUIImage image175;
    [HideInInspector]
    public iGUIImage image174;
    [HideInInspector]
    public iGUIImage image173;
    [HideInInspector]
    public iGUIImage image172;
    [HideInInspector]
    public iGUIImage image171;
    [HideInInspector]
    public iGUIImage image170;
    [HideInInspector]
    public iGUIImage image169;
    [HideInInspector]
    public iGUIImage image168;
    [HideInInspector]
    public iGUIImage image167;
    [HideInInspector]
    public iGUIImage image166;
    [HideInInspector]
    public iGUIImage image165;
    [HideInInspector]
    public iGUIImage image164;
    [HideInInspector]
    public iGUIImage image162;
    [HideInInspector]
    public iGUIImage image156;
    [HideInInspector]
    public iGUIImage image146;
    [HideInInspector]
    public iGUIImage image143;
    [HideInInspector]
    public iGUIImage image142;
    [HideInInspector]
    public iGUIImage image126;
    [HideInInspector]
    public iGUIImage image125;
    [HideInInspector]
    public iGUIImage image124;
    [HideInInspector]
    public iGUIImage image123;
    [HideInInspector]
    public iGUIImage image119;
    [HideInInspector]
    public iGUIImage image117;
    [HideInInspector]
    public iGUIImage image116;
    [HideInInspector]
    public iGUIImage image115;
    [HideInInspector]
    public iGUIImage image114;
    [HideInInspector]
    public iGUIImage image113;
    [HideInInspector]
    public iGUIImage image112;
    [HideInInspector]
    public iGUIImage image109;
    [HideInInspector]
    public iGUIImage image108;
    [HideInInspector]
    public iGUIImage image107;
    [HideInInspector]
    public iGUIImage image104;
    [HideInInspector]
    public iGUIImage image100;
    [HideInInspector]
    public iGUIImage image99;
    [HideInInspector]
    public iGUIImage image98;
    [HideInInspector]
    public iGUIImage image97;
    [HideInInspector]
    public iGUIImage image96;
    [HideInInspector]
    public iGUIImage image95;
    [HideInInspector]
    public iGUIImage image94;
    [HideInInspector]
    public iGUIImage image93;
    [HideInInspector]
    public iGUIImage image92;
    [HideInInspector]
    public iGUIImage image91;
    [HideInInspector]
    public iGUIImage image90;
    [HideInInspector]
    public iGUIImage image89;
    [HideInInspector]
    public iGUIImage image88;
    [HideInInspector]
    public iGUIImage image87;
    [HideInInspector]
    public iGUIImage image86;
    [HideInInspector]
    public iGUIImage image85;
    [HideInInspector]
    public iGUIImage image84;
    [HideInInspector]
    public iGUIImage image83;
    [HideInInspector]
    public iGUIImage image82;
    [HideInInspector]
    public iGUIImage image81;
    [HideInInspector]
    public iGUIImage image80;
    [HideInInspector]
    public iGUIImage image79;
    [HideInInspector]
    public iGUIImage image78;
    [HideInInspector]
    public iGUIImage image77;
    [HideInInspector]
    public iGUIImage image76;
    [HideInInspector]
    public iGUIImage image75;
    [HideInInspector]
    public iGUIImage image74;
    [HideInInspector]
    public iGUIImage image73;
    [HideInInspector]
    public iGUIImage image72;
    [HideInInspector]
    public iGUIImage image71;
    [HideInInspector]
    public iGUIImage image70;
    [HideInInspector]
    public iGUIImage image69;
    [HideInInspector]
    public iGUIImage image68;
    [HideInInspector]
    public iGUIImage image67;
    [HideInInspector]
    public iGUIImage image66;
    [HideInInspector]
    public iGUIImage image65;
    [HideInInspector]
    public iGUIImage image64;
    [HideInInspector]
    public iGUIImage image63;
    [HideInInspector]
    public iGUIImage image62;
    [HideInInspector]
    public iGUIImage image61;
    [HideInInspector]
    public iGUIImage image60;
    [HideInInspector]
    public iGUIImage image59;
    [HideInInspector]
    public iGUIImage image58;
    [HideInInspector]
    public iGUIImage image57;
    [HideInInspector]
    public iGUIImage image56;
    [HideInInspector]
    public iGUIImage image55;
    [HideInInspector]
    public iGUIImage image54;
    [HideInInspector]
    public iGUIImage image53;
    [HideInInspector]
    public iGUIImage image52;
    [HideInInspector]
    public iGUIImage image51;
    [HideInInspector]
    public iGUIImage image50;
    [HideInInspector]
    public iGUIImage image49;
    [HideInInspector]
    public iGUIImage image48;
    [HideInInspector]
    public iGUIImage image47;
    [HideInInspector]
    public iGUIImage image46;
    [HideInInspector]
    public iGUIImage image45;
    [HideInInspector]
    public iGUIImage image44;
    [HideInInspector]
    public iGUIImage image43;
    [HideInInspector]
    public iGUIImage image42;
    [HideInInspector]
    public iGUIImage image41;
    [HideInInspector]
    public iGUIImage image40;
    [HideInInspector]
    public iGUIImage image39;
    [HideInInspector]
    public iGUIImage image38;
    [HideInInspector]
    public iGUIImage image37;
    [HideInInspector]
    public iGUIImage image36;
    [HideInInspector]
    public iGUIImage image35;
    [HideInInspector]
    public iGUIImage image34;
    [HideInInspector]
    public iGUIImage image33;
    [HideInInspector]
    public iGUIImage image32;
    [HideInInspector]
    public iGUIImage image31;
    [HideInInspector]
    public iGUIImage image30;
    [HideInInspector]
    public iGUIImage image29;
    [HideInInspector]
    public iGUIImage image28;
    [HideInInspector]
    public iGUIImage image27;
    [HideInInspector]
    public iGUIImage image26;
    [HideInInspector]
    public iGUIImage image25;
    [HideInInspector]
    public iGUIImage image24;
    [HideInInspector]
    public iGUIImage image23;
    [HideInInspector]
    public iGUIImage image22;
    [HideInInspector]
    public iGUIImage image21;
    [HideInInspector]
    public iGUIImage image20;
    [HideInInspector]
    public iGUIImage image19;
    [HideInInspector]
    public iGUIImage image18;
    [HideInInspector]
    public iGUIImage image17;
    [HideInInspector]
    public iGUIImage image16;
    [HideInInspector]
    public iGUIImage image15;
    [HideInInspector]
    public iGUIImage image14;
    [HideInInspector]
    public iGUIImage image13;
    [HideInInspector]
    public iGUIImage image12;
    [HideInInspector]
    public iGUIImage image11;
    [HideInInspector]
    public iGUIImage image10;
    [HideInInspector]
    public iGUIImage image9;
    [HideInInspector]
    public iGUIImage image8;
    [HideInInspector]
    public iGUIImage image7;
    [HideInInspector]
    public iGUIImage image6;
    [HideInInspector]
    public iGUIImage image5;
    [HideInInspector]
    public iGUIImage image4;
    [HideInInspector]
    public iGUIImage image3;
    [HideInInspector]
    public iGUIImage image2;
    [HideInInspector]
    public iGUIImage image1;
    /// <summary>
    /// The labelNNN run covers 229 down to 1 without gaps. The only label collections declared in
    /// the class are the arrays g_rank_iGUI_Num, g_rank_iGUI_Name, g_rank_iGUI_Value and
    /// g_bank_igui_label, and the list g_lis_igui_lbl. Any grouping of these named labels has to go
    /// through one of those.
    /// </summary>
    [HideInInspector]
    public iGUILabel label229;
    [HideInInspector]
    public iGUILabel label228;
    [HideInInspector]
    public iGUILabel label227;
    [HideInInspector]
    public iGUILabel label226;
    [HideInInspector]
    public iGUILabel label225;
    [HideInInspector]
    public iGUILabel label224;
    [HideInInspector]
    public iGUILabel label223;
    [HideInInspector]
    public iGUILabel label222;
    [HideInInspector]
    public iGUILabel label221;
    [HideInInspector]
    public iGUILabel label220;
    [HideInInspector]
    public iGUILabel label219;
    [HideInInspector]
    public iGUILabel label218;
    [HideInInspector]
    public iGUILabel label217;
    [HideInInspector]
    public iGUILabel label216;
    [HideInInspector]
    public iGUILabel label215;
    [HideInInspector]
    public iGUILabel label214;
    [HideInInspector]
    public iGUILabel label213;
    [HideInInspector]
    public iGUILabel label212;
    [HideInInspector]
    public iGUILabel label211;
    [HideInInspector]
    public iGUILabel label210;
    [HideInInspector]
    public iGUILabel label209;
    [HideInInspector]
    public iGUILabel label208;
    [HideInInspector]
    public iGUILabel label207;
    [HideInInspector]
    public iGUILabel label206;
    [HideInInspector]
    public iGUILabel label205;
    [HideInInspector]
    public iGUILabel label204;
    [HideInInspector]
    public iGUILabel label203;
    [HideInInspector]
    public iGUILabel label202;
    [HideInInspector]
    public iGUILabel label201;
    [HideInInspector]
    public iGUILabel label200;
    [HideInInspector]
    public iGUILabel label199;
    [HideInInspector]
    public iGUILabel label198;
    [HideInInspector]
    public iGUILabel label197;
    [HideInInspector]
    public iGUILabel label196;
    [HideInInspector]
    public iGUILabel label195;
    [HideInInspector]
    public iGUILabel label194;
    [HideInInspector]
    public iGUILabel label193;
    [HideInInspector]
    public iGUILabel label192;
    [HideInInspector]
    public iGUILabel label191;
    [HideInInspector]
    public iGUILabel label190;
    [HideInInspector]
    public iGUILabel label189;
    [HideInInspector]
    public iGUILabel label188;
    [HideInInspector]
    public iGUILabel label187;
    [HideInInspector]
    public iGUILabel label186;
    [HideInInspector]
    public iGUILabel label185;
    [HideInInspector]
    public iGUILabel label184;
    [HideInInspector]
    public iGUILabel label183;
    [HideInInspector]
    public iGUILabel label182;
    [HideInInspector]
    public iGUILabel label181;
    [HideInInspector]
    public iGUILabel label180;
    [HideInInspector]
    public iGUILabel label179;
    [HideInInspector]
    public iGUILabel label178;
    [HideInInspector]
    public iGUILabel label177;
    [HideInInspector]
    public iGUILabel label176;
    [HideInInspector]
    public iGUILabel label175;
    [HideInInspector]
    public iGUILabel label174;
    [HideInInspector]
    public iGUILabel label173;
    [HideInInspector]
    public iGUILabel label172;
    [HideInInspector]
    public iGUILabel label171;
    [HideInInspector]
    public iGUILabel label170;
    [HideInInspector]
    public iGUILabel label169;
    [HideInInspector]
    public iGUILabel label168;
    [HideInInspector]
    public iGUILabel label167;
    [HideInInspector]
    public iGUILabel label166;
    [HideInInspector]
    public iGUILabel label165;
    [HideInInspector]
    public iGUILabel label164;
    [HideInInspector]
    public iGUILabel label163;
    [HideInInspector]
    public iGUILabel label162;
    [HideInInspector]
    public iGUILabel label161;
    [HideInInspector]
    public iGUILabel label160;
    [HideInInspector]
    public iGUILabel label159;
    [HideInInspector]
    public iGUILabel label158;
    [HideInInspector]
    public iGUILabel label157;
    [HideInInspector]
    public iGUILabel label156;
    [HideInInspector]
    public iGUILabel label155;
    [HideInInspector]
    public iGUILabel label154;
    [HideInInspector]
    public iGUILabel label153;
    [HideInInspector]
    public iGUILabel label152;
    [HideInInspector]
    public iGUILabel label151;
    [HideInInspector]
    public iGUILabel label150;
    [HideInInspector]
    public iGUILabel label149;
    [HideInInspector]
    public iGUILabel label148;
    [HideInInspector]
    public iGUILabel label147;
    [HideInInspector]
    public iGUILabel label146;
    [HideInInspector]
    public iGUILabel label145;
    [HideInInspector]
    public iGUILabel label144;
    [HideInInspector]
    public iGUILabel label143;
    [HideInInspector]
    public iGUILabel label142;
    [HideInInspector]
    public iGUILabel label141;
    [HideInInspector]
    public iGUILabel label140;
    [HideInInspector]
    public iGUILabel label139;
    [HideInInspector]
    public iGUILabel label138;
    [HideInInspector]
    public iGUILabel label137;
    [HideInInspector]
    public iGUILabel label136;
    [HideInInspector]
    public iGUILabel label135;
    [HideInInspector]
    public iGUILabel label134;
    [HideInInspector]
    public iGUILabel label133;
    [HideInInspector]
    public iGUILabel label132;
    [HideInInspector]
    public iGUILabel label131;
    [HideInInspector]
    public iGUILabel label130;
    [HideInInspector]
    public iGUILabel label129;
    [HideInInspector]
    public iGUILabel label128;
    [HideInInspector]
    public iGUILabel label127;
    [HideInInspector]
    public iGUILabel label126;
    [HideInInspector]
    public iGUILabel label125;
    [HideInInspector]
    public iGUILabel label124;
    [HideInInspector]
    public iGUILabel label123;
    [HideInInspector]
    public iGUILabel label122;
    [HideInInspector]
    public iGUILabel label121;
    [HideInInspector]
    public iGUILabel label120;
    [HideInInspector]
    public iGUILabel label119;
    [HideInInspector]
    public iGUILabel label118;
    [HideInInspector]
    public iGUILabel label117;
    [HideInInspector]
    public iGUILabel label116;
    [HideInInspector]
    public iGUILabel label115;
    [HideInInspector]
    public iGUILabel label114;
    [HideInInspector]
    public iGUILabel label113;
    [HideInInspector]
    public iGUILabel label112;
    [HideInInspector]
    public iGUILabel label111;
    [HideInInspector]
    public iGUILabel label110;
    [HideInInspector]
    public iGUILabel label109;
    [HideInInspector]
    public iGUILabel label108;
    [HideInInspector]
    public iGUILabel label107;
    [HideInInspector]
    public iGUILabel label106;
    [HideInInspector]
    public iGUILabel label105;
    [HideInInspector]
    public iGUILabel label104;
    [HideInInspector]
    public iGUILabel label103;
    [HideInInspector]
    public iGUILabel label102;
    [HideInInspector]
    public iGUILabel label101;
    [HideInInspector]
    public iGUILabel label100;
    [HideInInspector]
    public iGUILabel label99;
    [HideInInspector]
    public iGUILabel label98;
    [HideInInspector]
    public iGUILabel label97;
    [HideInInspector]
    public iGUILabel label96;
    [HideInInspector]
    public iGUILabel label95;
    [HideInInspector]
    public iGUILabel label94;
    [HideInInspector]
    public iGUILabel label93;
    [HideInInspector]
    public iGUILabel label92;
    [HideInInspector]
    public iGUILabel label91;
    [HideInInspector]
    public iGUILabel label90;
    [HideInInspector]
    public iGUILabel label89;
    [HideInInspector]
    public iGUILabel label88;
    [HideInInspector]
    public iGUILabel label87;
    [HideInInspector]
    public iGUILabel label86;
    [HideInInspector]
    public iGUILabel label85;
    [HideInInspector]
    public iGUILabel label84;
    [HideInInspector]
    public iGUILabel label83;
    [HideInInspector]
    public iGUILabel label82;
    [HideInInspector]
    public iGUILabel label81;
    [HideInInspector]
    public iGUILabel label80;
    [HideInInspector]
    public iGUILabel label79;
    [HideInInspector]
    public iGUILabel label78;
    [HideInInspector]
    public iGUILabel label77;
    [HideInInspector]
    public iGUILabel label76;
    [HideInInspector]
    public iGUILabel label75;
    [HideInInspector]
    public iGUILabel label74;
    [HideInInspector]
    public iGUILabel label73;
    [HideInInspector]
    public iGUILabel label72;
    [HideInInspector]
    public iGUILabel label71;
    [HideInInspector]
    public iGUILabel label70;
    [HideInInspector]
    public iGUILabel label69;
    [HideInInspector]
    public iGUILabel label68;
    [HideInInspector]
    public iGUILabel label67;
    [HideInInspector]
    public iGUILabel label66;
    [HideInInspector]
    public iGUILabel label65;
    [HideInInspector]
    public iGUILabel label64;
    [HideInInspector]
    public iGUILabel label63;
    [HideInInspector]
    public iGUILabel label62;
    [HideInInspector]
    public iGUILabel label61;
    [HideInInspector]
    public iGUILabel label60;
    [HideInInspector]
    public iGUILabel label59;
    [HideInInspector]
    public iGUILabel label58;
    [HideInInspector]
    public iGUILabel label57;
    [HideInInspector]
    public iGUILabel label56;
    [HideInInspector]
    public iGUILabel label55;
    [HideInInspector]
    public iGUILabel label54;
    [HideInInspector]
    public iGUILabel label53;
    [HideInInspector]
    public iGUILabel label52;
    [HideInInspector]
    public iGUILabel label51;
    [HideInInspector]
    public iGUILabel label50;
    [HideInInspector]
    public iGUILabel label49;
    [HideInInspector]
    public iGUILabel label48;
    [HideInInspector]
    public iGUILabel label47;
    [HideInInspector]
    public iGUILabel label46;
    [HideInInspector]
    public iGUILabel label45;
    [HideInInspector]
    public iGUILabel label44;
    [HideInInspector]
    public iGUILabel label43;
    [HideInInspector]
    public iGUILabel label42;
    [HideInInspector]
    public iGUILabel label41;
    [HideInInspector]
    public iGUILabel label40;
    [HideInInspector]
    public iGUILabel label39;
    [HideInInspector]
    public iGUILabel label38;
    [HideInInspector]
    public iGUILabel label37;
    [HideInInspector]
    public iGUILabel label36;
    [HideInInspector]
    public iGUILabel label35;
    [HideInInspector]
    public iGUILabel label34;
    [HideInInspector]
    public iGUILabel label33;
    [HideInInspector]
    public iGUILabel label32;
    [HideInInspector]
    public iGUILabel label31;
    [HideInInspector]
    public iGUILabel label30;
    [HideInInspector]
    public iGUILabel label29;
    [HideInInspector]
    public iGUILabel label28;
    [HideInInspector]
    public iGUILabel label27;
    [HideInInspector]
    public iGUILabel label26;
    [HideInInspector]
    public iGUILabel label25;
    [HideInInspector]
    public iGUILabel label24;
    [HideInInspector]
    public iGUILabel label23;
    [HideInInspector]
    public iGUILabel label22;
    [HideInInspector]
    public iGUILabel label21;
    [HideInInspector]
    public iGUILabel label20;
    [HideInInspector]
    public iGUILabel label19;
    [HideInInspector]
    public iGUILabel label18;
    [HideInInspector]
    public iGUILabel label17;
    [HideInInspector]
    public iGUILabel label16;
    [HideInInspector]
    public iGUILabel label15;
    [HideInInspector]
    public iGUILabel label14;
    [HideInInspector]
    public iGUILabel label13;
    [HideInInspector]
    public iGUILabel label12;
    [HideInInspector]
    public iGUILabel label11;
    [HideInInspector]
    public iGUILabel label10;
    [HideInInspector]
    public iGUILabel label9;
    [HideInInspector]
    public iGUILabel label8;
    [HideInInspector]
    public iGUILabel label7;
    [HideInInspector]
    public iGUILabel label6;
    [HideInInspector]
    public iGUILabel label5;
    [HideInInspector]
    public iGUILabel label4;
    [HideInInspector]
    public iGUILabel label3;
    [HideInInspector]
    public iGUILabel label2;
    [HideInInspector]
    public iGUILabel label1;
    /// <summary>
    /// The buttonNNN run goes from 146 down to 112 and then from 104 down to 1. No fields exist for
    /// button105 through button111. The named buttons can be grouped through the array
    /// g_bank_igui_btn and the list g_lis_igui_btn.
    /// </summary>
    [HideInInspector]
    public iGUIButton button146;
    [HideInInspector]
    public iGUIButton button145;
    [HideInInspector]
    public iGUIButton button144;
    [HideInInspector]
    public iGUIButton button143;
    [HideInInspector]
    public iGUIButton button142;
    [HideInInspector]
    public iGUIButton button141;
    [HideInInspector]
    public iGUIButton button140;
    [HideInInspector]
    public iGUIButton button139;
    [HideInInspector]
    public iGUIButton button138;
    [HideInInspector]
    public iGUIButton button137;
    [HideInInspector]
    public iGUIButton button136;
    [HideInInspector]
    public iGUIButton button135;
    [HideInInspector]
    public iGUIButton button134;
    [HideInInspector]
    public iGUIButton button133;
    [HideInInspector]
    public iGUIButton button132;
    [HideInInspector]
    public iGUIButton button131;
    [HideInInspector]
    public iGUIButton button130;
    [HideInInspector]
    public iGUIButton button129;
    [HideInInspector]
    public iGUIButton button128;
    [HideInInspector]
    public iGUIButton button127;
    [HideInInspector]
    public iGUIButton button126;
    [HideInInspector]
    public iGUIButton button125;
    [HideInInspector]
    public iGUIButton button124;
    [HideInInspector]
    public iGUIButton button123;
    [HideInInspector]
    public iGUIButton button122;
    [HideInInspector]
    public iGUIButton button121;
    [HideInInspector]
    public iGUIButton button120;
    [HideInInspector]
    public iGUIButton button119;
    [HideInInspector]
    public iGUIButton button118;
    [HideInInspector]
    public iGUIButton button117;
    [HideInInspector]
    public iGUIButton button116;
    [HideInInspector]
    public iGUIButton button115;
    [HideInInspector]
    public iGUIButton button114;
    [HideInInspector]
    public iGUIButton button113;
    [HideInInspector]
    public iGUIButton button112;
    [HideInInspector]
    public iGUIButton button104;
    [HideInInspector]
    public iGUIButton button103;
    [HideInInspector]
    public iGUIButton button102;
    [HideInInspector]
    public iGUIButton button101;
    [HideInInspector]
    public iGUIButton button100;
    [HideInInspector]
    public iGUIButton button99;
    [HideInInspector]
    public iGUIButton button98;
    [HideInInspector]
    public iGUIButton button97;
    [HideInInspector]
    public iGUIButton button96;
    [HideInInspector]
    public iGUIButton button95;
    [HideInInspector]
    public iGUIButton button94;
    [HideInInspector]
    public iGUIButton button93;
    [HideInInspector]
    public iGUIButton button92;
    [HideInInspector]
    public iGUIButton button91;
    [HideInInspector]
    public iGUIButton button90;
    [HideInInspector]
    public iGUIButton button89;
    [HideInInspector]
    public iGUIButton button88;
    [HideInInspector]
    public iGUIButton button87;
    [HideInInspector]
    public iGUIButton button86;
    [HideInInspector]
    public iGUIButton button85;
    [HideInInspector]
    public iGUIButton button84;
    [HideInInspector]
    public iGUIButton button83;
    [HideInInspector]
    public iGUIButton button82;
    [HideInInspector]
    public iGUIButton button81;
    [HideInInspector]
    public iGUIButton button80;
    [HideInInspector]
    public iGUIButton button79;
    [HideInInspector]
    public iGUIButton button78;
    [HideInInspector]
    public iGUIButton button77;
    [HideInInspector]
    public iGUIButton button76;
    [HideInInspector]
    public iGUIButton button75;
    [HideInInspector]
    public iGUIButton button74;
    [HideInInspector]
    public iGUIButton button73;
    [HideInInspector]
    public iGUIButton button72;
    [HideInInspector]
    public iGUIButton button71;
    [HideInInspector]
    public iGUIButton button70;
    [HideInInspector]
    public iGUIButton button69;
    [HideInInspector]
    public iGUIButton button68;
    [HideInInspector]
    public iGUIButton button67;
    [HideInInspector]
    public iGUIButton button66;
    [HideInInspector]
    public iGUIButton button65;
    [HideInInspector]
    public iGUIButton button64;
    [HideInInspector]
    public iGUIButton button63;
    [HideInInspector]
    public iGUIButton button62;
    [HideInInspector]
    public iGUIButton button61;
    [HideInInspector]
    public iGUIButton button60;
    [HideInInspector]
    public iGUIButton button59;
    [HideInInspector]
    public iGUIButton button58;
    [HideInInspector]
    public iGUIButton button57;
    [HideInInspector]
    public iGUIButton button56;
    [HideInInspector]
    public iGUIButton button55;
    [HideInInspector]
    public iGUIButton button54;
    [HideInInspector]
    public iGUIButton button53;
    [HideInInspector]
    public iGUIButton button52;
    [HideInInspector]
    public iGUIButton button51;
    [HideInInspector]
    public iGUIButton button50;
    [HideInInspector]
    public iGUIButton button49;
    [HideInInspector]
    public iGUIButton button48;
    [HideInInspector]
    public iGUIButton button47;
    [HideInInspector]
    public iGUIButton button46;
    [HideInInspector]
    public iGUIButton button45;
    [HideInInspector]
    public iGUIButton button44;
    [HideInInspector]
    public iGUIButton button43;
    [HideInInspector]
    public iGUIButton button42;
    [HideInInspector]
    public iGUIButton button41;
    [HideInInspector]
    public iGUIButton button40;
    [HideInInspector]
    public iGUIButton button39;
    [HideInInspector]
    public iGUIButton button38;
    [HideInInspector]
    public iGUIButton button37;
    [HideInInspector]
    public iGUIButton button36;
    [HideInInspector]
    public iGUIButton button35;
    [HideInInspector]
    public iGUIButton button34;
    [HideInInspector]
    public iGUIButton button33;
    [HideInInspector]
    public iGUIButton button32;
    [HideInInspector]
    public iGUIButton button31;
    [HideInInspector]
    public iGUIButton button30;
    [HideInInspector]
    public iGUIButton button29;
    [HideInInspector]
    public iGUIButton button28;
    [HideInInspector]
    public iGUIButton button27;
    [HideInInspector]
    public iGUIButton button26;
    [HideInInspector]
    public iGUIButton button25;
    [HideInInspector]
    public iGUIButton button24;
    [HideInInspector]
    public iGUIButton button23;
    [HideInInspector]
    public iGUIButton button22;
    [HideInInspector]
    public iGUIButton button21;
    [HideInInspector]
    public iGUIButton button20;
    [HideInInspector]
    public iGUIButton button19;
    [HideInInspector]
    public iGUIButton button18;
    [HideInInspector]
    public iGUIButton button17;
    [HideInInspector]
    public iGUIButton button16;
    [HideInInspector]
    public iGUIButton button15;
    [HideInInspector]
    public iGUIButton button14;
    [HideInInspector]
    public iGUIButton button13;
    [HideInInspector]
    public iGUIButton button12;
    [HideInInspector]
    public iGUIButton button11;
    [HideInInspector]
    public iGUIButton button10;
    [HideInInspector]
    public iGUIButton button9;
    [HideInInspector]
    public iGUIButton button8;
    [HideInInspector]
    public iGUIButton button7;
    [HideInInspector]
    public iGUIButton button6;
    [HideInInspector]
    public iGUIButton button5;
    [HideInInspector]
    public iGUIButton button4;
    [HideInInspector]
    public iGUIButton button3;
    [HideInInspector]
    public iGUIButton button2;
    [HideInInspector]
    public iGUIButton button1;
    /// <summary>
    /// The containerNNN run covers 38 down to 35 and then 33 down to 1, so there is no container34.
    /// g_lis_igui_Container is the only container collection declared here.
    /// </summary>
    [HideInInspector]
    public iGUIContainer container38;
    [HideInInspector]
    public iGUIContainer container37;
    [HideInInspector]
    public iGUIContainer container36;
    [HideInInspector]
    public iGUIContainer container35;
    [HideInInspector]
    public iGUIContainer container33;
    [HideInInspector]
    public iGUIContainer container32;
    [HideInInspector]
    public iGUIContainer container31;
    [HideInInspector]
    public iGUIContainer container30;
    [HideInInspector]
    public iGUIContainer container29;
    [HideInInspector]
    public iGUIContainer container28;
    [HideInInspector]
    public iGUIContainer container27;
    [HideInInspector]
    public iGUIContainer container26;
    [HideInInspector]
    public iGUIContainer container25;
    [HideInInspector]
    public iGUIContainer container24;
    [HideInInspector]
    public iGUIContainer container23;
    [HideInInspector]
    public iGUIContainer container22;
    [HideInInspector]
    public iGUIContainer container21;
    [HideInInspector]
    public iGUIContainer container20;
    [HideInInspector]
    public iGUIContainer container19;
    [HideInInspector]
    public iGUIContainer container18;
    [HideInInspector]
    public iGUIContainer container17;
    [HideInInspector]
    public iGUIContainer container16;
    [HideInInspector]
    public iGUIContainer container15;
    [HideInInspector]
    public iGUIContainer container14;
    [HideInInspector]
    public iGUIContainer container13;
    [HideInInspector]
    public iGUIContainer container12;
    [HideInInspector]
    public iGUIContainer container11;
    [HideInInspector]
    public iGUIContainer container10;
    [HideInInspector]
    public iGUIContainer container9;
    [HideInInspector]
    public iGUIContainer container8;
    [HideInInspector]
    public iGUIContainer container7;
    [HideInInspector]
    public iGUIContainer container6;
    [HideInInspector]
    public iGUIContainer container5;
    [HideInInspector]
    public iGUIContainer container4;
    [HideInInspector]
    public iGUIContainer container3;
    [HideInInspector]
    public iGUIContainer container2;
    [HideInInspector]
    public iGUIContainer container1;
    /// <summary>
    /// Two text fields, three scroll views, three progress bars and one drop-down list follow. Like
    /// the widget runs above, each is a single named, hidden public field.
    /// </summary>
    [HideInInspector]
    public iGUITextfield textfield2;
    [HideInInspector]
    public iGUITextfield textfield1;
    [HideInInspector]
    public iGUIScrollView scrollView3;
    [HideInInspector]
    public iGUIScrollView scrollView2;
    [HideInInspector]
    public iGUIScrollView scrollView1;
    [HideInInspector]
    public iGUIProgressBar progressBar3;
    [HideInInspector]
    public iGUIProgressBar progressBar2;
    [HideInInspector]
    public iGUIProgressBar progressBar1;
    [HideInInspector]
    public iGUIDropDownList dropDownList1;
    /// <summary>
    /// Static, so one value is shared by every instance of the class and survives scene loads until
    /// reassigned. Unity does not serialize static fields, so it is not stored with the scene and
    /// stays null until code assigns it.
    /// </summary>
    [HideInInspector]
    public static iGUIRoot root1;

    /// <summary>
    /// A private static slot of the class's own type. It holds one reference for the whole type, so
    /// if several components exist, whichever one code last stored is the one it refers to.
    /// </summary>
    private static iGUICode_World instance;

    /// <summary>
    /// Private, so it is never saved with the scene and starts false in each new instance.
    /// </summary>
    private bool g_b_GamePause = false;

    /// <summary>
    /// These two stage counters are separate ints that both start at 0. Changing one leaves the
    /// other unchanged.
    /// </summary>
    private int g_n_InterAdv_Stage = 0;
    private int g_n_InterAdv_Chartboost_Stage = 0;

    /// <summary>
    /// The explicit null matches the default for a reference field. An RTSCam must be assigned
    /// before any member is called on it, or the call throws.
    /// </summary>
    private RTSCam g_RTSCam = null;

    /// <summary>
    /// Starts false like every other private flag in the class except g_b_DynamCreate.
    /// </summary>
    private bool g_b_InterAdvShowing = false;

    private int g_n_ForceClose = 0;

    private bool g_b_Return2Main_HaveScore = false;

    private int g_n_Gift_UploadReq = 0;

    /// <summary>
    /// A long rather than an int, so it can hold values past int's limit of 2,147,483,647. It
    /// starts at -1 instead of the default 0, so a negative check tells the starting state apart
    /// from any stored non-negative value.
    /// </summary>
    private long g_l_purchasedTimeLocal = -1;
    /// <summary>
    /// Starts as string.Empty rather than null, so string members can be called on it before any
    /// assignment, unlike _userId.
    /// </summary>
    private string g_str_purchasedProductID = string.Empty;

    private bool g_b_BillReady = false;

    /// <summary>
    /// Has no access modifier, so C# makes it private like its neighbours. As a reference it starts
    /// null.
    /// </summary>
    GameObject gobjs_Car;
    /// <summary>
    /// Has no initializer, so it starts at 0, the same value g_nSet_Disp is given explicitly.
    /// </summary>
    private int g_nSel;
    private int g_nSet_Disp = 0;

    /// <summary>
    /// Has no initializer, so it starts false.
    /// </summary>
    private bool g_b_newbie;

    /// <summary>
    /// These three ints start at 0 by default. As 32-bit values, arithmetic stored in them wraps
    /// around silently past 2,147,483,647 in C#'s default unchecked context instead of throwing.
    /// </summary>
    private int g_nBuy_Qty;
    private int g_nBuy_SinglePrice;
    private int g_nBuy_Amount;

    private bool g_b_Disable_Admob = false;

    /// <summary>
    /// Starts at 0; as a private int it keeps no value between component instances.
    /// </summary>
    private int g_nRec_Device_Warn_Level = 0;

    private bool g_b_UDID = false;

    private int g_n_MoneyAdd_New = 0;

    /// <summary>
    /// Text for eight rank bands with multipliers falling from 4X to 0.8X. Each entry ends in a
    /// doubled \r\n to leave a blank line between entries, except the last, so the text has no
    /// trailing line break.
    /// </summary>
    private string g_str_LB_T_17_0 = "RANK 1 - 3 : 4X\r\n\r\n" +
                                     "RANK 4 - 7 : 3X\r\n\r\n" +
                                     "RANK 8 - 10 : 2X\r\n\r\n" +
                                     "RANK 11 - 35 : 1.5X\r\n\r\n" +
                                     "RANK 36 - 60 : 1X\r\n\r\n" +
                                     "RANK 61 - 85 : 0.95X\r\n\r\n" +
                                     "RANK 86 - 100 : 0.9X\r\n\r\n" +
                                     "RANK 100 & LOWER : 0.8X";

    /// <summary>
    /// Four bands covering ranks 1 to 100, with coin amounts from 1000 down to 100, in the same
    /// doubled-break layout. It is a private instance field, not a const, so code can replace the
    /// text at run time.
    /// </summary>
    private string g_str_LB_T_17_1 = "RANK 1 - 3 : 1000 COINS\r\n\r\n" +
                                     "RANK 4 - 20 : 500 COINS\r\n\r\n" +
                                     "RANK 21 - 50 : 200 COINS\r\n\r\n" +
                                     "RANK 51 - 100 : 100 COINS";

    /// <summary>
    /// Five bands covering ranks 1 to 50, from 5 GEMS down to 1 GEMS, in the same layout as the
    /// other two tables. The band text exists only in this literal.
    /// </summary>
    private string g_str_LB_T_17_2 = "RANK 1 - 2 : 5 GEMS\r\n\r\n" +
                                     "RANK 3 - 6 : 4 GEMS\r\n\r\n" +
                                     "RANK 7 - 15 : 3 GEMS\r\n\r\n" +
                                     "RANK 16 - 30 : 2 GEMS\r\n\r\n" +
                                     "RANK 31 - 50 : 1 GEMS";

    /// <summary>
    /// String is the same type as string, so these behave exactly like the other string fields. All
    /// three start empty rather than null, and with no access modifier they are private.
    /// </summary>
    String g_str_dailyTime_0 = "";
    String g_str_dailyTime_1 = "";
    String g_str_Daily_Remain_Time = "";

    /// <summary>
    /// Rect is a value type, so without an initializer it holds x, y, width and height all at 0
    /// rather than null. Assigning it to another variable copies the four numbers.
    /// </summary>
    Rect g_rect_ScrollView2;
    /// <summary>
    /// The only bool in the class that starts true. Every other flag, whether set explicitly or
    /// left to the default, starts false.
    /// </summary>
    private bool g_b_DynamCreate = true;

    /// <summary>
    /// This public switch and the ones that follow are visible in the Inspector. The value saved
    /// with the component therefore replaces the initializer at load, and the initializer only
    /// seeds the value when the component is first added.
    /// </summary>
    public bool g_b_Hide_Add_Button = false;

    public bool g_b_Hide_ADC_Button = false;

    public bool g_b_Hide_FB_Button = false;

    public bool g_b_Hide_Ranking = false;

    /// <summary>
    /// Public and serialized like the switches above. The value stored with the component overrides
    /// the false written here.
    /// </summary>
    public bool g_b_Disable_Coins = false;

    /// <summary>
    /// Public, so the value saved on the component overrides this 0. Any other script holding the
    /// component can also change it at run time.
    /// </summary>
    public int g_n_PlatformID = 0;

    /// <summary>
    /// Same rules as g_n_PlatformID: public, serialized, and starting at 0 only for a newly added
    /// component.
    /// </summary>
    public int g_n_NetVersion = 0;

    /// <summary>
    /// These three counters are private and start at 0, so each new component instance begins
    /// counting from zero rather than from any saved value.
    /// </summary>
    private int g_n_OneByFrame_Start = 0;

    private int g_n_UI_CreateCount = 0;

    private int g_n_UI_CreateTypeCount = 0;

    /// <summary>
    /// Starts at 0; being private, it is reset for every new instance.
    /// </summary>
    private int g_nTrackStart = 0;

    /// <summary>
    /// The 0f suffix makes the literal a float; writing 0 would convert to the same value.
    /// </summary>
    private float g_f_Time2RankIn = 0f;

    /// <summary>
    /// These four arrays are only declared, so they stay null until allocated, and indexing one
    /// before that throws. Nothing in the declarations ties their lengths together, so code walking
    /// them in step depends on them being allocated with equal lengths.
    /// </summary>
    private iGUILabel[] g_rank_iGUI_Num;
    private iGUILabel[] g_rank_iGUI_Name;
    private iGUILabel[] g_rank_iGUI_Value;
    private iGUIImage[] g_rank_iGUImage;

    /// <summary>
    /// Starts at 0 and, being private, resets for each new instance.
    /// </summary>
    private int g_nItemTypeSel = 0;

    /// <summary>
    /// Starts false like every other flag except g_b_DynamCreate.
    /// </summary>
    private bool g_b_AddValueNow = false;

    /// <summary>
    /// An int stage and a float time, both starting at 0. The float is written as 0, an int literal
    /// that C# converts to 0f implicitly.
    /// </summary>
    private int g_CMobile_nStage = 0;
    private float g_CMobile_fTime = 0;

    /// <summary>
    /// Another private int counter starting at 0, independent of g_n_UI_CreateCount and
    /// g_n_UI_CreateTypeCount.
    /// </summary>
    private int g_nCreateCount = 0;

    /// <summary>
    /// Null until allocated. Once created, an array's length is fixed, unlike the List fields
    /// below, which grow as items are added.
    /// </summary>
    private iGUILabel[] g_bank_igui_label;

    /// <summary>
    /// Like g_bank_igui_label, this array is null until allocated and fixed in length afterwards.
    /// The two are separate arrays, so their lengths need not match.
    /// </summary>
    private iGUIButton[] g_bank_igui_btn;

    /// <summary>
    /// These four lists start null, so Add, Count or indexing on them throws until a new List is
    /// assigned; once created they grow on demand. g_lis_igui_Color holds iGUIImage entries.
    /// </summary>
    private List<iGUILabel> g_lis_igui_lbl;
    private List<iGUIButton> g_lis_igui_btn;
    private List<iGUIContainer> g_lis_igui_Container;
    private List<iGUIImage> g_lis_igui_Color;


    /// <summary>
    /// Also null until a list is assigned; its elements are clsRankData references.
    /// </summary>
    private List<clsRankData> lis_RankData;

    /// <summary>
    /// Independent of g_b_Adv_Click_Done near the top; each bool holds its own value, and both
    /// start false.
    /// </summary>
    private bool g_b_Adv_Click_Down = false;

    /// <summary>
    /// Declared last and, like the other lists, null until assigned, so any code reading it must
    /// run after the code that creates it.
    /// </summary>
    private List<clsLang> g_lis_Lang;
}
