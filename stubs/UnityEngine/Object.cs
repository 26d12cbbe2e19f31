// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Objects live in the scene that Engine runs; a destroyed or null object converts to false.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Object
	{
		string m_name;
		internal bool destroyed;
		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Returns only the name; Unity appends the type in parentheses, such as "Cube
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Engine.QueueDestroy(o, 0); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go) { go.transform.position = position; go.transform.rotation = rotation; }
			return o;
		}
		static Object Instantiate(Object original)
		{
			if (original is GameObject) return ((GameObject)original).Clone();
			if (original is Component) { Component c = (Component)original; return c.gameObject.Clone().GetComponent(c.GetType()); }
			// Any other kind of object comes back as the same instance; Unity's Instantiate
			// returns a copy of it.
			return original;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type t)
		{
			var r = new List<Object>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (t == typeof(GameObject)) r.Add(go);
				else r.AddRange(go.components.Where(t.IsInstanceOfType));
			}
			return r.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	public partial class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool m_active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(new Transform());
			Engine.Register(this);
		}
		public GameObject(string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (m_active == value) return;
			m_active = value;
			// When deactivating, the else branch calls OnDisable on every MonoBehaviour of this
			// object and all its children, including disabled ones and ones under an already
			// inactive child; Unity calls it only on enabled behaviours that were active.
			if (value) foreach (GameObject g in transform.SelfAndChildren()) g.WakeUp();
			else foreach (GameObject g in transform.SelfAndChildren()) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, "OnDisable");
		}
		internal void WakeUp()
		{
			if (!activeInHierarchy || !Engine.IsLive(this)) return;
			foreach (Component c in components.ToList())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null) continue;
				if (!m.awoken) { m.awoken = true; Engine.Call(m, "Awake"); }
				if (m.enabled && !m.destroyed) Engine.Call(m, "OnEnable");
			}
		}

		Component AddComponentInternal(Component c)
		{
			c.m_gameObject = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			AddComponentInternal(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && activeInHierarchy && Engine.IsLive(this))
			{
				m.awoken = true;
				Engine.Call(m, "Awake");
				if (m.enabled && !m.destroyed) Engine.Call(m, "OnEnable");
			}
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return transform.SelfAndChildren().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
		}
		public T[] GetComponents<T>() where T : class { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				found |= Engine.Call(m, method, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver on " + name);
		}
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			// options is ignored and each object is sent DontRequireReceiver, so no error is
			// logged when nothing receives the message, unlike Unity with RequireReceiver.
			foreach (GameObject g in transform.SelfAndChildren().ToList()) g.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] p = name.Trim('/').Split('/');
				GameObject root = Engine.Roots().FirstOrDefault(g => g.name == p[0] && g.activeInHierarchy);
				if (root == null) return null;
				Transform t = root.transform.Find(string.Join("/", p.Skip(1)));
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		// a copy of this object, its children and their components, with the public and private fields of the components copied
		internal GameObject Clone()
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = name + "(Clone)";
			foreach (GameObject g in copy.transform.SelfAndChildren().ToList()) g.WakeUp();
			return copy;
		}
		GameObject CloneTree(Dictionary<object, object> map)
		{
			GameObject g = (GameObject)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
			g.name = name; g.tag = tag; g.layer = layer; g.m_active = m_active;
			g.components = new List<Component>();
			map[this] = g;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				Component cc = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(c.GetType());
				cc.m_gameObject = g;
				g.components.Add(cc);
				map[c] = cc;
			}
			Transform t = g.transform;
			t.children = new List<Transform>();
			t.m_parent = null;
			Engine.Register(g);
			foreach (Transform child in transform.children)
			{
				GameObject cg = child.gameObject.CloneTree(map);
				cg.transform.m_parent = t;
				t.children.Add(cg.transform);
				Engine.Unregister(cg);
			}
			return g;
		}
		/// <summary>
		/// Every instance field is copied, private non-serialized ones too, and the copies come
		/// from GetUninitializedObject, so their constructors and field initializers never run;
		/// Unity's Instantiate copies only serialized fields into a constructed object.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (f.Name == "m_gameObject" || f.Name == "children" || f.Name == "m_parent") continue;
					object v = f.GetValue(from);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
					else if (v is IList && !(v is Array) && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), v);
					else if (v is Array) v = ((Array)v).Clone();
					f.SetValue(to, v);
				}
			if (to is MonoBehaviour) { ((MonoBehaviour)to).awoken = false; ((MonoBehaviour)to).started = false; ((MonoBehaviour)to).routines = new List<Coroutine>(); }
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public partial class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public Component GetComponent(Type t) { return m_gameObject.GetComponent(t); }
		public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public partial class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy) Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			routines.Add(c);
			c.Step();
			return c;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public partial class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// World position and rotation are kept, but localScale is left as it is, so
				// lossyScale can change; Unity's parent setter also adjusts the scale.
				Vector3 p = position; Quaternion r = rotation;
				if (m_parent != null) m_parent.children.Remove(this); else Engine.Unregister(gameObject);
				m_parent = value;
				if (value != null) value.children.Add(this); else Engine.Register(gameObject);
				position = p; rotation = r;
			}
		}
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == n);
				if (t == null) return null;
			}
			return t;
		}
		internal IEnumerable<GameObject> SelfAndChildren()
		{
			yield return gameObject;
			foreach (Transform c in children.ToList()) foreach (GameObject g in c.SelfAndChildren()) yield return g;
		}

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public void Rotate(Vector3 e) { localRotation = localRotation * Quaternion.Euler(e); }
		public void Rotate(Vector3 e, Space space) { if (space == Space.World) rotation = Quaternion.Euler(e) * rotation; else Rotate(e); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Vector3 p) { Vector3 d = p - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
	}

	/// <summary>
	/// Only World exists; Unity also has Space.Self, the default for Rotate.
	/// </summary>
	public enum Space { World }
}
