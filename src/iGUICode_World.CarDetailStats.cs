/*
 * Compares and applies upgrade levels for six car parts on the currently selected car, and shows
 * the resulting stats. CarDetail_Select copies one part's nSel_ level into its nL_ level when it
 * does not exceed the nB_ bound, saves, and then redraws. CarDetail_Display_FULL looks up a stat
 * for each level in XML_DB.g_lis_cardetail and writes it into six labels, coloured by how the
 * nSel_ stat differs from the nL_ stat. CarDetail_Sel_Reset does the opposite copy, from nL_ back
 * into nSel_, and also covers the weapon fields. All three methods index XML_DB.lis_CarData with
 * XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue, so that value must be a valid index before any
 * of them runs.
 */
using UnityEngine;
using System;
using iGUI;

/// <summary>
/// The iGUIWindow code has a similar format to a MonoBehavior script.
/// All the members that are indicated as HideInInspector will not be editable in the iGUIWindow Inspector.
/// They can however be editable through code just like any other GameObject member variable.
/// </summary>
public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// _type is compared against the XML_DB.E_CarDetail_TYPE values cast to int. A value matching
	/// no case changes no data and calls no save, but the stats are still redrawn and button102 is
	/// still disabled.
	/// </summary>
	private void CarDetail_Select(int _type)
	{
		switch(_type) // Savhe Win_CarDetail's selection value
		{
			// The copy is gated on nSel_Engine <= nB_Engine. For example, with nSel 3 and nB 2
			// nothing is applied or saved, and nL_Engine keeps its old value.
			case    (int)XML_DB.E_CarDetail_TYPE.Engine: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Engine)
					   {
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine;
                        // The save happens only inside the branch, so a rejected selection writes
                        // nothing.
                        XML_DB.GV_Save();
                       }					
						break;
			// Uses the same gate-copy-save pattern as Engine, applied to the Turbo fields.
			case    (int)XML_DB.E_CarDetail_TYPE.Turbo: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Turbo)
					   {
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Turbo = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo;
                        XML_DB.GV_Save();
                       }						
						break;
			// Uses the same pattern for Gears.
			case    (int)XML_DB.E_CarDetail_TYPE.Gears: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Gears)
					   {
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Gears = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears;
                        XML_DB.GV_Save();
                       }					
						break;
			// Uses the same pattern for Wheels.
			case    (int)XML_DB.E_CarDetail_TYPE.Wheels: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Wheels)
					   {
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Wheels = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels;
                        XML_DB.GV_Save();
					   }						
						break;
			case    (int)XML_DB.E_CarDetail_TYPE.Brake: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Brake)
					   {
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Brake = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake;
                        XML_DB.GV_Save();
                       }						
						break;
			// The suspension fields use the shortened Susp names (nSel_Susp, nB_Susp, nL_Susp).
			case    (int)XML_DB.E_CarDetail_TYPE.Suspension: if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nB_Susp)
					   {
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Susp = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp;
                        XML_DB.GV_Save();
                       }					 
						break;
		}
		// Redraws after the switch, so an applied level now equals its selection and that part's
		// label turns white with no difference shown.
		CarDetail_Display_FULL();
		// button102 is disabled whether or not any level was applied.
		button102.setEnabled(false);
	}
	/// <summary>
	/// Each of the six parts follows the same steps: scan the whole table once, collecting the stat
	/// for the nSel_ level (the A value) and for the nL_ level (the L value); write the A value
	/// into the label; then append the signed difference and set the colour. Green means A is
	/// higher, magenta means lower, white means equal.
	/// </summary>
	private void CarDetail_Display_FULL()
	{

		string   _s1 = string.Empty;
		string[] _sArray;

		// These start at 0 and stay 0 when no table row matches a level. A missing row therefore
		// reads as a stat of zero rather than raising an error.
		int iA_Engine = 0, iA_Turbo = 0;
		float fA_Gears = 0, fA_Wheels = 0;
		int iA_Brake = 0; float fA_Susp = 0;
		int iL_Engine = 0, iL_Turbo = 0;
		float fL_Gears = 0, fL_Wheels = 0;
		int iL_Brake = 0; float fL_Susp = 0;

        // Armor is read from XML_DB.g_lis_Car, which is a different list from lis_CarData, using
        // the same selected index. That index must therefore be valid for both lists.
        label47.label.text  = XML_Get_ITEM_Text("label47") + "  " + XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nArmor.ToString();

        // The loop does not break on a match, so when several rows share a type and level, the
        // last one wins.
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
			if(XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Engine && 
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine)     // 引擎
			{
				// Only the text before the first '_' is used. int.Parse throws a FormatException
				// if that text is not an integer, which aborts the rest of the redraw.
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iA_Engine = int.Parse(_sArray[0]);
			}
			// This check is separate from the one above rather than an else branch, because the
			// nSel_ and nL_ levels can be equal and the same row then fills both values.
			if(XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Engine && 
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Engine)     // 引擎
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iL_Engine = int.Parse(_sArray[0]);
			}
		}
        // The label is first reset to its base text plus the A value, so the += below never builds
        // on text left from an earlier redraw.
        label1.label.text = XML_Get_ITEM_Text("label1") + ":  " + iA_Engine + " km/h";
        if (iA_Engine > iL_Engine)
        {
            label1.labelColor = Color.green;
            // The "+" is written by hand. In the branch below, the negative number already carries
            // its own minus sign. For example, A 180 and L 200 gives "  (-20 )".
            label1.label.text += "  (+" + (iA_Engine - iL_Engine) + " )";
        }
        else if (iA_Engine < iL_Engine)
        {
            label1.labelColor = Color.magenta;
            label1.label.text += "  (" + (iA_Engine - iL_Engine) + " )";
        }
        else
        {
            // An equal stat sets the colour to white explicitly, clearing any green or magenta
            // from an earlier redraw.
            label1.labelColor = Color.white;
        }

		// Uses the same scan as Engine, applied to the Turbo fields.
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Turbo &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iA_Turbo = int.Parse(_sArray[0]);
			}
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Turbo &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Turbo)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iL_Turbo = int.Parse(_sArray[0]);
			}
		}
        // The base text always shows a leading "+" and a "%" after the A value, while the appended
        // difference has no "%".
        label217.label.text = XML_Get_ITEM_Text("label217") + " +" + iA_Turbo + "%"; 
        if (iA_Turbo > iL_Turbo)
        {
            label217.labelColor = Color.green;
            label217.label.text += "  (+" + (iA_Turbo - iL_Turbo) + " )";
        }
        else if (iA_Turbo < iL_Turbo)
        {
            label217.labelColor = Color.magenta;
            label217.label.text += "  (" + (iA_Turbo - iL_Turbo) + " )";
        }
        else
        {
            label217.labelColor = Color.white;
        }

		// Uses the same scan for Gears, but parses the values as floats.
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Gears &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				fA_Gears = float.Parse(_sArray[0]);
			}
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Gears &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Gears)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
                fL_Gears = float.Parse(_sArray[0]);
			}
		}
        // Gears values are divided by 100 and shown with one decimal place. For example, 350
        // displays as "3.5", and against an L value of 300 the suffix is "  (+0.5 )".
        label42.label.text = XML_Get_ITEM_Text("label42") + " " + (fA_Gears/100).ToString("0.0");
        if (fA_Gears > fL_Gears)
        {
            label42.labelColor = Color.green;
            // The difference is scaled by 100 after subtraction, the same way as the base value.
            // The colour test above compares the unscaled floats.
            label42.label.text += "  (+" + ((fA_Gears - fL_Gears)/100).ToString("0.0") + " )";
        }
        else if (fA_Gears < fL_Gears)
        {
            label42.labelColor = Color.magenta;
            label42.label.text += "  (" + ((fA_Gears - fL_Gears)/100).ToString("0.0") + " )";
        }
        else
        {
            label42.labelColor = Color.white;
        }

		// Uses the same scan for Wheels, with float values.
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Wheels &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				fA_Wheels = float.Parse(_sArray[0]);
			}
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Wheels &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Wheels)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				fL_Wheels = float.Parse(_sArray[0]);
			}
		}
        // Unlike Gears, the Wheels value is shown unscaled, using the default float formatting.
        label41.label.text = XML_Get_ITEM_Text("label41") + " " + fA_Wheels;
        if (fA_Wheels > fL_Wheels)
        {
            label41.labelColor = Color.green;
            // The difference uses "#0.00", giving two decimals and at least one integer digit. For
            // example, 1.2 against 1.0 gives "  (+0.20 )".
            label41.label.text += "  (+" + (fA_Wheels - fL_Wheels).ToString("#0.00") + " )";
        }
        else if (fA_Wheels < fL_Wheels)
        {
            label41.labelColor = Color.magenta;
            label41.label.text += "  (" + (fA_Wheels - fL_Wheels).ToString("#0.00") + " )";
        }
        else
        {
            label41.labelColor = Color.white;
        }

		// Uses the same scan for Brake, with integer values and a plain integer difference as for
		// Engine.
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Brake &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iA_Brake = int.Parse(_sArray[0]);
			}
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Brake &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Brake)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				iL_Brake = int.Parse(_sArray[0]);
			}
		}
        label215.label.text = XML_Get_ITEM_Text("label215") + " " + iA_Brake;
        if (iA_Brake > iL_Brake)
        {
            label215.labelColor = Color.green;
            label215.label.text += "  (+" + (iA_Brake - iL_Brake) + " )";
        }
        else if (iA_Brake < iL_Brake)
        {
            label215.labelColor = Color.magenta;
            label215.label.text += "  (" + (iA_Brake - iL_Brake) + " )";
        }
        else
        {
            label215.labelColor = Color.white;
        }

		// Uses the same scan for Suspension, reading nSel_Susp and nL_Susp as floats.
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Suspension &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				fA_Susp = float.Parse(_sArray[0]);
			}
            if (XML_DB.g_lis_cardetail[i].nT == (int)XML_DB.E_CarDetail_TYPE.Suspension &&
               XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Susp)
			{
				_s1 = XML_DB.g_lis_cardetail[i].strContent.ToString();
				_sArray = _s1.Split('_');
				fL_Susp = float.Parse(_sArray[0]);
			}
		}
        // The suspension stat follows the Wheels formatting: a raw value in the label and a
        // "#0.00" difference.
        label216.label.text = XML_Get_ITEM_Text("label216") + " " + fA_Susp;
        if (fA_Susp > fL_Susp)
        {
            label216.labelColor = Color.green;
            label216.label.text += "  (+" + (fA_Susp - fL_Susp).ToString("#0.00") + " )";
        }
        else if (fA_Susp < fL_Susp)
        {
            label216.labelColor = Color.magenta;
            label216.label.text += "  (" + (fA_Susp - fL_Susp).ToString("#0.00") + " )";
        }
        else
        {
            label216.labelColor = Color.white;
        }

	}



	/// <summary>
	/// Copies each nL_ value back over its nSel_ value, so pending selections are discarded. This
	/// method neither saves nor redraws, so a caller that wants the labels updated must call
	/// CarDetail_Display_FULL afterwards.
	/// </summary>
	private void CarDetail_Sel_Reset()
	{
		// The six part levels are overwritten without any check, unlike CarDetail_Select, which
		// applies its bound check in the opposite direction.
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Engine;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Turbo = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Turbo;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Gears = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Gears;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Wheels = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Wheels;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Brake = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Brake;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nSel_Susp = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nL_Susp;

		// Gun
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun)
		{
			// The gun is reset and Change_Car_Gun is called only when the two values differ, so an
			// unchanged selection does not trigger the change call.
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun;
			Change_Car_Gun(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun);
		}

		// MLauncher
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher;
			// Change_Car_MLauncher receives the value just reset, which now equals nWD_L_Launcher.
			Change_Car_MLauncher(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher);  
		}

		// Mine
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine;

		// The mine and the six rocket fields are copied unconditionally, and no change method is
		// called for them.
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky;
	}
}
