/*
 * Runs the main menu and start-up requests for the iGUICode_World scene. Post_GameInit posts a
 * start-up report signed with a SHA-256 checksum, then reads a server time offset, the latest
 * version, three counters and store links out of an underscore-separated reply. GetIndvDailyTotal
 * fetches leaderboard rows into lis_RankData, and Update_SV_Content copies them onto a 10-row
 * ranking list. IGUI_ITEM_Binding wires that list's elements into arrays, which
 * Create_Dynam_UI_One_Per_Frame then lays out one element per call. The click handlers mostly swap
 * which containers are enabled or passive, read and write the shared XML_DB value lists, and save
 * through XML_DB.GV_Save.
 */
#pragma warning disable 219

using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
    
    /// <summary>
    /// Shows the upgrade prompt when g_str_Version_Status is "upgrade". The !container24.enabled
    /// check stops the texts and passive flags from being reapplied on every call once the prompt
    /// is already showing.
    /// </summary>
    private void Update_version_status(){
        if(g_str_Version_Status == "upgrade" && !container24.enabled){
            label115.label.text = XML_Get_ITEM_Text("LB_T_115", 1);
            label116.label.text = XML_Get_ITEM_Text("LB_T_116", 1);
            button60.label.text = XML_Get_ITEM_Text("button60", 1);
            
            // Every container is made passive first and container24 is then set back to active, so
            // the prompt ends up as the only container that takes input, whatever
            // Set_All_Container_Passive does to it.
            Set_All_Container_Passive(true);
            container24.passive = false;
            container24.setEnabled(true);
            container26.setEnabled(false);
        }
    }
    
