using System.Collections.Generic;
using iGUI;
using UnityEngine;

// The scenes' objects (no art): what each level holds at load, and the prefabs the game loads by path.
public static class Levels
{
	public static readonly string[] Names = { "Welcome", "World" };

	public static void Build(int index)
	{
		switch (index)
		{
		case 0:
			Screen<iGUICode_Welcome>("iGUI_Welcome");
			break;
		case 1:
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

	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	public static GameObject Prefab(string path)
	{
		GameObject p;
		return prefabs.TryGetValue(path, out p) ? p : null;
	}
}
