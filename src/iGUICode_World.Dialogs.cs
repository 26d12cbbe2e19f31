/*
 * Menu dialog logic for the iGUICode_World component: button, image and drop-down handlers read
 * and write the shared XML_DB global value lists and persist them with XML_DB.GV_Save. Most
 * handlers play sound effect 0 first. A dialog opens by calling Set_All_Container_Passive(true)
 * and then making one container enabled and non-passive, and closes by reversing this. Timestamps
 * stored as whole seconds gate the ad buttons, the interstitial stage and a once-a-day reward that
 * adds to the potion counters. A pair of mappings keeps g_lis_GV_I[24] and the drop-down selection
 * in step.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
/// <summary>
/// Maps the list position to the stored rank type, which is not in list order (index 5 stores 2,
/// index 14 stores 1), then refreshes the type image. An index outside 0..17 changes nothing. Both
/// arrow buttons are re-enabled first, so only the end positions switch one off: index 0 disables
/// button47 and index 17 disables button48.
/// </summary>
private void DropDownList_TriggerAction() {switch (dropDownList1.selectedIndex){case 0: XML_DB.g_lis_GV_I[24].nValue=8; Update_Rank_Sel_Type_Image_data();break;case 1: XML_DB.g_lis_GV_I[24].nValue=9; Update_Rank_Sel_Type_Image_data();break;case 2: XML_DB.g_lis_GV_I[24].nValue=10; Update_Rank_Sel_Type_Image_data();break;case 3: XML_DB.g_lis_GV_I[24].nValue=11; Update_Rank_Sel_Type_Image_data();break;case 4: XML_DB.g_lis_GV_I[24].nValue=12; Update_Rank_Sel_Type_Image_data();break;case 5: XML_DB.g_lis_GV_I[24].nValue=2; Update_Rank_Sel_Type_Image_data();break;case 6: XML_DB.g_lis_GV_I[24].nValue=13; Update_Rank_Sel_Type_Image_data();break;case 7: XML_DB.g_lis_GV_I[24].nValue=15; Update_Rank_Sel_Type_Image_data();break;case 8: XML_DB.g_lis_GV_I[24].nValue=17; Update_Rank_Sel_Type_Image_data();break;case 9: XML_DB.g_lis_GV_I[24].nValue=5; Update_Rank_Sel_Type_Image_data();break;case 10: XML_DB.g_lis_GV_I[24].nValue=6; Update_Rank_Sel_Type_Image_data();break;case 11: XML_DB.g_lis_GV_I[24].nValue=7; Update_Rank_Sel_Type_Image_data();break;case 12: XML_DB.g_lis_GV_I[24].nValue=4; Update_Rank_Sel_Type_Image_data();break;case 13: XML_DB.g_lis_GV_I[24].nValue=3; Update_Rank_Sel_Type_Image_data();break;case 14: XML_DB.g_lis_GV_I[24].nValue=1; Update_Rank_Sel_Type_Image_data();break;case 15: XML_DB.g_lis_GV_I[24].nValue=14; Update_Rank_Sel_Type_Image_data();break;case 16: XML_DB.g_lis_GV_I[24].nValue=16; Update_Rank_Sel_Type_Image_data();break;case 17: XML_DB.g_lis_GV_I[24].nValue=18; Update_Rank_Sel_Type_Image_data();break;}button47.setEnabled(true);button48.setEnabled(true);if (dropDownList1.selectedIndex == 0) {button47.setEnabled(false);button48.setEnabled(true);}else if (dropDownList1.selectedIndex == 17) {button47.setEnabled(true);button48.setEnabled(false);}}

/// <summary>
/// Inverse of the table in DropDownList_TriggerAction, so a stored value of 8 selects index 0 and 1
/// selects index 14. A stored 0, or any value above 18, leaves the current selection as it is. Only
/// selectedIndex is set here; the image refresh and arrow-button update done by
/// DropDownList_TriggerAction are not run.
/// </summary>
private void RankSelType_2_DropDownList() {switch ((int)XML_DB.g_lis_GV_I[24].nValue) {case 0: break; case 1: dropDownList1.selectedIndex = 14; break; case 2: dropDownList1.selectedIndex = 5; break; case 3: dropDownList1.selectedIndex = 13; break; case 4: dropDownList1.selectedIndex = 12; break; case 5: dropDownList1.selectedIndex = 9; break; case 6: dropDownList1.selectedIndex = 10; break; case 7: dropDownList1.selectedIndex = 11; break; case 8: dropDownList1.selectedIndex = 0; break; case 9: dropDownList1.selectedIndex = 1; break; case 10: dropDownList1.selectedIndex = 2; break; case 11: dropDownList1.selectedIndex = 3; break; case 12: dropDownList1.selectedIndex = 4; break; case 13: dropDownList1.selectedIndex = 6; break; case 14: dropDownList1.selectedIndex = 15; break; case 15: dropDownList1.selectedIndex = 7; break; case 16: dropDownList1.selectedIndex = 16; break; case 17: dropDownList1.selectedIndex = 8; break; case 18: dropDownList1.selectedIndex = 17; break; }}

public void dropDownList1_ValueChange(iGUIDropDownList caller) { XML_DB.SndEffect_Play(0); DropDownList_TriggerAction(); }

/// <summary>
/// A force-close level of 2 or a version status of "upgrade" ends the application. Any other case
/// closes container24, makes all containers interactive again and brings back the banner.
/// </summary>
public void button60_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); if (g_n_ForceClose==2) { Application.Quit();return; } if(g_str_Version_Status=="upgrade"){Application.Quit(); } else {Set_All_Container_Passive(false);container24.setEnabled(false);welvitra_adv_work.Act_Show_Banner();}}

public void image40_Click(iGUIImage caller) {}

public void image41_Click(iGUIImage caller) {}

/// <summary>
/// Dims all nine flag images to 0.35 opacity and then raises only the matching flag to full
/// opacity. An unknown code leaves every flag dimmed but is still stored. The code goes to both the
/// local and the XML_DB language fields before the text and coin labels are rebuilt, because those
/// updates read the new language.
/// </summary>
void Select_Flag_Lange(string _strLang) {image43.setOpacity(0.35f);image44.setOpacity(0.35f);image45.setOpacity(0.35f);image46.setOpacity(0.35f);image47.setOpacity(0.35f);image50.setOpacity(0.35f);image70.setOpacity(0.35f);image75.setOpacity(0.35f);image76.setOpacity(0.35f);g_str_Lang=_strLang;switch(_strLang){case "ENG":image43.setOpacity(1f);break;case "RUS":image44.setOpacity(1f);break;case "THAI":image45.setOpacity(1f);break;case "IND":image46.setOpacity(1f);break;case "BIG5":image47.setOpacity(1f);break;case "GB":image50.setOpacity(1f);break;case "SPA":image70.setOpacity(1f);break;case "KOR":image75.setOpacity(1f);break;case "JAP":image76.setOpacity(1f);break;}XML_DB.g_str_Lang=_strLang;Language_Update();AddCoins_Label_Update();}

/// <summary>
/// Each flag handler passes a fixed language code; the code must match a case in Select_Flag_Lange
/// for that flag to be highlighted.
/// </summary>
public void image43_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("ENG");}

public void image44_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("RUS");}

public void image45_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("THAI");}

public void image46_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("IND");}

public void image47_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("BIG5");}

public void image50_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("GB");}

public void image70_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("SPA");}

public void image75_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("KOR");}

public void image76_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); Select_Flag_Lange("JAP");}

/// <summary>
/// Opens container25 modally. Daily_Reward stays idle while this container is enabled.
/// </summary>
public void button62_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); Set_All_Container_Passive(true); container25.passive=false;container25.setEnabled(true);}

/// <summary>
/// Closes container25, raises the shared language-update request flag and saves the global values
/// so the chosen language persists.
/// </summary>
public void button61_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); Set_All_Container_Passive(false);container25.setEnabled(false); iGUICode_ggs.g_bReq_LangUpdate=true;XML_DB.GV_Save();}

public void button63_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); Application.Quit();}

public void button64_ClickUp(iGUIButton caller) { Set_All_Container_Passive(false);container26.setEnabled(false);XML_DB.SndEffect_Play(0); }

public void button65_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); 
container37.setEnabled(true);container2.passive=true;
welvitra_adv_work.Act_Hide_Banner();
label225.label.text=XML_Get_ITEM_Text("label225", 0);
}

/// <summary>
/// At device warning level 2 or above the handler returns before the click sound, so the press is
/// silent. The buttons here differ only in the price string passed: coins or coins plus gems.
/// </summary>
public void button66_ClickUp(iGUIButton caller) {if (g_nRec_Device_Warn_Level>=2) return;
XML_DB.SndEffect_Play(0);Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);}

public void button67_ClickUp(iGUIButton caller) {if (g_nRec_Device_Warn_Level>=2) return;
XML_DB.SndEffect_Play(0);Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);}

/// <summary>
/// Same coin-price call as button66, but routed through Scene_Action instead of Car_Action.
/// </summary>
public void button68_ClickUp(iGUIButton caller) { if (g_nRec_Device_Warn_Level>=2) return;XML_DB.SndEffect_Play(0);Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue);}

public void button69_ClickUp(iGUIButton caller) {if (g_nRec_Device_Warn_Level>=2) return; XML_DB.SndEffect_Play(0); Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue);}

/// <summary>
/// Ticks divided by 10,000,000 gives seconds. button83 becomes clickable only after more than 30
/// seconds have passed since the stamp in g_lis_GV_LG[0].
/// </summary>
public void button70_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0);Set_All_Container_Passive(true); 
container29.setEnabled(true);container29.passive=false; 
if (g_b_Disable_Admob) {button83.setEnabled(false);}
if(System.DateTime.Now.Ticks/10000000L-XML_DB.g_lis_GV_LG[0].lValue>30) button83.passive=false;
}

/// <summary>
/// In mode 0, which button83 sets, this starts and shows the interstitial. In mode 2, from
/// button86, only the showing flag is raised and the button is disabled.
/// </summary>
public void button71_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); label126.label.text=XML_Get_ITEM_Text("label126", 6);button71.setEnabled(false); g_b_InterAdvShowing=true;if(g_n_InterAd_Mode==0){welvitra_adv_work.Act_Start_InterAd(); welvitra_adv_work.Act_Show_InterAd();}}

/// <summary>
/// Closes the ad prompt and lets container29 take input again. The countdown g_f_Time2RankIn is
/// reset to 0.
/// </summary>
public void button72_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); container27.setEnabled(false); container29.passive=false;
g_f_Time2RankIn=0;
// If fewer than 600 seconds have passed since the g_lis_GV_LG[0] stamp, the interstitial stage
// moves to 2.
if(System.DateTime.Now.Ticks/10000000L-XML_DB.g_lis_GV_LG[0].lValue<600) g_n_InterAdv_Stage=2;

// A pending gift upload request is consumed once: it is cleared before the rank input dialog opens
// with type 6.
if (g_n_Gift_UploadReq==1) {g_n_Gift_UploadReq=0;RankInputShow(6);}
if (!g_b_ADV_Trigger) button83.passive=false;
}

/// <summary>
/// Behaves the same as button70: opens container29 and applies the same Admob switch and 30-second
/// gate to button83.
/// </summary>
public void button73_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0);Set_All_Container_Passive(true); 
container29.setEnabled(true);container29.passive=false;
if (g_b_Disable_Admob) {button83.setEnabled(false);}
if(System.DateTime.Now.Ticks/10000000L-XML_DB.g_lis_GV_LG[0].lValue>30) button83.passive=false;
}

/// <summary>
/// Swaps the container31 panel for container32 and reapplies the selected car's saved skin. An
/// nColor of -1 means no saved skin.
/// </summary>
public void button74_ClickUp(iGUIButton caller) { container31.setEnabled(false);container32.setEnabled(true); XML_DB.SndEffect_Play(0);

if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor!=-1){
Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor);
}
// Copies each tab button's hover or on-state texture into its normal state, so button90 looks
// selected and the others look unselected. Car_Color_Action(0) then loads the matching first
// colour page.
button90.style.normal.background=button90.style.onHover.background;
button91.style.normal.background=button91.style.onNormal.background;
button92.style.normal.background=button92.style.onNormal.background;
button93.style.normal.background=button93.style.onNormal.background;
button96.style.normal.background=button96.style.onNormal.background;
button97.style.normal.background=button97.style.onNormal.background;
button3.style.normal.background=button3.style.onNormal.background;
button99.style.normal.background=button99.style.onNormal.background;

container33.setEnabled(true); button95.setEnabled(false);
Car_Color_Action(0);
}

public void button94_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0); container32.setEnabled(false); container31.setEnabled(true); }

/// <summary>
/// Raises the count shown in label132 by one, capped at the available amount in g_lis_GV_I[23].
/// label134 shows the count times 20000 as currency with no decimals: a count of 3 shows 60000.
/// int.Parse throws if label132 does not hold an integer.
/// </summary>
public void image62_Click(iGUIImage caller) { XML_DB.SndEffect_Play(0);int value=int.Parse(label132.label.text);value+=1; if (value>XML_DB.g_lis_GV_I[23].nValue) value=XML_DB.g_lis_GV_I[23].nValue; label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");label136.setEnabled(false);}

public void button75_ClickUp(iGUIButton caller) {  XML_DB.SndEffect_Play(0);int value=int.Parse(label132.label.text);value+=1; if (value>XML_DB.g_lis_GV_I[23].nValue) value=XML_DB.g_lis_GV_I[23].nValue; label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");label136.setEnabled(false);}

/// <summary>
/// Lowers the count by one and stops at 0.
/// </summary>
public void image63_Click(iGUIImage caller) {XML_DB.SndEffect_Play(0); int value=int.Parse(label132.label.text);value-=1; if (value<0) value=0; label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");label136.setEnabled(false);}

public void button76_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0);int value=int.Parse(label132.label.text);value-=1; if (value<0) value=0; label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");label136.setEnabled(false);}

public void button77_ClickUp(iGUIButton caller) {

XML_DB.SndEffect_Play(0);
// The sound plays before the zero check, so a count of 0 still clicks but changes nothing.
int nCount=int.Parse(label132.label.text);if (nCount<=0) return;
// With rate r = g_lis_BaseValue_I[11], a count of 2 adds 2r to both g_lis_GV_I[36] and money and
// takes 2 from g_lis_GV_I[23]. A count above the stock converts nothing, yet the save and the
// label136 display below still run.
if (nCount>0 && nCount<=XML_DB.g_lis_GV_I[23].nValue){
XML_DB.g_lis_GV_I[36].nValue+=(nCount*XML_DB.g_lis_BaseValue_I[11].nValue);
XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue+=(nCount*XML_DB.g_lis_BaseValue_I[11].nValue);
XML_DB.g_lis_GV_I[23].nValue-=(nCount);
}
Update_Label_moeny_now();
XML_DB.GV_Save();
label136.setEnabled(true);
// Resets the stepper to the remaining stock, so another conversion starts from the full amount.
int value=XML_DB.g_lis_GV_I[23].nValue;label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");
}

public void button78_ClickUp(iGUIButton caller) {  XML_DB.SndEffect_Play(0);container28.setEnabled(false); container29.passive=false;}

public void button79_ClickUp(iGUIButton caller) { }

public void image78_Click(iGUIImage caller) { }

/// <summary>
/// Opens link slot nType: the gpic link is used when gpic reports that slot visible (1), otherwise
/// the XML_DB game URL. Both receive the platform ID.
/// </summary>
private void OpenGameURLLocal(int nType) {XML_DB.SndEffect_Play(0); if (gpic.Get_b_Visible_ADV(nType)==1) gpic.OpenURL_ADV(nType,g_n_PlatformID); else XML_DB.OpenGameURL(nType,g_n_PlatformID);}

public void image79_Click(iGUIImage caller) { OpenGameURLLocal(3); }

public void image80_Click(iGUIImage caller) { OpenGameURLLocal(4); }

public void image77_Click(iGUIImage caller) { OpenGameURLLocal(5); }

public void image83_Click(iGUIImage caller) { OpenGameURLLocal(1); }

public void image17_Click(iGUIImage caller) { OpenGameURLLocal(2); }

public void image38_Click(iGUIImage caller) { OpenGameURLLocal(0); }

public void image289_Click(iGUIImage caller) { OpenGameURLLocal(6); }

public void image290_Click(iGUIImage caller) { OpenGameURLLocal(7); }

public void image291_Click(iGUIImage caller) { OpenGameURLLocal(8); }

public void button82_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0); Set_All_Container_Passive(false); container29.setEnabled(false); }

/// <summary>
/// Sets the ad type to 1. Without network, only button83's label changes to the offline text. With
/// network, it opens the container27 prompt in mode 0 and blocks button83. In both cases the
/// trigger and done flags are cleared at the end.
/// </summary>
public void button83_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0);label128.setEnabled(false);button71.setEnabled(false);g_n_InterAdType=1;if(Application.internetReachability==NetworkReachability.NotReachable){button83.label.text=XML_Get_ITEM_Text("button83", 2);}
else{label126.label.text=XML_Get_ITEM_Text("label126", 0);button71.label.text=XML_Get_ITEM_Text("button71", 0);button71.setEnabled(true);Set_All_Container_Passive(true);container27.setEnabled(true);container27.passive=false;button83.passive=true;g_n_InterAd_Mode=0;}
g_b_ADV_Trigger=false;g_b_InterAdvDone=false;
}

/// <summary>
/// Re-runs the detail selection for the car already chosen, which refreshes that view.
/// </summary>
public void button84_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0); CarDetail_Select(g_n_Car_Detail_Sel); } 

/// <summary>
/// Opens the conversion dialog with the stepper preset to the full stock in g_lis_GV_I[23] and the
/// success label hidden.
/// </summary>
public void button85_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0);label136.setEnabled(false);Set_All_Container_Passive(true);container28.setEnabled(true);container28.passive=false; int value=XML_DB.g_lis_GV_I[23].nValue;label132.label.text=value.ToString(); label134.label.text=(value*20000).ToString("c0");}

/// <summary>
/// Opens the container27 prompt only when its stage flag equals 1, setting mode 2 and button71's
/// alternate text. Otherwise it just hides label128 and disables button71.
/// </summary>
public void button86_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0);label128.setEnabled(false);button71.setEnabled(false);if(g_n_InterAdv_Chartboost_Stage==1) 
{label126.label.text=XML_Get_ITEM_Text("label126", 0);button71.label.text=XML_Get_ITEM_Text("button71", 1);button71.setEnabled(true);Set_All_Container_Passive(true);container27.setEnabled(true);container27.passive=false;button86.passive=true;g_n_InterAd_Mode=2;}}

public void button87_ClickUp(iGUIButton caller) {XML_DB.SndEffect_Play(0);Set_All_Container_Passive(false);container30.setEnabled(false);}

/// <summary>
/// Shows the amounts stored by the last daily reward. label143 reads index 40 and label144 reads
/// index 39, matching how Daily_Reward stores v3 and v4.
/// </summary>
public void button88_ClickUp(iGUIButton caller) { XML_DB.SndEffect_Play(0);label141.label.text="+"+XML_DB.g_lis_GV_I[37].nValue.ToString();label142.label.text="+"+XML_DB.g_lis_GV_I[38].nValue.ToString();label143.label.text="+"+XML_DB.g_lis_GV_I[40].nValue.ToString();label144.label.text="+"+XML_DB.g_lis_GV_I[39].nValue.ToString();
string str="weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
str="weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine;
Set_All_Container_Passive(true);container30.setEnabled(true);container30.passive=false;}

private void Daily_Reward()
{
// Does nothing while container25, container19 or container7 is open. Stage 0 makes at most one
// grant check before switching to stage 1.
if (container25.enabled)return;if (container19.enabled)return;if (container7.enabled) return;if (g_n_DailyReward_Stage==0)
{
g_n_DailyReward_Stage=1;
	// 86400 is one day in seconds. A reward is granted only when the current second passes the
	// last grant stamp plus one day; otherwise the stage still moves to 1 and later calls show the
	// countdown.
	long tick=System.DateTime.Now.Ticks/10000000L;if (tick>XML_DB.g_lis_GV_LG[1].lValue+86400){
	XML_DB.g_lis_GV_LG[1].lValue=tick;
	// Random.Range with int bounds excludes the maximum, so v1 to v3 fall in 5..15 and v4 in
	// 25..75.
	int v1;int v2;int v3;int v4;v1=(Mathf.FloorToInt(Random.Range(5,16)));label141.label.text="+"+v1.ToString();
v2=(Mathf.FloorToInt(Random.Range(5,16)));label142.label.text="+"+v2.ToString();
v3=(Mathf.FloorToInt(Random.Range(5,16)));label143.label.text="+"+v3.ToString();
v4=(Mathf.FloorToInt(Random.Range(25,76)));label144.label.text="+"+v4.ToString();
string str="weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
str="weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine;
XML_DB.g_lis_GV_I[37].nValue=v1;XML_DB.g_lis_GV_I[38].nValue=v2;XML_DB.g_lis_GV_I[39].nValue=v4;XML_DB.g_lis_GV_I[40].nValue=v3;


Set_All_Container_Passive(true);container30.setEnabled(true);container30.passive=false;
// Each rolled amount is added to a fixed potion counter: v4 to potion 0, v1 to 1, v3 to 2 and v2
// to 3. The counters are saved immediately.
XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_1].nValue+=v1;XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_0].nValue+=v4;XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_2].nValue+=v3;XML_DB.g_lis_GV_I[LIST_GLOBAL_I.GAME_WEAPON_POTION_3].nValue+=v2;
XML_DB.GV_Save();
}
}
else if(g_n_DailyReward_Stage==1)
{
	// Once the day has passed in stage 1, the stage returns to 0 so the next call grants the
	// reward. The open panel meanwhile shows the ready text.
	long tick=System.DateTime.Now.Ticks/10000000L;if (tick>XML_DB.g_lis_GV_LG[1].lValue+86400)
	{
		g_n_DailyReward_Stage=0;
		if(container30.enabled) label145.label.text=XML_Get_ITEM_Text("label145", 2);
	}
	else 
	{
		if(container30.enabled)
		{
			// Remaining seconds are split into hours, minutes and seconds. For example, 3725
			// seconds gives h = 1, a remainder of 125, minute 2 and second 5, shown as 1''2'5.
			long v1=XML_DB.g_lis_GV_LG[1].lValue+86400;
			long v2=v1-tick;
			int h=(int)(v2) / 3600;
			int m=(int)(v2) % 3600;
			int minute=m/60;
			int second=m%60;
			string s=h.ToString()+"''"+minute.ToString()+"'"+second.ToString();
			label145.label.text=XML_Get_ITEM_Text("label145", 0)+s+" "+XML_Get_ITEM_Text("label145", 1);
		}
	}
}}


}