//ttt12 LOad game init
    IEnumerator Post_GameInit() {
        // The current server time is stored in GV_I[43] before the request is built, so the saved
        // state holds it even if the reply is never parsed.
        XML_DB.g_lis_GV_I[43].nValue = Get_Server_Time();

        WWWForm form = new WWWForm();

        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.GIFT_PHP_STR].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue );
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType );
        form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer );
        int nT = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue;
        form.AddField(XML_DB.g_lis_BaseValue_S[137].sValue, nT );
        int nT2 = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue;
        form.AddField(XML_DB.g_lis_BaseValue_S[138].sValue, nT2 );
        int nT3 = XML_DB.g_lis_GV_I[23].nValue;
        form.AddField(XML_DB.g_lis_BaseValue_S[139].sValue, nT3 );
        form.AddField(XML_DB.g_lis_BaseValue_S[140].sValue, g_s_InstallVersion );
        form.AddField(XML_DB.g_lis_BaseValue_S[141].sValue, XML_DB.g_lis_GV_I[35].nValue );
        // Two stored counters are added together and sent as a single field; the same sum goes
        // into the checksum below.
        int nSum = XML_DB.g_lis_GV_I[36].nValue + XML_DB.g_lis_GV_I[19].nValue;
        form.AddField(XML_DB.g_lis_BaseValue_S[142].sValue, nSum );
        form.AddField(XML_DB.g_lis_BaseValue_S[143].sValue, XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue );

        // The checksum input uses the same values in the same order as the fields added above,
        // with the uKEY value appended but never posted as a field. If a field is added, removed
        // or reordered, this concatenation has to change with it, or the hash no longer matches
        // the posted values. Sha256Sum returns uppercase hex, and ToLower turns it into lowercase.
        string hash = Sha256Sum(XML_DB.g_strUDID
                            + XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CHECK_SERVER_UDID].nValue 
                            + g_str_PlatformType
         + g_str_PlatformVer
         + nT
         + nT2
         + nT3
         + g_s_InstallVersion
         + XML_DB.g_lis_GV_I[35].nValue
         + nSum
         + XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_DAILY_SCORE_TOTAL].nValue
         + XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.uKEY].sValue

                            ).ToLower(); // Salted checksum of the sent values
        // The checksum goes last, under the name stored at END_KEY.
        form.AddField(XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.END_KEY].sValue, hash);

        HTTP.Request www = new HTTP.Request(g_POst_GameInitUrl, form);
        // The coroutine pauses here until the request finishes, and the reply is only read after
        // that.
        yield return www.Send();
        
        int nReduceCoins = 0;
        // Only a reply that contains one of the two PassInit markers is parsed. Any other reply
        // leaves every value unchanged, including g_bReqGameInit.
        if(www.response.Text.Contains("PassInit0_") || www.response.Text.Contains("PassInit1_") ){
            // The reply is split on both underscores and newlines. A reply of
            // "PassInit1_1700000000_1.2.5_a_b_c_g_m_i" gives arr[0]="PassInit1", arr[1] the time,
            // arr[2] the version, arr[3..5] three counters and arr[6..8] the three links.
            string[] arr = www.response.Text.Split('_', '\n' );
            // At least nine parts are needed, because indices 1 to 8 are read. A shorter reply
            // skips the parsing but still clears g_bReqGameInit.
            if(arr.Length >= 9){
                // DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole
                // seconds.
                long seconds = System.DateTime.Now.Ticks/10000000;
                // GV_LG[2] holds the server time minus the local time in seconds. For example, a
                // server time of 1000 against a local time of 990 stores 10.
                XML_DB.g_lis_GV_LG[2].lValue = (long.Parse(arr[1]) - seconds);
                // arr[1] is parsed a second time, as an int, and taken modulo 86400 to get the
                // seconds into the day. For example, 90061 gives 3661, which is hour 1 with 61
                // seconds left over.
                int nSecInOneDay = int.Parse(arr[1]) % 86400;
                int nHourNow = nSecInOneDay/3600;
                int nSecNow = nSecInOneDay % 3600;
                string strVerServer = arr[2];
                
                // The update notice appears only when the server version is newer than
                // g_str_PlatformVer and g_b_Hide_Ranking is false. The server version is placed
                // between the two localized parts of LB_T_57.
                if(NewVersionCome( g_str_PlatformVer, strVerServer ) && !g_b_Hide_Ranking ) {
                    label57.setEnabled(true);
                    string sT0 = "";
                    string sT1 = "";
                    sT0 = XML_Get_ITEM_Text("LB_T_57", 0);
                    sT1 = XML_Get_ITEM_Text("LB_T_57", 1);
                    
                    label57.label.text = sT0 + arr[2] + sT1;
                }
                
                // GV_LG[3] records the local time in seconds at the moment the reply was parsed.
                XML_DB.g_lis_GV_LG[3].lValue = System.DateTime.Now.Ticks / 10000000;
                XML_DB.g_lis_GV_I[56].nValue = int.Parse(arr[3]);
                XML_DB.g_lis_GV_I[57].nValue = int.Parse(arr[4]);
                XML_DB.g_lis_GV_I[58].nValue = int.Parse(arr[5]);
                
                XML_DB.g_strGoogleLink = arr[6];
                XML_DB.g_strAmazonLink = arr[7];
                XML_DB.g_strIOSLink = arr[8];
                
                // g_n_PlatformID picks which stored link enables button57: 0 uses the Google link,
                // 2 the iOS link and 4 the Amazon link. The "ttp" test matches both http and https
                // links, and any other platform ID leaves the button as it is.
                switch( XML_DB.g_n_PlatformID ){
                    case 0:
                        if(XML_DB.g_strGoogleLink.Contains("ttp")){
                            button57.setEnabled(true);
                        }
                    break;
                    
                    case 2:
                        if(XML_DB.g_strIOSLink.Contains("ttp")){
                            button57.setEnabled(true);
                        }
                    break;
                    
                    case 4:
                        if(XML_DB.g_strAmazonLink.Contains("ttp")){
                            button57.setEnabled(true);
                        }
                    break;
                }
                
                // The parsed values are saved only inside the nine-part branch.
                XML_DB.GV_Save();
            }
            g_bReqGameInit = false;
        }
    }
    
    void Update_Device_Warn(){
        // Warning levels 0 to 3 set the warning icon and text, and any other value changes
        // nothing. Levels 2 and 3 also disable button43 and button34. Levels 0 and 1 do not turn
        // those buttons back on.
        switch ( g_nRec_Device_Warn_Level ){
            case 0:
                image16.setEnabled ( false );
                label113.setEnabled ( false );
            break;
            
            case 1:
                image16.setEnabled ( true );
                label113.setEnabled ( true );
                image16.image = Resources.Load( "warn/warn_yellow" ) as Texture;
                label113.label.text = XML_Get_ITEM_Text("label113", 0);
            break;
            
            case 2:
                image16.setEnabled ( true );
                label113.setEnabled ( true );
                image16.image = Resources.Load( "warn/warn_red" ) as Texture;
                label113.label.text = XML_Get_ITEM_Text("label113", 1);
                button43.setEnabled( false );
                button34.setEnabled( false );
            break;
            
            case 3:
                image16.setEnabled ( true );
                label113.setEnabled ( true );
                image16.image = Resources.Load( "warn/warn_red" ) as Texture;
                label113.label.text = XML_Get_ITEM_Text("label113", 2);
                button43.setEnabled( false );
                button34.setEnabled( false );
            break;
        }
    }
    

