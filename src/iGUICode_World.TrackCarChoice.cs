using UnityEngine;
using iGUI;

// Track and car choice, the garage car (skin, gun, launcher), car part upgrades and paint.
public partial class iGUICode_World : MonoBehaviour
{
	//========================================
	// tracks: the selected track's map object shows, the arrows where there is a next / previous track
	void sel_track_show_map()
	{
		// GV 51 holds the track index from 0; the slider shows it from 1.
		int nSel = XML_DB.g_lis_GV_I[51].nValue;
		for (int i = 0; i < XML_DB.g_lis_Scene.Count; i++)
		{
			Show_Car(XML_DB.g_lis_Scene[i].PosMapName, i == nSel);
		}
		intHorizontalSlider1.setValueSilent(nSel + 1);

		// Both arrow images of a side follow the same bound: previous while the index is above 0,
		// next while index + 1 is below the track count.
		image108.setEnabled(nSel > 0);
		image285.setEnabled(nSel > 0);
		image109.setEnabled(nSel + 1 < XML_DB.lis_SceneData.Count);
		image286.setEnabled(nSel + 1 < XML_DB.lis_SceneData.Count);
	}

	void Sel_Track_Next()
	{
		// Bounds are checked before the change, so the index never leaves 0..count-1 here.
		if (XML_DB.g_lis_GV_I[51].nValue + 1 >= XML_DB.lis_SceneData.Count) return;
		XML_DB.g_lis_GV_I[51].nValue++;
		sel_track_show_map();
		XML_DB.GV_Save();
	}

	void Sel_Track_Prev()
	{
		if (XML_DB.g_lis_GV_I[51].nValue <= 0) return;
		XML_DB.g_lis_GV_I[51].nValue--;
		sel_track_show_map();
		XML_DB.GV_Save();
	}

	void Sel_Track_Slider()
	{
		// Slider value 1..count becomes index 0..count-1, clamped even if the slider reports a
		// value out of range.
		XML_DB.g_lis_GV_I[51].nValue = Mathf.Clamp(intHorizontalSlider1.value - 1, 0, XML_DB.lis_SceneData.Count - 1);
		sel_track_show_map();
		XML_DB.GV_Save();
	}

