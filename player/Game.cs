/*
 * Starts the engine at level 0 and turns typed command lines into GUI events, mouse state, swipe
 * messages and frames. Run splits a line, finds the named element in every iGUIRoot, changes or
 * raises events on it, then advances a frame so the screen's own code reacts. Show reports the
 * loaded level, visible containers and texts, faded images, the last opened URL and the last
 * sound. Start must run before any Run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using iGUI;
using UnityEngine;

// Runs the game as Unity would: starts level 0, runs frames, and turns typed commands into input.
public static class Game
{
	public static void Start()
	{
		Engine.Reset();
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");	// the device's culture: prices in "$"
		PlayerPrefs.Reload();
		Engine.LevelNames = Levels.Names;
		Engine.LevelBuilder = Levels.Build;
		Resources.PrefabProvider = Levels.Prefab;
		string step = Environment.GetEnvironmentVariable("ARMOREDCAR_STEP");
		// Parsed with the invariant culture, so "0.02" works whatever the current culture is; an
		// unset or empty variable leaves Time.step as it is.
		if (!string.IsNullOrEmpty(step)) Time.step = float.Parse(step, CultureInfo.InvariantCulture);
		// Comes last, because loading level 0 calls the level names, builder and prefab provider
		// set above.
		Engine.LoadLevelNow(0);
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	// the element of that name on the screens of the level
	public static iGUIElement Element(string name)
	{
		foreach (iGUIRoot root in UnityEngine.Object.FindObjectsOfType<iGUIRoot>())
		{
			iGUIElement e = root[name];
			if (e != null) return e;
		}
		return null;
	}

	/// <summary>Runs one typed command; returns what it prints ("" for none, null for quit).</summary>
	public static string Run(string line)
	{
		// At most three parts: the command, an element name, and the rest kept whole, so "type
		// textfield2 hello there" gives w[2] = "hello there".
		string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with '#' print nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		// Looked up for every command with a second word, even when that word is a number as in
		// "frames 5"; those commands ignore the result.
		iGUIElement e = w.Length > 1 ? Element(w[1]) : null;
		switch (w[0])
		{
		case "quit":
			return null;
		case "frames":
			Frames(int.Parse(w[1]));
			return "";
		case "show":
			return Show();
		case "click":
			if (e == null) return "no element " + w[1];
			// The non-short-circuit | raises all three events even after one finds a handler; ran
			// is true if any of them did.
			bool ran = e.root.Raise(w[1], "ClickDown") | e.root.Raise(w[1], "Click") | e.root.Raise(w[1], "ClickUp");
			// One frame after the event lets the screen's Update react before the next command.
			Frames(1);
			return ran ? "" : w[1] + " does nothing";
		case "drag":
			if (!(e is iGUIIntHorizontalSlider)) return "no slider " + w[1];
			// A disabled or passive slider keeps its value and raises nothing.
			if (!e.enabled || e.passive) return w[1] + " does nothing";
			((iGUIIntHorizontalSlider)e).value = int.Parse(w[2]);
			e.root.Raise(w[1], "ValueChange");
			e.root.Raise(w[1], "DragEnd");
			Frames(1);
			return "";
		case "select":
			if (!(e is iGUIDropDownList)) return "no list " + w[1];
			if (!e.enabled || e.passive) return w[1] + " does nothing";
			((iGUIDropDownList)e).selectedIndex = int.Parse(w[2]);
			e.root.Raise(w[1], "ValueChange");
			Frames(1);
			return "";
		case "swipe":
			// a swipe of the gesture library: OnSwipe to the scene's objects
			SwipeInfo sw = new SwipeInfo { angle = float.Parse(w[1], CultureInfo.InvariantCulture) };
			foreach (GameObject g in Engine.Roots()) g.BroadcastMessage("OnSwipe", sw, SendMessageOptions.DontRequireReceiver);
			Frames(1);
			return "";
		case "touch":
			// a finger held on element X for N frames (the screen's own code tests where it touches)
			if (e == null) return "no element " + w[1];
			Rect r = e.getAbsoluteRect();
			// The rect's y counts from the top and mouse y from the bottom: with Screen.height 480
			// and a rect at y 100 with height 40, the mouse y is 480 - 120 = 360.
			Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
			Input.mouseButtons[0] = true;
			// The button stays down for N frames (1 without a count) and is released afterwards.
			Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
			Input.mouseButtons[0] = false;
			return "";
		case "type":
			if (!(e is iGUITextfield)) return "no text field " + w[1];
			((iGUITextfield)e).value = w.Length > 2 ? w[2] : "";
			e.root.Raise(w[1], "ValueChange");
			Frames(1);
			return "";
		}
		return "unknown command: " + line;
	}

	// enabled, and so is every container it lies in
	static bool Visible(iGUIElement x)
	{
		// Walks up the containers, so a single disabled ancestor hides the element.
		for (; x != null; x = x.container) if (!x.enabled) return false;
		return true;
	}

	public static string Show()
	{
		var sb = new StringBuilder();
		sb.AppendLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
		foreach (iGUIRoot root in UnityEngine.Object.FindObjectsOfType<iGUIRoot>())
		{
			var live = root.Elements.Where(Visible).ToList();
			// An exact type test lists plain iGUIContainer elements only, not types derived from
			// it.
			sb.AppendLine("containers: " + string.Join(" ", live.Where(x => x.GetType() == typeof(iGUIContainer)).Select(x => x.passive ? x.name + "(passive)" : x.name)));
			foreach (iGUIElement x in live)
				if ((x is iGUILabel || x is iGUIButton) && !string.IsNullOrEmpty(x.label.text))
					sb.AppendLine(x.name + ": " + x.label.text);
				else if (x is iGUIImage && x.opacity < 1)
					sb.AppendLine(x.name + ": opacity " + x.opacity.ToString("0.##", CultureInfo.InvariantCulture));
		}
		if (Application.lastOpenedURL != null) sb.AppendLine("opened " + Application.lastOpenedURL);
		if (AudioSource.lastOneShot != null) sb.AppendLine("sound " + AudioSource.lastOneShot.name);
		// TrimEnd drops the final line break.
		return sb.ToString().TrimEnd();
	}
}