//ttt14 
    /// <summary>
    /// Server or local version second term couldn't bigger then 99. e.g. 2.35 is larger then 2.2 in digit count.
    /// </summary>
    bool NewVersionCome(string strVer_Prog, string strVer_Server ){
        // Both strings must have at least three dot-separated numeric parts, because indices 0 to
        // 2 are read and parsed.
        string[] arr1 = strVer_Prog.Split('.');
        string[] arr2 = strVer_Server.Split('.');
        int nVer1 = 0;
        int nVer2 = 0;
        // Each version is packed as major*10000 + minor*100 + patch. For example, "1.2.3" becomes
        // 10203 and "1.10.0" becomes 11000, so 1.10.0 counts as newer. A part of 100 or more
        // spills into the next place.
        nVer1 = int.Parse ( arr1[0] ) * 10000 +  int.Parse ( arr1[1] ) * 100 +  int.Parse ( arr1[2] );
        nVer2 = int.Parse ( arr2[0] ) * 10000 +  int.Parse ( arr2[1] ) * 100 +  int.Parse ( arr2[2] );
        print(nVer1 + " ============  " + nVer2);
        
        // Equal versions return false, so only a strictly higher server version counts as new.
        if ( nVer2 > nVer1 ){
            return true;
        }
        
        return false;
    }

    public string Sha256Sum(string input) {
        // Hash the input string with SHA256
        SHA256 sha256 = SHA256.Create();
        // ASCII encoding turns each non-ASCII character into '?', so the hash covers that
        // substituted text.
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = sha256.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < hash.Length; i++) {
            // "X2" writes each byte as two uppercase hex digits, which makes a 64-character string
            // for the 32-byte digest.
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString();
    }