	// start: the chosen track loads
	public void button29_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		// The track and car go into the owner record and are saved before the scene load leaves
		// this menu.
		XML_DB.g_lis_Owner[0].nScene2Play = XML_DB.g_lis_GV_I[51].nValue;
		XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue = XML_DB.g_lis_Owner[0].nCarSel;	// the owned car chosen, not a locked one shown
		// GV 53 goes up by one per start.
		XML_DB.g_lis_GV_I[53].nValue++;
		XML_DB.GV_Save();
		welvitra_adv_work.Act_Hide_Banner();
		Application.LoadLevel(XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].strLoadScene);
	}

	// the watch-an-ad offer of container38 (g_n_InterAdType: 3 track, 4 car, 5 car part)
	void Adv_Offer_Show(int _nType, iGUIContainer _conPrev)
	{
		XML_DB.SndEffect_Play(0);
		label226.label.text = XML_Get_ITEM_Text("label226", 0);
		g_n_InterAdType = _nType;
		button143.setEnabled(true);
		// The page under the offer goes passive, so it takes no input until button144 closes the
		// offer. button144 frees containers 11, 15 and 32, whichever one opened it.
		_conPrev.passive = true;
		container38.setEnabled(true);
	}

	// close the ad offer
	public void button144_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_b_Adv_Click_Done = false;
		container38.setEnabled(false);
		container11.passive = false;
		container15.passive = false;
		container32.passive = false;
	}

	//========================================
	// garage cars: object BaseValue_S[78] + car id; shown or hidden by their renderers
	void Show_Car(string _strName, bool _bVisible)
	{
		GameObject obj = GameObject.Find(_strName);
		if (obj == null) return;
		// Only renderers are switched, so the object stays active and GameObject.Find, which skips
		// inactive objects, can still find it.
		foreach (Renderer r in obj.GetComponentsInChildren<Renderer>())
		{
			r.enabled = _bVisible;
		}
		// Only the selected car gets its gun and launcher models set from its car data.
		if (_bVisible && _strName == XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue)
		{
			Change_Car_Gun(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun);
			Change_Car_MLauncher(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher);
		}
	}

	GameObject Car_Now()
	{
		// Null when the selected car's object is absent; callers then do nothing.
		return GameObject.Find(XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue);
	}

	// the shown car: slider, arrows; an owned car is the one the player drives
	void sel_car()
	{
		int nCar = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue;
		intHorizontalSlider2.setValueSilent(nCar + 1);
		image142.setEnabled(nCar > 0);
		image287.setEnabled(nCar > 0);
		image143.setEnabled(nCar < XML_DB.lis_CarData.Count - 1);
		image288.setEnabled(nCar < XML_DB.lis_CarData.Count - 1);
		// Only an unlocked car (nLock 0) becomes the owner's car. A locked one can be shown, but
		// button29 starts the race with the last unlocked choice.
		if (XML_DB.lis_CarData[nCar].nLock == 0)
		{
			XML_DB.g_lis_Owner[0].nCarSel = nCar;
			XML_DB.GV_Save();
		}
	}

	void Car_Sel_Next()
	{
		if (XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue >= XML_DB.lis_CarData.Count - 1) return;
		// The slider is one-based: car 3 sets slider 5, which is car 4. The drag-end handler then
		// applies it.
		intHorizontalSlider2.setValueSilent(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue + 2);
		intHorizontalSlider2_DragEnd(intHorizontalSlider2);
	}

	void Car_Sel_Prev()
	{
		if (XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue <= 0) return;
		// Car 3 sets slider 3, which is car 2.
		intHorizontalSlider2.setValueSilent(XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue);
		intHorizontalSlider2_DragEnd(intHorizontalSlider2);
	}

	// watch an ad to unlock the car
	public void button31_ClickUp(iGUIButton caller)
	{
		Adv_Offer_Show(4, container15);
	}

	// add coins, from the garage
	public void button32_ClickUp(iGUIButton caller)
	{
		// At warn level 2 or above, the button does nothing.
		if (g_nRec_Device_Warn_Level >= 2) return;
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		g_str_AddCoins_PrevMenu = "car";
		container15.passive = true;
		container21.setEnabled(true);
		// While billing is not ready, the five buy buttons go passive and label125 shows.
		bool bPassive = !g_b_BillReady;
		button35.passive = bPassive;
		button36.passive = bPassive;
		button37.passive = bPassive;
		button38.passive = bPassive;
		button39.passive = bPassive;
		label125.setEnabled(bPassive);
	}

	// every garage car takes its saved colour (none saved: the default colour)
	void Car_Skin_Init()
	{
		for (int i = 0; i < XML_DB.lis_CarData.Count; i++)
		{
			GameObject obj = GameObject.Find(XML_DB.g_lis_BaseValue_S[78].sValue + i);
			if (obj == null) continue;
			int nClr = XML_DB.lis_CarData[i].nColor;
			// nColor -1 means no saved colour, so the default from GV CAR_COLOR is used.
			if (nClr == -1) nClr = XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_COLOR].nValue;
			foreach (BodyClr b in obj.GetComponentsInChildren<BodyClr>()) b.ChangeClr(nClr);
		}
		// -1 marks that no colour has been picked yet for purchase.
		g_n_Cur_Sel_Car_Color = -1;
	}

	// the shown car in colour _nClr; it is the colour a purchase (button95) would buy
	void Change_Car_Skin(int _nClr)
	{
		// Recorded even when the car object is missing, so a later purchase still uses it.
		g_n_Cur_Sel_Car_Color = _nClr;
		GameObject obj = Car_Now();
		if (obj == null) return;
		foreach (BodyClr b in obj.GetComponentsInChildren<BodyClr>()) b.ChangeClr(_nClr);
	}

	void Change_Car_Gun(int _nModel)
	{
		GameObject obj = Car_Now();
		if (obj == null) return;
		foreach (SGun_Disp g in obj.GetComponentsInChildren<SGun_Disp>()) g.BodyShow(_nModel);
	}

	void Change_Car_MLauncher(int _nModel)
	{
		GameObject obj = Car_Now();
		if (obj == null) return;
		foreach (SMis_Disp m in obj.GetComponentsInChildren<SMis_Disp>()) m.BodyShow(_nModel);
	}

	// buy the chosen colour
	public void button95_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Car_Color_Action(1);
	}

	//========================================
	// car part tabs: colour, engine, turbo, gears, wheels, brake, suspension
	void CarDetail_Tab(int _type)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(_type);
	}

	public void button90_ClickUp(iGUIButton caller) { CarDetail_Tab(0); Car_Color_Action(0); }
	public void button91_ClickUp(iGUIButton caller) { CarDetail_Tab(1); }
	public void button92_ClickUp(iGUIButton caller) { CarDetail_Tab(2); }
	public void button93_ClickUp(iGUIButton caller) { CarDetail_Tab(3); }
	public void button96_ClickUp(iGUIButton caller) { CarDetail_Tab(4); }
	public void button97_ClickUp(iGUIButton caller) { CarDetail_Tab(5); }
	public void button3_ClickUp(iGUIButton caller) { CarDetail_Tab(6); }

	// the level shown on the tab, one lower (_nDir -1) or higher (+1)
	void CarDetail_Level_Arrow(int _nDir)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.clsCarData car = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue];
		// Levels run 0..parts-1, e.g. 5 parts give 0..4. The colour tab has no case and keeps its
		// level.
		int nMax = XML_DB.Get_Max_CarDetail_Parts(g_n_Car_Detail_Sel) - 1;
		switch (g_n_Car_Detail_Sel)
		{
		case (int)XML_DB.E_CarDetail_TYPE.Engine: car.nSel_Engine = Mathf.Clamp(car.nSel_Engine + _nDir, 0, nMax); break;
		case (int)XML_DB.E_CarDetail_TYPE.Turbo: car.nSel_Turbo = Mathf.Clamp(car.nSel_Turbo + _nDir, 0, nMax); break;
		case (int)XML_DB.E_CarDetail_TYPE.Gears: car.nSel_Gears = Mathf.Clamp(car.nSel_Gears + _nDir, 0, nMax); break;
		case (int)XML_DB.E_CarDetail_TYPE.Wheels: car.nSel_Wheels = Mathf.Clamp(car.nSel_Wheels + _nDir, 0, nMax); break;
		case (int)XML_DB.E_CarDetail_TYPE.Brake: car.nSel_Brake = Mathf.Clamp(car.nSel_Brake + _nDir, 0, nMax); break;
		case (int)XML_DB.E_CarDetail_TYPE.Suspension: car.nSel_Susp = Mathf.Clamp(car.nSel_Susp + _nDir, 0, nMax); break;
		}
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}

	public void button100_ClickUp(iGUIButton caller) { CarDetail_Level_Arrow(-1); }
	public void button101_ClickUp(iGUIButton caller) { CarDetail_Level_Arrow(1); }

	// apply an owned level
	public void button102_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Select(g_n_Car_Detail_Sel);
	}

	// buy the shown level: with coins (button103) or half the coins and cores (button104)
	public void button103_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_buy(g_n_Car_Detail_Sel, 0);
		// The tab is redrawn after the buy so the new owned state and prices show.
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}

	public void button104_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_buy(g_n_Car_Detail_Sel, 1);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}

	// a locked level: watch an ad to unlock it (CarDetail_Enable)
	public void button145_ClickUp(iGUIButton caller)
	{
		Adv_Offer_Show(5, container32);
	}
}
