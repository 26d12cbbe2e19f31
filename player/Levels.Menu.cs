using System.Linq;
using iGUI;
using UnityEngine;

// Level 1, the menu and garage.
public static partial class Levels
{
	// elements the menu's code shows when their time comes: hidden when the scene opens
	static readonly string[] MenuHidden = (
		"button16 button17 button18 button29 button31 button32 button41 button47 button48 button57 button66 button67 button68 " +
		"button69 button71 button89 button95 button100 button101 button102 button103 button104 button118 button119 button120 " +
		"button126 button127 button128 button143 button145 image1 image16 image108 image109 image126 image142 image143 image166 " +
		"image167 image168 image169 image170 image171 image201 image203 image234 image235 image236 image237 image238 image239 " +
		"image285 image286 image287 image288 label1 label5 label16 label39 label42 label47 label48 label57 label113 label122 " +
		"label123 label125 label136 label150 label155 label156 label157 label215 label216 label217").Split(' ');

	// the ranking board's rows
	static readonly string RankRows = string.Join(" ", Enumerable.Range(184, 30).Select(n => "label" + n)) + " " +
		string.Join(" ", Enumerable.Range(250, 10).Select(n => "image" + n));

	// which container holds which elements (as far as the menu's code uses them); the rest lie on the root
	static readonly string[] MenuLayout = {
		"container1: progressBar2",
		"container2: button98 button4 button5 button6 button7 button9 button10 button62 button65 button70 button73 button88 button112 " +
			"button146 button57 label57 image16 label113 image38 image83 image17 image79 image80 image77 image289 image290 image291",
		"container6: button11 button12 button13 button14",
		"container11: button15 button16 button17 button18 button68 button69 label16 label123 intHorizontalSlider1 image108 image109 image285 image286",
		"container16: button134 button135 button136 button137",
		"container7: button29 button89",
		"container19: textfield1 button41 button42 image188 image203",
		"container15: container31 container32 image1 label39 label5 label1 label217 label42 label41 label215 label216 label47 label48 image126",
		"container31: button30 button66 button67 label122 button31 button32 button74 intHorizontalSlider2 image142 image143 image287 image288",
		"container32: button90 button91 button92 button93 button94 button96 button97 button3 button99 container33 container35 container36",
		"container33: button95 image95 image96 image97 image100 image260 image261 image262 image263 image264 image265 image266 image267 image268 " +
			"image269 image270 image271 image272 image273 image274 image275 image276 image277 image278 image279 image280 image281 image282",
		"container35: label6 label153 label150 button100 button101 button102 button103 button104 button145",
		"container36: button113 button114 button115 button116 button117 button118 button119 button120 button121 button122 button123 button126 " +
			"button127 button128 label155 label156 label157 image234 image235 image236 image237 image238 image239",
		"container9: button33 label8 label9 label10 label11 label173 label174 label175 button129 button130 button131 button132 button133 container10",
		"container10: label13 label14 label15",
		"container18: label64 button1 button2",
		"container17: image166 image167 image168 image169 image170 image171 image172",
		"container26: label65 button63 button64",
		"container25: label66 image43 image44 image45 image46 image47 image50 image70 image75 image76 button61",
		"container28: label132 label133 label134 label136 image62 image63 button75 button76 button77 button78",
		"container29: button82 button85 button86 label128",
		"container27: label126 button71 button72",
		"container30: label140 label141 label142 label143 label144 label145 button87",
		"container38: label226 button143 button144",
		"container21: button35 button36 button37 button38 button39 label118 label125",
		"container24: label115 label116 button60",
		"container37: label225 button140 button141 button142",
		"container20: dropDownList1 button47 button48 button49 label17 label46 label50 label51 label52 " + RankRows,
	};

