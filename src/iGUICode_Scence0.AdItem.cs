/*
 * Holds small data classes for language text and GUI item references, plus two pop-up handlers.
 * OneDollarItemAdd grants the player a configured amount of one weapon item, shows the new count
 * on that item's button and label, then saves the weapons. button32_ClickUp closes the pop-up
 * containers and sets time back to normal speed.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour {
#pragma warning disable 0169
	public class clsLang {
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}
	public class clsGGSGUIItems{
		public iGUIImage img_Pic;
	}
	public class clsResultGUIItems{
		public iGUIImage img_Pic;
		public iGUILabel lblName;
		public iGUILabel lblScore;
		public string strParticiptant;
		public float fRacLength;
	}
#pragma warning restore 0169

	/// <summary>
	/// Does nothing when there is no player AI script. The item type in g_n_1dollarItemType, 0 to
	/// 6, picks the counter, and its amount comes from g_lis_BaseValue_I[13 + type]. For example,
	/// if entry 13 is 3 and the speed count is 5, the count becomes 8 and the label ends with
	/// "(+3)" and "[ current: 8 ]".
	/// </summary>
	private void OneDollarItemAdd()
	{
		if (!g_scpt_PlayerAI)
			return;

		int nEX;
		// Every case uses the current-quantity heading from label25's second text.
		string strNow = XML_Get_ITEM_Text("label25", 1); // 現有數量

		switch(g_n_1dollarItemType)
		{
		case 0: // 加速
			g_scpt_PlayerAI.g_nItem_Speed += XML_DB.g_lis_BaseValue_I[13].nValue;
			button10.label.text = g_scpt_PlayerAI.g_nItem_Speed.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[13].nValue;
			label25.label.text = XML_Get_ITEM_Text("label25", 0) + " (+"+ nEX +")"+ "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Speed + " ]"; break;
		case 1: // 地雷
			g_scpt_PlayerAI.g_nItem_Mine += XML_DB.g_lis_BaseValue_I[14].nValue;
			button13.label.text = g_scpt_PlayerAI.g_nItem_Mine.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[14].nValue;
			label26.label.text = XML_Get_ITEM_Text("label26", 0) + " (+"+ nEX +")" + "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Mine + " ]"; break;
		case 2: // 機槍
			g_scpt_PlayerAI.g_nItem_Gun += XML_DB.g_lis_BaseValue_I[15].nValue;
			button11.label.text = g_scpt_PlayerAI.g_nItem_Gun.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[15].nValue;
			label27.label.text = XML_Get_ITEM_Text("label27", 0) + " (+"+ nEX +")" + "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Gun + " ]"; break;
		case 3: // 飛彈
			g_scpt_PlayerAI.g_nItem_Missile += XML_DB.g_lis_BaseValue_I[16].nValue;
			button12.label.text = g_scpt_PlayerAI.g_nItem_Missile.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[16].nValue;
			label54.label.text = XML_Get_ITEM_Text("label54", 0) + " (+"+ nEX +")"+ "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Missile + " ]"; break;
		case 4: // 追蹤飛彈
			g_scpt_PlayerAI.g_nItem_Missile_AIR += XML_DB.g_lis_BaseValue_I[17].nValue;
			button1.label.text = g_scpt_PlayerAI.g_nItem_Missile_AIR.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[17].nValue;
			label55.label.text = XML_Get_ITEM_Text("label55", 0) + " (+"+ nEX +")"+ "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Missile_AIR + " ]"; break;
		case 5: // 宙斯(殺雞不用牛刀了 27)
			g_scpt_PlayerAI.g_nItem_Missile_ZEUS += XML_DB.g_lis_BaseValue_I[18].nValue;
			button2.label.text = g_scpt_PlayerAI.g_nItem_Missile_ZEUS.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[18].nValue;
			label56.label.text = XML_Get_ITEM_Text("label56", 0) + " (+"+ nEX +")"+ "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Missile_ZEUS + " ]"; break;
		case 6: // 護盾
			g_scpt_PlayerAI.g_nItem_Shield += XML_DB.g_lis_BaseValue_I[19].nValue;
			button8.label.text = g_scpt_PlayerAI.g_nItem_Shield.ToString();
			nEX = XML_DB.g_lis_BaseValue_I[19].nValue;
			label57.label.text = XML_Get_ITEM_Text("label57", 0) + " (+"+ nEX +")"+ "\n[ "+strNow+": " + g_scpt_PlayerAI.g_nItem_Shield + " ]"; break;
		}
		// Runs after the switch even when the type matches no case, so weapons are saved with no
		// change.
		this.Save_Weapon();
	}

	/// <summary>
	/// Resets the pop-up stage and sets timeScale back to 1, so game time runs at normal speed
	/// after the pop-up closes.
	/// </summary>
	public void button32_ClickUp (iGUIButton caller)
	{
		this.container7.setEnabled (false); // Closed
		this.g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play (4);
		
		this.container3.setEnabled (false);
		this.container3.passive = false;
		Time.timeScale = 1.00f;
		this.g_nPopUpMenuStage = 0;
	}
}