//ttt16 Get player_data & list their maximum score
    IEnumerator GetIndvDailyTotal( string _Type, string _TypeTime, string _TypeGet ) {
        // image201 marks a failed load. It is hidden before the request and shown again only if
        // the reply is empty.
        image201.setEnabled(false);
        // The start value sent is GV_I[32] minus 28800. For example, 100000 is sent as 71200.
        int nBaseTimeStart = XML_DB.g_lis_GV_I[32].nValue - 28800;
        WWWForm form = new WWWForm();

        form.AddField( XML_DB.g_lis_BaseValue_S[130].sValue, getLimitScore );
        form.AddField( XML_DB.g_lis_BaseValue_S[131].sValue, _TypeGet );
        form.AddField( XML_DB.g_lis_BaseValue_S[132].sValue, _Type );
        form.AddField( XML_DB.g_lis_BaseValue_S[133].sValue , XML_DB.g_lis_BaseValue_S[157].sValue );
        form.AddField( XML_DB.g_lis_BaseValue_S[134].sValue, _TypeTime );
        form.AddField( XML_DB.g_lis_BaseValue_S[135].sValue , nBaseTimeStart );
        HTTP.Request www = new HTTP.Request( g_GetIndvDailyTotalUrl, form );
        yield return www.Send();

        print(www.response.Text);

        image233.setEnabled(false);
        // An empty reply counts as a failure. A reply of "Empty" means no rows, so the label is
        // set and lis_RankData is left untouched.
        if (www.response.Text == string.Empty) {
            image201.setEnabled(true);
        } else if (www.response.Text =="Empty") {
            label17.label.text = g_str_LB_T_17_2;
        } else {
            label17.label.text = g_str_LB_T_17_2;
            g_nCreateCount = 0;
            
            // Rows are separated by tabs and newlines as name, score, car picture ID.
            // "n1\t120\t3\nn2\t90\t1\n" splits into 7 parts, because of the trailing empty part.
            // 7/3 gives 2 rows, so the integer division drops that leftover part.
            string[] arr = www.response.Text.Split( '\t', '\n');

            Rect rect = scrollView2.getAbsoluteRect();
            g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
            int nCount = arr.Length / 3;

            // Every row is marked unused first, so rows from an earlier, longer reply do not stay
            // visible.
            for( int i = 0; i < lis_RankData.Count ; i++ ){
                lis_RankData[i].bUse = false;
            }
            
            // lis_RankData must hold at least nCount entries, or indexing past its end throws.
            // Names are base64-decoded, and the score and car ID must parse as ints.
            for ( int i = 0; i < nCount ; i++ ){
                lis_RankData[i].strName = XML_DB.Convert_base642String( arr[ 3 * i] );
                string sTT = "";
                sTT = arr[ 3 * i + 1 ];
                
                lis_RankData[i].nScore = int.Parse(sTT);
                sTT = arr[ 3 * i + 2 ];
                
                lis_RankData[i].nCarPicID = int.Parse( sTT );
                
                lis_RankData[i].bUse = true;
            }

            // The list is redrawn with the type stored in GV_I[24], which controls whether car
            // pictures show.
            Update_SV_Content( XML_DB.g_lis_GV_I[24].nValue );
        }
        
        // The dropdown and the three ranking buttons are made active again in every branch,
        // including an empty reply.
        dropDownList1.passive = false;
        button47.passive = false;
        button48.passive = false;
        button49.passive = false;
    }

