/*
 * Builds the race levels from code. BuildRace turns the level index into a track number and lays
 * out and binds the race screen. It then makes the camera, a closed loop of 13 waypoints under
 * RaceLine, six start positions, the trap maker and the scenery, with the loop, start positions
 * and trees sized by the track number. Race_Prefabs fills the shared prefab table with factories
 * for cars, weapons, effects and traps, but only on its first call, so later Prefab calls build
 * those objects on demand. Car builds one car with four wheels, wing tails, a hidden shield and
 * every weapon model on both sides, and RCar2 later picks and shows the equipped ones.
 */
using System;
using UnityEngine;

// The race tracks: levels 2 and up (the names XML_DB's track table loads), and the prefabs of cars and weapons.
public static partial class Levels
{
	/// <summary>
	/// Names puts these right after the two menu levels, so build index 2 is Track1 and BuildRace
	/// subtracts 2 to get the track number.
	/// </summary>
	static readonly string[] RaceNames = { "Track1", "Track2", "Track3", "Track4", "Track5", "Track6", "Track7", "Track8" };
	/// <summary>
	/// Each car gets guns, a launcher and missile models for ids 0..MODELS-1, and Race_Prefabs
	/// registers one mine prefab per id.
	/// </summary>
	const int MODELS = 6;		// weapon models (levels) a car carries

	// which container holds which elements of the race screen (as far as the race's code uses them); the rest lie on the root
	// (the in-race shop, container7, lies over the pause menu, container3, which it makes passive)
	static readonly string[] RaceLayout = {
		"container1: image4 image5 image6 image7 image11 image12 image13 image14 image15 image16 image17 image18 image19 image20 " +
			"image21 image23 image24 image42 image44 image79 label1 label2 label3 label4 label16 label17 label18 label19 label20 " +
			"label62 label63 label64 button1 button2 button8 button10 button11 button12 button13 button23 progressBar1",
		"container2: image26 image27 image28 image31 image33 image34 label5 label6 label7 label8 label9 label10 label11 label12 " +
			"label22 label23 label28 button3 button4 button5 button16 button18",
		"container3: label29 button7 button14 button15 button20 button22 button28 button31",
		"container7: image35 image38 image54 image81 image82 image83 image84 label25 label26 label27 label54 label55 label56 " +
			"label57 label59 label60 button21 button32",
		"container6: image67 image68 image69 image70 image71 image72 label39 label40 label41 label42 label43 label44 label45 " +
			"label46 label47 label48 label49 label50",
	};
	// shown by the race's code when their time comes
	static readonly string[] RaceHidden = "image11 image12 image33 image34 label22 label23 progressBar1".Split(' ');

