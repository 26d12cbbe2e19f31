/*
 * Runs the part-upgrade shop for the car whose index is in CAR_SEL, using the global lists in
 * XML_DB. CarDetail_Display_Update chooses the panel for a category, finds the g_lis_cardetail row
 * whose nT equals the category and whose nLv equals the car's nSel_* level, and fills label153 and
 * the price buttons from it. It decides which buttons appear by comparing nSel_* with nB_* and
 * nL_*. CarDetail_buy looks up the same row and charges through CarDetail_Buying. On success it
 * sets nL_* and nB_* to nSel_* and saves. Both methods finish with CarDetail_Display_FULL, and the
 * category last shown is kept in g_n_Car_Detail_Sel.
 */
using UnityEngine;
using System;
using System.Xml.XPath;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;

public partial class iGUICode_World : MonoBehaviour 
{
	/// <summary>
	/// Redraws the shop for category _type: 0 shows container33, 1 to 6 are part categories read
	/// from g_lis_cardetail, and 7 hides the stat labels.
	/// </summary>
	private void CarDetail_Display_Update(int _type)
	{
		// Every tab button is set back to its onNormal look first, so only the one the switch
		// below sets to onHover looks selected.
		button90.style.normal.background = button90.style.onNormal.background;
		button91.style.normal.background = button91.style.onNormal.background;
		button92.style.normal.background = button92.style.onNormal.background;
		button93.style.normal.background = button93.style.onNormal.background;
		button96.style.normal.background = button96.style.onNormal.background;
		button97.style.normal.background = button97.style.onNormal.background;
		button3.style.normal.background = button3.style.onNormal.background;
		button99.style.normal.background = button99.style.onNormal.background;
		// An nColor of -1 skips reapplying the skin, and any other value is passed to
		// Change_Car_Skin.
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor != -1)
		{
			Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor);
		}
		// Stored before the switch because the buy branches pass g_n_Car_Detail_Sel to
		// CarDetail_Check_enough_money.
		g_n_Car_Detail_Sel = _type;
		// Only part categories 1 to 6 swap container33 for container35 here. Case 0 sets its own
		// containers, and case 7 leaves them as they were.
		if(_type >= 1 && _type < 7)
		{
			container33.setEnabled(false);
			container35.setEnabled(true);
			button95.setEnabled(false);
		}
		// The stat labels are shown for every category, and case 7 hides them again afterwards.
		container36.setEnabled(false);
		label48.setEnabled(true);
		label47.setEnabled(true);
		image126.setEnabled(true);
		image1.setEnabled(true);
		label39.setEnabled(true);
		label5.setEnabled(true);
		label1.setEnabled(true);
		label217.setEnabled(true);
		label42.setEnabled(true);
		label215.setEnabled(true);
		label216.setEnabled(true);
		string str = string.Empty;
		string msg = string.Empty;
		string[] lis_array;
		int up;
		int nLevel;
		int nHalfPrice;
		float fGears;
		// nSel stays -1 for cases 0 and 7 and for any other value, so the level checks at the end
		// only matter for part categories.
		int nSel = -1;
		// button102 starts disabled and is enabled only when a level at or below nB_* differs from
		// nL_*.
		button102.setEnabled(false);
		switch(_type)
		{
		case 0:
			container33.setEnabled(true);
			container35.setEnabled(false);
			button95.setEnabled(false);
			button90.style.normal.background = button90.style.onHover.background;
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Engine:
			// nSel holds the selected engine level for the end-of-method checks on button100 and
			// button101.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine;
			// Every row is scanned, and each row matching both nT and nLv rewrites the texts and
			// buttons, so the last match wins. With no match, label153 keeps its old text.
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					// strContent holds '_'-separated fields, and the engine text reads only field
					// 0, shown in km/h.
					lis_array = str.Split(new char[] {'_'});
					// Levels are stored from 0 and shown from 1, so nSel_Engine 2 displays as
					// level 3.
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					msg += XML_Get_ITEM_Text("label6", 2) + " " + lis_array[0] + " km/h\n";
					
					label153.label.text = msg;
					// A selected level above nB_Engine shows the two price buttons: button103 with
					// the full nP and button104 with half of it plus a DIA amount.
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Engine)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						// Integer division rounds down, so an nP of 1501 gives 750, the same half
						// that CarDetail_Buying deducts.
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						// A row with EnB equal to 1 hides label150 and both price buttons and
						// shows button145 instead. Otherwise CarDetail_Check_enough_money adjusts
						// the price buttons for the current category.
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						// At or below nB_Engine nothing is for sale, and button102 appears only if
						// this level is not the one stored in nL_Engine.
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Engine != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			// The engine tab keeps the hover look to mark it as selected.
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Turbo:
			// The turbo branch follows the engine branch step for step, with the nSel_Turbo,
			// nB_Turbo and nL_Turbo fields.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					lis_array = str.Split(new char[] {'_'});
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					// Turbo text uses field 0, followed by a percent sign, and field 2, so
					// strContent needs at least three '_'-separated parts.
					msg += XML_Get_ITEM_Text("label6", 6) + " " + lis_array[0] + "%\n";
					msg += XML_Get_ITEM_Text("label6", 7) + " " + lis_array[2] + "\n";
					
					label153.label.text = msg;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Turbo)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Turbo != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Gears:
			// The gears branch sets its tab highlight before the loop. The result is the same,
			// because nothing in the loop changes button styles.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears;
			button93.style.normal.background = button93.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					lis_array = str.Split(new char[] {'_'});
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					// Field 0 is parsed as a float in the current culture and divided by 100, then
					// shown with one decimal, so "350" displays as 3.5.
					fGears = (float.Parse(lis_array[0]) / 100);
					msg += XML_Get_ITEM_Text("label6", 11) + fGears.ToString("0.0") + "\n";
					
					label153.label.text = msg;
					// Purchase state for gears follows the same nB_/nL_ rules as the engine
					// branch.
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Gears)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Gears != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Wheels:
			// The wheels branch shows field 0 under text index 13. Otherwise it matches the engine
			// branch.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels;
			button96.style.normal.background = button96.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					lis_array = str.Split(new char[] {'_'});
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					msg += XML_Get_ITEM_Text("label6", 13) + " " + lis_array[0] + "\n";
					
					label153.label.text = msg;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Wheels)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						// Writes the matched row index and its EnB value to the Unity console.
						print("wheel " + n + "  " + XML_DB.g_lis_cardetail[n].EnB);
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						// button102 is offered only when the selected wheel level differs from
						// nL_Wheels.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Wheels != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Brake:
			// The brake branch shows field 0 under text index 15 and uses the nSel_Brake, nB_Brake
			// and nL_Brake fields.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake;
			button97.style.normal.background = button97.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					lis_array = str.Split(new char[] {'_'});
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					msg += XML_Get_ITEM_Text("label6", 15) + " " + lis_array[0] + "\n";
					
					label153.label.text = msg;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Brake)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Brake != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Suspension:
			// The suspension branch uses the nSel_Susp, nB_Susp and nL_Susp fields and shows field
			// 0 under text index 17.
			nSel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp;
			button3.style.normal.background = button3.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp)
				{
					str = XML_DB.g_lis_cardetail[n].strContent;
					lis_array = str.Split(new char[] {'_'});
					nLevel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp + 1;
					msg = XML_Get_ITEM_Text("label6", 0) + " " + nLevel + "\n";
					msg += XML_Get_ITEM_Text("label6", 17) + " " + lis_array[0] + "\n";
					
					label153.label.text = msg;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Susp)
					{
						label150.setEnabled(true);
						button103.setEnabled(true);
						button104.setEnabled(true);
						button102.setEnabled(false);
						button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " 
							+ XML_DB.g_lis_cardetail[n].nP.ToString("c0") + " )";
						nHalfPrice = XML_DB.g_lis_cardetail[n].nP / 2;
						button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " 
							+ nHalfPrice.ToString("c0") + " & ADc: " + (int)XML_DB.E_PRICE.CARDETAIL_UNLOCK_BUY_BY_DIA + " )";
						if(XML_DB.g_lis_cardetail[n].EnB == 1)
						{
							button145.setEnabled(true);
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
						}
						else
						{
							button145.setEnabled(false);
							CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
						}
					}
					else
					{
						label150.setEnabled(false);
						button103.setEnabled(false);
						button104.setEnabled(false);
						button145.setEnabled(false);
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Susp != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp)
						{
							button102.setEnabled(true);
						}
					}
				}
			}
			break;
		// Category 7 skips the part lookup. It highlights button99 and hides the labels that were
		// enabled above the switch.
		case 7:
			button99.style.normal.background = button99.style.onHover.background;
			label48.setEnabled(false);
			label47.setEnabled(false);
			image126.setEnabled(false);
			image1.setEnabled(false);
			label39.setEnabled(false);
			label5.setEnabled(false);
			label1.setEnabled(false);
			label217.setEnabled(false);
			label42.setEnabled(false);
			label215.setEnabled(false);
			label216.setEnabled(false);
			break;
		}
		// Both buttons are re-enabled each time, then disabled below at the ends of the level
		// range.
		button100.setEnabled(true);
		button101.setEnabled(true);
		// up is the number of levels for the category. With up 5, nSel 0 disables button100 and
		// nSel 4 disables button101. When nSel is -1 only an up of 0 disables anything.
		up = XML_DB.Get_Max_CarDetail_Parts(_type);
		if(nSel == 0)
		{
			button100.setEnabled(false);
		}
		if(nSel == up - 1)
		{
			button101.setEnabled(false);
		}
		// The full refresh runs last so it sees the selection and button states set above.
		CarDetail_Display_FULL();
	}
	
	/// <summary>
	/// Returns true only when payment was taken. On any false result nothing is deducted.
	/// </summary>
	private bool CarDetail_Buying(int _buyT, int _Amount)
	{
		// Buy type 0 takes the full _Amount from MONEY if the balance covers it.
		if(_buyT == 0)
		{
			if(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= _Amount)
			{
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue -= _Amount;
				
				// The new balance is saved at once, then the on-screen money label is refreshed.
				XML_DB.GV_Save();
				Update_Label_moeny_now();
				return true;
			}
			else return false;
		}
		else if(_buyT == 1)
		{
			// Buy type 1 needs both half of _Amount (rounded down, so 1001 gives 500) in MONEY and
			// at least g_lis_BaseValue_I[10] in DIA. If either falls short, nothing is deducted.
			if((XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= (_Amount / 2))
				&& (XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= XML_DB.g_lis_BaseValue_I[10].nValue))
			{
				// Both balances are reduced only after both checks pass, so a payment is never
				// half taken.
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue -= (_Amount / 2);
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue -= XML_DB.g_lis_BaseValue_I[10].nValue;
				
				XML_DB.GV_Save();
				Update_Label_moeny_now();
				return true;
			}
			else return false;
		}
		else return false;
	}

	/// <summary>
	/// Buys the selected level of part category _type for the current car, with _buyType chosen as
	/// in CarDetail_Buying. Categories 0 and 7, and any unlisted value, only refresh the display.
	/// </summary>
	private void CarDetail_buy(int _type, int _buyType)
	{
		switch(_type)
		{
		case (int)XML_DB.E_CarDetail_TYPE.Engine:
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				// Because && evaluates left to right, CarDetail_Buying, which deducts money, runs
				// only for the row matching both category and level. Each matching row is charged
				// separately.
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// On success the selected level is written to both nL_Engine and nB_Engine.
					// The next display update then shows no price buttons and hides button102 for
					// this level.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine;
					// Car data is saved right after each successful purchase.
					XML_DB.GV_Save();
				}
			}
			// Keeps the engine tab highlighted after the purchase attempt, whether or not it
			// succeeded.
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Turbo:
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// A bought turbo level becomes both nL_Turbo and nB_Turbo, as in the engine
					// case.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Turbo = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Turbo = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo;
					XML_DB.GV_Save();
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Gears:
			// The gears tab is highlighted before the purchase loop runs.
			button93.style.normal.background = button93.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// A bought gears level becomes both nL_Gears and nB_Gears.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Gears = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Gears = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears;
					XML_DB.GV_Save();
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Wheels:
			button96.style.normal.background = button96.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// A bought wheel level becomes both nL_Wheels and nB_Wheels.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Wheels = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Wheels = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels;
					XML_DB.GV_Save();
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Brake:
			button97.style.normal.background = button97.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// A bought brake level becomes both nL_Brake and nB_Brake.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Brake = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Brake = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake;
					XML_DB.GV_Save();
				}
			}
			break;
		case (int)XML_DB.E_CarDetail_TYPE.Suspension:
			button3.style.normal.background = button3.style.onHover.background;
			for(int n = 0; n < XML_DB.g_lis_cardetail.Count; ++n)
			{
				if(XML_DB.g_lis_cardetail[n].nT == _type 
				   && XML_DB.g_lis_cardetail[n].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp 
				   && CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[n].nP) == true)
				{
					// A bought suspension level becomes both nL_Susp and nB_Susp.
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Susp = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp;
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Susp = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp;
					XML_DB.GV_Save();
				}
			}
			break;
		}
		// Refreshes the panel whether or not any purchase went through.
		CarDetail_Display_FULL();
	}
}