//ttt17 顯示排行版
    void Update_SV_Content( int _type ) {
        // lis_RankData must have no more rows than the g_rank_ arrays hold. Those arrays need to
        // be filled by IGUI_ITEM_Binding before this runs.
        iGUIElement[] arr = scrollView2.allItems;

        for (int i = 0; i < lis_RankData.Count; i++) {
            if (i < lis_RankData.Count)  {
                if ( lis_RankData[i].bUse ) {
                    g_rank_iGUI_Name[i].setEnabled( true );
                    g_rank_iGUI_Name[i].label.text = lis_RankData[i].strName;
                    
                    // Car pictures are shown only for types 1, 2 and 10. Each used row loads
                    // "car/rank_car" plus its car ID, for example "car/rank_car3" for ID 3.
                    if ( _type == 1 || _type == 2 || _type == 10 ) {
                        g_rank_iGUImage[i].setEnabled( true );
                        int nT = lis_RankData[i].nCarPicID;
                        g_rank_iGUImage[i].image = Resources.Load( "car/rank_car" + nT.ToString() ) as Texture;
                    }

                    g_rank_iGUI_Value[i].setEnabled( true );
                    g_rank_iGUI_Value[i].label.text = XML_DB.Shorten_number( lis_RankData[i].nScore );
                } else {
                    g_rank_iGUImage[i].setEnabled( false );
                    g_rank_iGUI_Name[i].setEnabled( false );
                    g_rank_iGUI_Value[i].setEnabled( false );
                }
                
                // For every other type, the picture is hidden even on used rows, which overrides
                // the branch above.
                if( _type != 1 && _type != 2 && _type != 10){
                    g_rank_iGUImage[i].setEnabled( false );
                }
            }
        }
    }

    /// <summary>
    /// Fills entries 0 to 9 of the four ranking arrays, which are the number, name, car picture and
    /// score columns. This has to run before Create_Dynam_UI_One_Per_Frame or Update_SV_Content
    /// index them.
    /// </summary>
    void IGUI_ITEM_Binding(){
        g_rank_iGUImage[0] = image250;
        g_rank_iGUImage[1] = image251;
        g_rank_iGUImage[2] = image252;
        g_rank_iGUImage[3] = image253;
        g_rank_iGUImage[4] = image254;
        g_rank_iGUImage[5] = image255;
        g_rank_iGUImage[6] = image256;
        g_rank_iGUImage[7] = image257;
        g_rank_iGUImage[8] = image258;
        g_rank_iGUImage[9] = image259;

        g_rank_iGUI_Num[0] = label184;
        g_rank_iGUI_Num[1] = label185;
        g_rank_iGUI_Num[2] = label186;
        g_rank_iGUI_Num[3] = label187;
        g_rank_iGUI_Num[4] = label188;
        g_rank_iGUI_Num[5] = label189;
        g_rank_iGUI_Num[6] = label190;
        g_rank_iGUI_Num[7] = label191;
        g_rank_iGUI_Num[8] = label192;
        g_rank_iGUI_Num[9] = label193;

        g_rank_iGUI_Name[0] = label194;
        g_rank_iGUI_Name[1] = label195;
        g_rank_iGUI_Name[2] = label196;
        g_rank_iGUI_Name[3] = label197;
        g_rank_iGUI_Name[4] = label198;
        g_rank_iGUI_Name[5] = label199;
        g_rank_iGUI_Name[6] = label200;
        g_rank_iGUI_Name[7] = label201;
        g_rank_iGUI_Name[8] = label202;
        g_rank_iGUI_Name[9] = label203;

        g_rank_iGUI_Value[0] = label204;
        g_rank_iGUI_Value[1] = label205;
        g_rank_iGUI_Value[2] = label206;
        g_rank_iGUI_Value[3] = label207;
        g_rank_iGUI_Value[4] = label208;
        g_rank_iGUI_Value[5] = label209;
        g_rank_iGUI_Value[6] = label210;
        g_rank_iGUI_Value[7] = label211;
        g_rank_iGUI_Value[8] = label212;
        g_rank_iGUI_Value[9] = label213;
    }
    
    /// <summary>
    /// Lays out one ranking element per call. g_n_UI_CreateTypeCount picks the column (0 number, 1
    /// name, 2 car picture, 3 score) and g_n_UI_CreateCount picks the row 0 to 9. All 40 elements
    /// take 40 calls, after which g_b_DynamCreate makes each later call return at once.
    /// </summary>
    void Create_Dynam_UI_One_Per_Frame(){
        if(g_b_DynamCreate) {
            return;
        }

        int nTT = g_n_UI_CreateCount;
        Rect rect = scrollView2.getAbsoluteRect();
        Vector2 _pos;

        if ( g_n_UI_CreateTypeCount == 0 ) {
            _pos.x =  rect.width * 0.019f;
            // Rows are a third of the list height apart, offset by a small top margin. For a
            // height of 300, row 0 sits at y=16.7 and row 1 at y=116.7, each 67 high.
            _pos.y =  ( rect.height * 0.167f  / 3 + rect.height / 3 * nTT );
            g_rank_iGUI_Num[nTT].label.text = ( nTT + 1 ).ToString() ;
            g_rank_iGUI_Num[nTT].layer = 1;
            g_rank_iGUI_Num[nTT].setPosition ( _pos );
            g_rank_iGUI_Num[nTT].style.alignment = TextAnchor.MiddleCenter;
            g_rank_iGUI_Num[nTT].setDynamicFontSize( 0.8f );
            g_rank_iGUI_Num[nTT].setWidth ( rect.width * 0.1f );
            g_rank_iGUI_Num[nTT].setHeight( rect.height / 3 * 0.67f );
        }

        if ( g_n_UI_CreateTypeCount == 1 ){
            _pos.x =  rect.width * 0.13f;
            _pos.y = ( rect.height * 0.167f  / 3 + rect.height / 3 * nTT );
            g_rank_iGUI_Name[nTT].label.text = string.Empty;
            g_rank_iGUI_Name[nTT].layer = 1;
            g_rank_iGUI_Name[nTT].setPosition ( _pos );
            g_rank_iGUI_Name[nTT].style.alignment = TextAnchor.MiddleLeft;
            g_rank_iGUI_Name[nTT].setDynamicFontSize( 0.6f );
            g_rank_iGUI_Name[nTT].setWidth ( rect.width * 0.4f );
            g_rank_iGUI_Name[nTT].setHeight( rect.height / 3 * 0.67f );
        }

        if ( g_n_UI_CreateTypeCount == 2) {
            // Every car picture starts with rank_car0 until Update_SV_Content loads the real one.
            g_rank_iGUImage[nTT].image = Resources.Load( "car/rank_car0" ) as Texture ;
            _pos.x =  ( 0.609f * rect.width);
            _pos.y = ( rect.height * 0.167f  / 3 + rect.height / 3 * nTT );
            g_rank_iGUImage[nTT].scaleMode = ScaleMode.ScaleToFit;
            g_rank_iGUImage[nTT].setPosition ( _pos );
            g_rank_iGUImage[nTT].setWidth ( rect.width * 0.1f );
            g_rank_iGUImage[nTT].setHeight( rect.height / 3 * 0.67f );
        }

        if ( g_n_UI_CreateTypeCount == 3 ){
            _pos.x =  rect.width * 0.6609f;
            _pos.y = ( rect.height * 0.167f  / 3 + rect.height / 3 * nTT );
            g_rank_iGUI_Value[nTT].label.text = string.Empty;
            g_rank_iGUI_Value[nTT].layer = 1;
            g_rank_iGUI_Value[nTT].setPosition ( _pos );
            g_rank_iGUI_Value[nTT].style.alignment = TextAnchor.MiddleRight;
            g_rank_iGUI_Value[nTT].setDynamicFontSize( 0.6f );
            g_rank_iGUI_Value[nTT].setWidth ( rect.width * 0.3f );
            g_rank_iGUI_Value[nTT].setHeight( rect.height / 3 * 0.67f );
        }

        g_n_UI_CreateCount++;

        // After row 9, the row counter wraps to 0 and moves on to the next column. After the
        // fourth column, the progress bar is set to 100 and the flag stops further calls.
        if ( g_n_UI_CreateCount >= 10 ){
            g_n_UI_CreateTypeCount++;
            g_n_UI_CreateCount = 0 ;
            
            if( g_n_UI_CreateTypeCount >= 4 ){
                progressBar2.value = 100;
                g_b_DynamCreate = true;
                return;
            }
        }

        // Progress runs from 45 upward. Column 1, row 4 gives 45+15+4=64, and the last call before
        // completion, column 3, row 9, gives 99.
        progressBar2.value = 45 + ( g_n_UI_CreateTypeCount * 15 ) + g_n_UI_CreateCount;
    }
    
    
    public void button98_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(false);
        container6.setEnabled(true);
        Scene_Action ( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue ) ;
        Scene_Action ( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue ) ;
        long seconds = System.DateTime.Now.Ticks/10000000;
        
        // The potion counts from GV_I are copied into the first owner record. GV_I[10] fills
        // nRec_Item_Gun_S.
        XML_DB.g_lis_Owner[0].nRec_Item_Gun_G = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Speed = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_G = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Mine = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Gun_S = XML_DB.g_lis_GV_I[10].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Missile_AIR = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue;
        XML_DB.g_lis_Owner[0].nRec_Item_Missile_ZEUS = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue;
        
        // When ads are on, opening this menu within 30 seconds of the time stored in GV_LG[0] sets
        // g_n_InterAdv_Stage to 2. Otherwise button83 is shown. GV_LG[0] must be stored in the
        // same whole-second units as seconds.
        if(!g_b_Disable_Admob) {
            if( seconds - XML_DB.g_lis_GV_LG[0].lValue < 30 ) {
                g_n_InterAdv_Stage = 2;
            } else {
                button83.passive = false;
                button83.label.text = XML_Get_ITEM_Text("button83", 0);
                button83.setEnabled(true);
            }
        }
        // The slider shows the stored scene index plus one. button16 uses the raw GV_I[51] value
        // to index lis_SceneData.
        intHorizontalSlider1.setValueSilent( XML_DB.g_lis_GV_I[51].nValue + 1 );
    }
    
    public void button4_ClickUp(iGUIButton caller) {
        // Camera rotation is turned off while this panel is open. The labels then show the current
        // potion counts and GV_I[7].
        RTSCam.g_b_AllowRot = false;
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(false);
        container9.setEnabled(true);
        Update_Label_moeny_now();
        label8.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue.ToString();
        label9.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue.ToString();
        label10.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue.ToString();
        label11.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue.ToString();
        label173.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_4].nValue.ToString();
        label174.label.text = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_5].nValue.ToString();
        label175.label.text = XML_DB.g_lis_GV_I[7].nValue.ToString();
    }
    
    /// <summary>
    /// Closes container9 and returns to container2.
    /// </summary>
    public void button33_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container9.setEnabled(false);
    }
    
    public void button5_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(false);
        container15.setEnabled(true);
        image1.setEnabled(true);
        label39.setEnabled(true);
        label5.setEnabled(true);
        label1.setEnabled(true);
        label217.setEnabled(true);
        label42.setEnabled(true);
        label215.setEnabled(true);
        label216.setEnabled(true);
        // Prices are shown for both the coins and the coins-plus-gems options before the car is
        // selected and its full details are drawn.
        Car_Action ( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue ) ;
        Car_Action ( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue, XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue ) ;
        sel_car();
        long seconds = System.DateTime.Now.Ticks/10000000;
        
        CarDetail_Display_FULL();

        
    }
    
    public void button30_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container15.setEnabled(false);
    }
    
    /// <summary>
    /// Fills the ranking header and name, then refreshes the dropdown and runs its action before
    /// the ranking container opens.
    /// </summary>
    public void button6_ClickUp(iGUIButton caller) {
        RTSCam.g_b_AllowRot = false;
        XML_DB.SndEffect_Play(0);
        string sT = "";
        sT = XML_Get_ITEM_Text("LB_T_56", 0);
        label56.label.text = XML_DB.g_Rec_Name;//ttt9
        
        Update_RankShow_Total_Daily_Remain_Text();
        
        int nGetCoin = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue;
        int nDieC = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue;
        int nKillC = XML_DB.g_lis_GV_I[23].nValue;
        
        string sC = XML_Get_ITEM_Text("LB_T_18", 5) + nDieC;
        string sK = XML_Get_ITEM_Text("LB_T_18", 4) + nKillC;
        // The "c0" format prints the coin count as currency with no decimals, using the current
        // culture.
        string sCo = XML_Get_ITEM_Text("LB_T_18", 6) + nGetCoin.ToString( "c0" );
        string sRank = XML_Get_ITEM_Text("LB_T_46", 1);
        
        // sRank appears at both the start and the end of the header text.
        label46.label.text = sRank + "   " + sCo + "   " + sC + "   " + sK + "   " + sRank;
        RankSelType_2_DropDownList();
        DropDownList_TriggerAction();
        container2.setEnabled(false);
        container20.setEnabled(true);
    }
    
    /// <summary>
    /// button47 and button48 move the dropdown one entry back or forward, then refresh through the
    /// same action that button6 uses.
    /// </summary>
    public void button47_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        dropDownList1.selectedIndex--;
        DropDownList_TriggerAction();
    }
    
    public void button48_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        dropDownList1.selectedIndex++;
        DropDownList_TriggerAction();
    }
    
    public void button49_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container20.setEnabled(false);
    }
    
    public void button7_ClickUp(iGUIButton caller) {
        // The previous page is recorded so the message screen can return to it. button89 is shown
        // only while container7 is open.
        g_str_last_page = XML_DB.g_lis_BaseValue_S[129].sValue; //ttt18 MESS
        XML_DB.SndEffect_Play(0);
        setup_message_update();
        container2.setEnabled(false);
        container7.setEnabled(true);
        button89.setEnabled(true);
    }
    
    public void button89_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container7.setEnabled(false);
        button89.setEnabled(false);
    }
    
    
    
    /// <summary>
    /// Only plays the click sound and sets label101's text.
    /// </summary>
    public void button8_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
         label101.label.text = "load user";
    }
    
    public void button9_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(false);
        container5.setEnabled(true);
    }
    
    /// <summary>
    /// Every container is made passive first, so container26 becomes the only one that takes input.
    /// </summary>
    public void button10_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        container26.setEnabled(true);
        container26.passive = false;
    }
    
    public void button11_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container6.setEnabled(false);
    }
    
    /// <summary>
    /// button12, button13 and button14 store 1, 2 or 3 in GV_I[50], open container11 along with
    /// container12, 13 or 14, and save immediately.
    /// </summary>
    public void button12_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_lis_GV_I[50].nValue = 1;//LOCK
        container6.setEnabled(false);
        container11.setEnabled(true);
        container12.setEnabled(true);
        sel_track_show_map();
        XML_DB.GV_Save();
    }
    
    public void button13_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_lis_GV_I[50].nValue = 2;//LOCK
        container6.setEnabled(false);
        container11.setEnabled(true);
        container13.setEnabled(true);
        sel_track_show_map();
        XML_DB.GV_Save();
    }
    
    
    public void button14_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_lis_GV_I[50].nValue = 3;//DESERT
        container6.setEnabled(false);
        container11.setEnabled(true);
        container14.setEnabled(true);
        sel_track_show_map();
        XML_DB.GV_Save();
    }
    
    
    /// <summary>
    /// Hides all three of container12, 13 and 14, so it works no matter which button opened the
    /// map.
    /// </summary>
    public void button15_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container6.setEnabled(true);
        container11.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
    }
    
    public void button16_ClickUp(iGUIButton caller) {

        // A scene whose nLock is 1 stops the click before the sound plays, and nothing changes.
        if ( XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock == 1 ){
            return;
        }
        XML_DB.SndEffect_Play(0);
        
        g_str_last_page = "track";//track 1 stat
        container11.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container16.setEnabled(true);
        button29.setEnabled(true);
    }
    

    //show full ads
    public void button17_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        label226.label.text = XML_Get_ITEM_Text ("label226", 0 );

        // Reward type 3 is stored before the ad overlay container38 opens, and container11 stays
        // passive behind it.
        g_n_InterAdType = 3;//internet ad reward type
        button143.setEnabled( true );
        container11.passive = true;
        container38.setEnabled( true );
    }
    
    public void button18_ClickUp(iGUIButton caller) {
        // Warning levels 2 and up block the coin screen entirely, in line with Update_Device_Warn
        // disabling other buttons at those levels.
        if ( g_nRec_Device_Warn_Level >= 2 ) {
            return ;
        }
        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        // The previous menu is recorded from BaseValue_S[122] so the coin screen can return to it.
        g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[122].sValue ;
        container11.passive = true;
        container21.setEnabled(true);
        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;

        label125.setEnabled(false);
        
        // The five purchase buttons are made active first and then passive again when billing is
        // not ready, with label125 shown in that case. The last assignment wins.
        if(!g_b_BillReady) {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            
            label125.setEnabled(true);
        }
    }
}