	/// <summary>
	/// Builds level 1 in code: the world screen's containers and their children, the menu music,
	/// the lobby, the garage camera and light, and one garage car per entry of XML_DB.g_lis_Car.
	/// </summary>
	static void BuildMenu()
	{
		iGUICode_World world = Screen<iGUICode_World>("iGUI_World");
		iGUIRoot root = iGUICode_World.root1;
		// containers: tagged with their names (Set_All_Container_Passive finds them by tag); the main menu (container2)
		// lies under the opening (container1) and takes clicks once the opening is over; the garage (container15) opens
		// on its car choice (container31)
		foreach (iGUIElement e in root.Elements)
		{
			// This is an exact type match, so an element whose type derives from iGUIContainer is
			// neither tagged nor switched here.
			if (e.GetType() != typeof(iGUIContainer)) continue;
			e.gameObject.tag = e.name;
			// Every other container starts disabled until the menu's code enables it.
			e.enabled = e.name == "container2" || e.name == "container31";
		}
		root["container2"].passive = true;
		foreach (string name in MenuHidden) root[name].enabled = false;
		// texts of the scene that the language table leaves alone
		root["button100"].label.text = "<";
		root["button101"].label.text = ">";
		root["button102"].label.text = "APPLY";
		root["button47"].label.text = "<";
		root["button48"].label.text = ">";
		root["button49"].label.text = "BACK";
		root["label150"].label.text = "NOT OWNED";
		// the touch arrows of the track and car choice, at the screen's sides
		root["image285"].rect = root["image287"].rect = new Rect(20, 300, 100, 120);
		// The right arrows mirror the left ones. On a 1280-wide screen x is 1160, which leaves the
		// same 20 px margin at the right edge.
		root["image286"].rect = root["image288"].rect = new Rect(UnityEngine.Screen.width - 120, 300, 100, 120);
		foreach (string line in MenuLayout)
		{
			// For a line like "container6: button11 button12", w becomes {"container6",
			// "button11", "button12"}. Names must be split by single spaces, because a double
			// space yields an empty name.
			string[] w = line.Replace(":", "").Split(' ');
			// If a name is listed under two containers, it ends in the one whose line comes later.
			for (int i = 1; i < w.Length; i++) root[w[i]].container = (iGUIContainer)root[w[0]];
		}

		world.bgmMusic = world.gameObject.AddComponent<AudioSource>();
		world.bgmMusic.clip = new AudioClip { name = "bgm_menu" };
		world.bgmMusic.loop = true;

		BuildLobby();	// the multiplayer lobby's layout and network objects (Levels.Lobby.cs)
		Object("gpic", null, typeof(gpic));
		Object("welvitra_adv_work", null, typeof(welvitra_adv_work));

		// garage: the camera turns round the car; lights switched on after the opening
		GameObject cam = Object("Main Camera", null, typeof(Camera), typeof(RTSCam));
		// The MainCamera tag is what Unity's Camera.main looks for.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 2, -6);
		GameObject light = Object("Directional light", null, typeof(Light));
		light.tag = "Light";
		light.light.enabled = false;

		// the garage cars, named BaseValue_S[78] + car id: body colour, gun and missile launcher models by level
		for (int i = 0; i < XML_DB.g_lis_Car.Count; i++)
		{
			// With car index 3, the name is the text of BaseValue_S[78] followed by "3".
			GameObject car = Object(XML_DB.g_lis_BaseValue_S[78].sValue + i, null, typeof(MeshRenderer), typeof(BodyClr));
			// There is one gun child per model the weapon table gives for (2, 0): Gun0, Gun1, ...,
			// each with g_nModel_ID set to its index. A size of 0 leaves the car with no guns.
			for (int n = 0; n < XML_DB.Get_WeaponDetail_Item_Size(2, 0); n++)
				Object("Gun" + n, car.transform, typeof(MeshRenderer), typeof(SGun_Disp)).GetComponent<SGun_Disp>().g_nModel_ID = n;
			// The launchers work the same way, counted by the table's (0, 0) entry.
			for (int n = 0; n < XML_DB.Get_WeaponDetail_Item_Size(0, 0); n++)
				Object("MLauncher" + n, car.transform, typeof(MeshRenderer), typeof(SMis_Disp)).GetComponent<SMis_Disp>().g_nModel_ID = n;
		}
		// the track maps of the track choice, named by their map pictures
		for (int i = 0; i < XML_DB.g_lis_Scene.Count; i++)
			Object(XML_DB.g_lis_Scene[i].PosMapName, null, typeof(MeshRenderer));
	}
}
