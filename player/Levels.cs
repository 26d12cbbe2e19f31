using System.Collections.Generic;
using System.Linq;
using iGUI;
using UnityEngine;

// The scenes' objects (no art): what each level holds at load, and the prefabs the game loads by path.
// Level 0 is the splash, level 1 the menu (Levels.Menu.cs), the race tracks follow (Levels.Race.cs).
public static partial class Levels
{
	public static string[] Names { get { return new[] { "Welcome", "World" }.Concat(RaceNames).ToArray(); } }

	public static void Build(int index)
	{
		switch (index)
		{
		case 0:
			GameObject db = Object("XML_DB", null, typeof(XML_DB), typeof(AudioSource));	// the game's data, kept across levels
			db.GetComponent<XML_DB>().g_clip_SndEffect = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "sfx" + i }).ToArray();	// its sound effects by id, blank
			Screen<iGUICode_Welcome>("iGUI_Welcome");
			break;
		case 1:
			BuildMenu();
			break;
		default:
			BuildRace(index);
			break;
		}
	}

	// a screen: its code component with the iGUI elements its fields name
	static T Screen<T>(string name) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		T code = go.AddComponent<T>();
		iGUIRoot.Bind(code);
		return code;
	}

	// an object of the level, with its components
	static GameObject Object(string name, Transform parent, params System.Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	static readonly Dictionary<string, System.Func<GameObject>> prefabs = new Dictionary<string, System.Func<GameObject>>();
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	// a prefab: a template object made once, kept out of the scene (Instantiate copies it)
	public static GameObject Prefab(string path)
	{
		GameObject p;
		if (made.TryGetValue(path, out p) && p) return p;
		System.Func<GameObject> make;
		if (!prefabs.TryGetValue(path, out make)) return null;
		p = Engine.MakePrefab(make);
		made[path] = p;
		return p;
	}
}
