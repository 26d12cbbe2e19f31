// Stand-in for the iGUI library (the game's UI): elements keep their state; the layout comes from the scene, so
// iGUIRoot.Bind makes one element for each iGUI-typed field of a screen's code component, named after the field,
// and a click on element X calls the code's X_Click, X_ClickUp, X_ClickDown, X_ValueChange or X_DragEnd.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIContent
	{
		public string text = "";
	}

	public class iGUIElement : MonoBehaviour
	{
		public iGUIContent label = new iGUIContent();
		public bool passive;
		public float opacity = 1f;
		public Texture image;
		public ScaleMode scaleMode;
		public Color labelColor = Color.white;
		public GUIStyle style = new GUIStyle();
		public int layer;
		public Rect rect;
		public Vector2 position;
		public iGUIContainer container;
		public iGUIRoot root;

		public void setEnabled(bool value) { enabled = value; }
		public void setOpacity(float value) { opacity = value; }
		public void setPosition(Vector2 value) { position = value; rect.x = value.x; rect.y = value.y; }
		public void setScale(float value) { }
		public void setRotation(float value) { }
		public void setColor(Color value) { }
		public void setWidth(float value) { rect.width = value; }
		public void setHeight(float value) { rect.height = value; }
		// animations end at once: there is no renderer to show the steps
		public void fadeTo(float value, float time) { opacity = value; }
		public void scaleTo(float value, float time) { }
		public Rect getAbsoluteRect() { return rect; }
		public void focus() { }
		public void setDynamicFontSize(float value) { }
		public iGUITextureAnimation getTextureAnimation(string name) { return new iGUITextureAnimation(); }
	}

	public class iGUIContainer : iGUIElement
	{
		public iGUIElement[] items { get { return root == null ? new iGUIElement[0] : root.elements.Values.Where(e => e.container == this).ToArray(); } }
	}
	public class iGUIImage : iGUIElement { }
	public class iGUILabel : iGUIElement { }
	public class iGUIButton : iGUIElement { }
	public class iGUISwitch : iGUIElement { }
	public class iGUIProgressBar : iGUIElement { public float value; public float max = 100; }
	public class iGUITextfield : iGUIElement { public string value = ""; }
	public class iGUIScrollView : iGUIContainer { public iGUIElement[] allItems { get { return items; } } }
	public class iGUIDropDownList : iGUIElement
	{
		public int selectedIndex;
	}
	public class iGUIIntHorizontalSlider : iGUIElement
	{
		public int value, min = 1, max = 10;
		public void setValueSilent(int v) { value = v; }
	}
	public class iGUITextureAnimation
	{
		public void playFromStart() { }
		public void stop() { }
	}
	public class iGUIRoot : iGUIContainer
	{
		public bool dynamicFontResizing;
		internal Dictionary<string, iGUIElement> elements = new Dictionary<string, iGUIElement>();
		MonoBehaviour code;

		/// <summary>Makes the elements a screen's code component names (its iGUI-typed fields) under this root and binds them.</summary>
		public static iGUIRoot Bind(MonoBehaviour code)
		{
			var fields = code.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(f => typeof(iGUIElement).IsAssignableFrom(f.FieldType)).ToList();
			FieldInfo rootField = fields.FirstOrDefault(f => f.FieldType == typeof(iGUIRoot));
			GameObject go = new GameObject(rootField != null ? rootField.Name : "root");
			go.transform.parent = code.transform;
			iGUIRoot root = go.AddComponent<iGUIRoot>();
			root.code = code;
			root.root = root;
			foreach (FieldInfo f in fields)
			{
				if (f == rootField) { f.SetValue(f.IsStatic ? null : code, root); continue; }
				GameObject eg = new GameObject(f.Name);
				eg.transform.parent = go.transform;
				iGUIElement e = (iGUIElement)eg.AddComponent(f.FieldType);
				e.root = root;
				root.elements[f.Name] = e;
				f.SetValue(f.IsStatic ? null : code, e);
			}
			return root;
		}

		public iGUIElement this[string name] { get { iGUIElement e; return elements.TryGetValue(name, out e) ? e : null; } }
		public IEnumerable<iGUIElement> Elements { get { return elements.Values; } }

		/// <summary>A user action on an element: calls the code's X_Click, X_ClickUp, ... as iGUI does; false when nothing ran.</summary>
		public bool Raise(string name, string action)
		{
			iGUIElement e = this[name];
			if (e == null || !e.enabled || e.passive || !enabled) return false;
			for (iGUIContainer c = e.container; c != null; c = c.container)
				if (!c.enabled || c.passive) return false;	// a hidden or passive container holds its elements still
			MethodInfo mi = code.GetType().GetMethod(name + "_" + action, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi == null) return false;
			mi.Invoke(code, mi.GetParameters().Length == 0 ? null : new object[] { e });
			return true;
		}
	}
}