	// a track: the race screen, the camera, the race line and its start positions, traps and scenery
	static void BuildRace(int index)
	{
		// Must run before anything below calls Prefab: with no factory registered, the trap and
		// leaf-fall lookups return null.
		Race_Prefabs();
		int nTrack = index - 2;

		iGUICode_Scence0 screen = Screen<iGUICode_Scence0>("iGUI_Scence0");
		iGUI.iGUIRoot root = screen.root1;
		foreach (string layout in RaceLayout)
		{
			// "container7: image35 label25" becomes ["container7", "image35", "label25"]; the
			// first word names the container, and each later word is moved into it.
			string[] w = layout.Replace(":", "").Split(' ');
			for (int i = 1; i < w.Length; i++) root[w[i]].container = (iGUI.iGUIContainer)root[w[0]];
		}
		foreach (string name in RaceHidden) root[name].enabled = false;
		screen.bgmMusic = screen.gameObject.AddComponent<AudioSource>();
		screen.bgmMusic.clip = new AudioClip();
		screen.image4.rect = new Rect(1100, 20, 160, 160);			// the minimap and its car icons
		foreach (iGUI.iGUIImage icon in new[] { screen.image15, screen.image16, screen.image17, screen.image18, screen.image19, screen.image20, screen.image21 })
			icon.rect = new Rect(0, 0, 12, 12);
		Object("welvitra_adv_work", null, typeof(welvitra_adv_work));

		GameObject cam = Object("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(camfollow));
		cam.tag = "MainCamera";

		// the race line: a closed loop of waypoints round a rounded rectangle, bigger on later tracks
		GameObject line = Object("RaceLine", null, typeof(gDat_Battle));
		line.GetComponent<gDat_Battle>().g_nSceneID = nTrack;
		// Track 0 gives half sizes 60 by 40, and each later track adds 6 and 4, so track 7 has 102
		// by 68.
		float fW = 60 + 6 * nTrack, fH = 40 + 4 * nTrack;
		Vector3[] corners = { new Vector3(fW, 0, -fH), new Vector3(fW, 0, fH), new Vector3(-fW, 0, fH), new Vector3(-fW, 0, -fH) };
		// WP0 sits midway along the near straight, 10 past the rectangle's lower edge, where the
		// start positions also stand.
		Object("WP0", line.transform).transform.position = new Vector3(0, 0, -fH - 10);
		for (int c = 0; c < 4; c++)
			for (int k = 0; k < 3; k++)
			{
				// three points round each corner
				float a = (c * 90 + k * 45 - 90) * Mathf.Deg2Rad;
				// Each corner gets an arc of radius 10 starting at c*90-90 degrees: for corner 0,
				// the angles -90, -45 and 0 give (fW, -fH-10), (fW+7.07, -fH-7.07) and (fW+10,
				// -fH), so the arcs meet the straights, and the last point, (-fW, -fH-10), leads
				// back to WP0.
				Vector3 p = corners[c] + new Vector3(Mathf.Cos(a) * 10, 0, Mathf.Sin(a) * 10);
				// WP1..WP12 follow the corners in loop order, so the loop has 13 waypoints in all.
				Object("WP" + (c * 3 + k + 1), line.transform).transform.position = p;
			}

		// start positions behind the start line, one a lane; the player (Pos0) starts last
		for (int i = 0; i < 6; i++)
		{
			GameObject pos = Object("Pos" + i, null);
			pos.tag = "Pos" + i;
			// Uses RCar2's lane constants so that Pos i stands on lane i of a segment heading +x,
			// where RCar2's lane offset points along -z: on track 0, Pos0 is at (-19, 0, -42.5)
			// and Pos5 at (-4, 0, -57.5).
			pos.transform.position = new Vector3(-19 + 3 * i, 0, -fH - 10 - (i - RCar2.LANE_MID) * RCar2.LANE_WIDTH);
			// Faces +x, the direction from WP12 through WP0 to WP1.
			pos.transform.rotation = Quaternion.Euler(0, 90, 0);
		}

		GameObject traps = Object("CreateTraps", null, typeof(CreateTraps));
		// Index 0 is the barrel and index 1 the rock; CreateTraps picks one at random and names
		// its copies "traps_...", which is the name RCar2 looks for.
		traps.GetComponent<CreateTraps>().g_objs_Trap = new[] { Prefab("Trap/Barrel"), Prefab("Trap/Rock") };

		// scenery
		GameObject sign = Object("RoadSign", null, typeof(MeshRenderer), typeof(RoadSign));
		RoadSign rs = sign.GetComponent<RoadSign>();
		rs.texture0 = new Texture2D { name = "sign0" }; rs.texture1 = new Texture2D { name = "sign1" }; rs.texture2 = new Texture2D { name = "sign2" };
		GameObject sign5 = Object("RoadSign5", null, typeof(MeshRenderer), typeof(RoadSign5));
		RoadSign5 rs5 = sign5.GetComponent<RoadSign5>();
		rs5.texture0 = new Texture2D { name = "sign0" }; rs5.texture1 = new Texture2D { name = "sign1" }; rs5.texture2 = new Texture2D { name = "sign2" };
		rs5.texture3 = new Texture2D { name = "sign3" }; rs5.texture4 = new Texture2D { name = "sign4" };
		Object("ArrowsUp", null, typeof(MeshRenderer), typeof(ScrollingUVs)).GetComponent<ScrollingUVs>().bFlipDir = true;
		Object("ArrowsDown", null, typeof(MeshRenderer), typeof(ScrollingUVs));
		for (int i = 0; i < 3; i++)
		{
			GameObject tree = Object("Tree" + i, null, typeof(MeshRenderer), typeof(Shader_Tree), typeof(TreeAI));
			// The trees stand on the loop's middle line z = 0, 30 apart from the left edge: at x
			// -60, -30 and 0 on track 0.
			tree.transform.position = new Vector3(-fW + 30 * i, 0, 0);
			tree.GetComponent<TreeAI>().g_obj_LeaveFall = Prefab("Effect/LeaveFall");
		}
		GameObject snd = Object("AmbientSound", null, typeof(SndControl));
		Object("Sound", snd.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip();
	}

	/// <summary>
	/// Static, like the prefab table, so it outlives level loads, and later tracks reuse the
	/// factories registered on the first one.
	/// </summary>
	static bool racePrefabsMade;
	// the prefab table's cars (PreFab/Car0..7, and their "s" forms for low quality) and weapons (PreFabWeap/...)
	static void Race_Prefabs()
	{
		if (racePrefabsMade) return;
		racePrefabsMade = true;
		for (int n = 0; n < 8; n++)
		{
			// Copied on each pass because the lambdas run later: capturing n itself would give
			// every one of them the final value 8.
			int id = n;
			prefabs["PreFab/Car" + id] = () => Car("Car" + id);
			prefabs["PreFab/Car" + id + "s"] = () => Car("Car" + id + "s");
		}
		prefabs["PreFabWeap/BulletT2"] = () => new GameObject("BulletT2", typeof(Rigidbody), typeof(AudioSource), typeof(bullet));
		foreach (string kind in new[] { "G", "A", "Z" })
		{
			prefabs["PreFabWeap/Missile_" + kind] = () =>
			{
				GameObject m = new GameObject("Missile_" + kind, typeof(Rigidbody), typeof(AudioSource), typeof(MeshRenderer), typeof(Missile));
				m.tag = "Missile";
				// Prefab is looked up when the factory runs, not now, so the Nuke entry registered
				// below is in the table by then.
				if (kind == "Z") m.GetComponent<Missile>().g_obj_Blast = Prefab("Effect/Nuke");
				return m;
			};
		}
		for (int n = 0; n < MODELS; n++)
		{
			int id = n;
			prefabs["PreFabWeap/Mine_" + id] = () => new GameObject("Mine_" + id, typeof(AudioSource), typeof(MeshRenderer), typeof(Mine));
		}
		prefabs["Effect/Nuke"] = () => new GameObject("Nuke", typeof(MeshRenderer), typeof(Nuke_Area), typeof(Time2Del));
		prefabs["Effect/LeaveFall"] = () => new GameObject("LeaveFall", typeof(MeshRenderer), typeof(Time2Del));
		prefabs["Trap/Barrel"] = () => new GameObject("Barrel", typeof(MeshRenderer));
		prefabs["Trap/Rock"] = () => new GameObject("Rock", typeof(MeshRenderer));
	}

	// a car: body, wheels, wing tails, shield, and the weapons of every model (the car shows the equipped ones)
	static GameObject Car(string name)
	{
		GameObject car = new GameObject(name, typeof(Rigidbody), typeof(AudioSource), typeof(CarAI_CKIT), typeof(RCar2));
		car.GetComponent<AudioSource>().clip = new AudioClip();
		Transform t = car.transform;
		Object("Body", t, typeof(MeshRenderer), typeof(BodyClr), typeof(Opt_Reflect));
		CarAI_CKIT ctrl = car.GetComponent<CarAI_CKIT>();
		WheelCollider[] w = new WheelCollider[4];
		string[] wheels = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
		for (int i = 0; i < 4; i++)
		{
			GameObject wg = Object(wheels[i], t, typeof(MeshRenderer), typeof(WheelCollider), typeof(WheelRot));
			// i%2 picks the side (even is left, x -1) and i<2 the axle (front, z 1.5), matching
			// the FL, FR, RL, RR order handed to the controller below.
			wg.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			w[i] = wg.GetComponent<WheelCollider>();
		}
		ctrl.FrontLeftWheelCollider = w[0]; ctrl.FrontRightWheelCollider = w[1];
		ctrl.RearLeftWheelCollider = w[2]; ctrl.RearRightWheelCollider = w[3];
		Object("WingTail_L", t, typeof(MeshRenderer), typeof(WingTail_L));
		Object("WingTail_R", t, typeof(MeshRenderer), typeof(WingTail_R));
		GameObject shield = Object("Shield", t, typeof(MeshRenderer), typeof(ShieldUp));
		// Starts hidden; RCar2 finds it by including inactive children and shows it while a shield
		// lasts.
		shield.SetActive(false);

		// Every model is built; RCar2.Update_Inside_Property calls BodyShow on each with the
		// equipped level and keeps that level's side-0 and side-1 guns as the ones it fires.
		for (int m = 0; m < MODELS; m++)
		{
			for (int side = 0; side < 2; side++)
			{
				GameObject gun = Object("Gun_" + m + "_" + side, t, typeof(MeshRenderer), typeof(Shoot_Gun));
				// Side 0 sits left and side 1 right; RCar2 switches sides on each shot.
				gun.transform.localPosition = new Vector3(side == 0 ? -1 : 1, 1, 1);
				Shoot_Gun sg = gun.GetComponent<Shoot_Gun>();
				sg.g_nModel_ID = m; sg.g_nGunPosSide = side;
				Object("Spark", gun.transform, typeof(MeshRenderer), typeof(FlameSpark), typeof(Shoot));
				Object("Barrel", gun.transform, typeof(MeshRenderer), typeof(SGun_MRot));
			}
			Object("GunModel_" + m, t, typeof(MeshRenderer), typeof(SGun_Disp)).GetComponent<SGun_Disp>().g_nModel_ID = m;
			GameObject lau = Object("Launcher_" + m, t, typeof(MeshRenderer), typeof(Shoot_Missile));
			lau.transform.localPosition = new Vector3(0, 1.5f, 0);
			lau.GetComponent<Shoot_Missile>().g_nModel_ID = m;
			Object("Spark", lau.transform, typeof(MeshRenderer), typeof(FlameSpark));
			Object("MissileModel_" + m, t, typeof(MeshRenderer), typeof(SMis_Disp)).GetComponent<SMis_Disp>().g_nModel_ID = m;
		}
		GameObject mine = Object("MineDrop", t, typeof(MeshRenderer), typeof(Shoot_Mine));
		// 4 units behind the car's centre, so mines are dropped behind it.
		mine.transform.localPosition = new Vector3(0, 0, -4);
		return car;
	}
}
