// Stand-in for Unity's player loop: the scene's objects, the frame loop (Awake, OnEnable, Start, Update, LateUpdate,
// coroutines, OnDestroy), Destroy at the end of a frame and level loading through the player's level table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		static List<GameObject> roots = new List<GameObject>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static bool loading;
		internal static object pendingLevel;

		/// <summary>Builds the root objects of a level, by index and name (the player's level table).</summary>
		public static Action<int> LevelBuilder;
		/// <summary>Level names by index (the player's level table).</summary>
		public static string[] LevelNames = new string[0];

		internal static void Register(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
		internal static void Unregister(GameObject g) { roots.Remove(g); }
		internal static bool IsLive(GameObject g) { return !loading && !g.destroyed; }
		public static IEnumerable<GameObject> Roots() { return roots.Where(g => !g.destroyed).ToList(); }
		public static IEnumerable<GameObject> AllObjects() { return Roots().SelectMany(r => r.transform.SelfAndChildren()).Where(g => !g.destroyed).ToList(); }

		/// <summary>Forgets every object and state (a new run of the game, as a test starts one).</summary>
		public static void Reset()
		{
			foreach (GameObject g in roots.ToList()) DestroyNow(g);
			roots.Clear(); toDestroy.Clear(); pendingLevel = null;
			lock (later) later.Clear();
			Time.Reset();
			Application.loadedLevel = -1; Application.loadedLevelName = "";
		}

		/// <summary>Loads a level now: destroys the objects not kept, builds the level's objects and wakes them.</summary>
		public static void LoadLevelNow(int index)
		{
			foreach (GameObject g in roots.ToList()) if (!g.keepOnLoad) DestroyNow(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = index < LevelNames.Length ? LevelNames[index] : "";
			loading = true;
			try { if (LevelBuilder != null) LevelBuilder(index); }
			finally { loading = false; }
			foreach (GameObject g in AllObjects()) g.WakeUp();
			foreach (GameObject g in roots.Where(r => r.keepOnLoad).ToList())
				foreach (GameObject c in g.transform.SelfAndChildren())
					foreach (MonoBehaviour m in c.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnLevelWasLoaded", index);
		}

		/// <summary>Makes a prefab: an object kept out of the scene, whose components wake only in its copies.</summary>
		public static GameObject MakePrefab(Func<GameObject> make)
		{
			bool was = loading;
			loading = true;
			try
			{
				GameObject g = make();
				Unregister(g);
				return g;
			}
			finally { loading = was; }
		}

		internal static int LevelIndex(object level)
		{
			if (level is int) return (int)level;
			return Array.IndexOf(LevelNames, (string)level);
		}

		static List<Action> later = new List<Action>();
		/// <summary>Runs an action at the start of the next frame, on the game's thread (stand-ins' callbacks).</summary>
		public static void Later(Action a) { lock (later) later.Add(a); }

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.Advance();
			List<Action> now;
			lock (later) { now = later.ToList(); later.Clear(); }
			foreach (Action a in now) a();
			Loopback.Pump();	// what the network links received, on the game's thread (Loopback.cs)
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour m in live)
				if (!m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "Update");
			foreach (MonoBehaviour m in Behaviours())
				if (m.gameObject.activeInHierarchy && !m.destroyed)
					foreach (Coroutine c in m.routines.ToList()) if (!c.done && m.routines.Contains(c)) c.Step();
			// Bodies move once per frame here, after Update and coroutines; Unity steps physics in
			// fixed steps before Update.
			foreach (GameObject g in AllObjects()) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Move();
			foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "LateUpdate");
			foreach (MonoBehaviour m in Behaviours()) m.routines.RemoveAll(c => c.done);
			EndOfFrame();
		}

		static bool Runs(MonoBehaviour m) { return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy && m.started; }
		static List<MonoBehaviour> Behaviours()
		{
			return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed).ToList();
		}

		static void EndOfFrame()
		{
			foreach (var d in toDestroy.ToList())
				if (d.Value <= Time.time) { toDestroy.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				int index = LevelIndex(pendingLevel);
				pendingLevel = null;
				if (index >= 0) LoadLevelNow(index); else Debug.LogError("no level " + pendingLevel);
			}
			PlayerPrefs.Flush();
		}

		internal static void QueueDestroy(Object o, float t) { if (o) toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (GameObject c in g.transform.SelfAndChildren().ToList())
				{
					// Only OnDestroy is called here; Unity first calls OnDisable on the enabled
					// behaviours of an active object.
					foreach (MonoBehaviour m in c.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnDestroy");
					foreach (Component k in c.components) k.destroyed = true;
					c.destroyed = true;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				roots.Remove(g);
				return;
			}
			Component comp = (Component)o;
			// Here a Transform takes its whole object with it; Unity refuses to destroy a
			// Transform and logs an error.
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			if (comp is MonoBehaviour) Call((MonoBehaviour)comp, "OnDestroy");
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo Find(Type t, string name)
		{
			string key = t.FullName + ":" + name;
			MethodInfo mi;
			if (methods.TryGetValue(key, out mi)) return mi;
			for (Type b = t; b != null && mi == null; b = b.BaseType)
				mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = mi;
			return mi;
		}
		/// <summary>Calls a message method by name, as Unity does; false when the object has none.</summary>
		public static bool Call(MonoBehaviour m, string name, object value = null)
		{
			MethodInfo mi = Find(m.GetType(), name);
			if (mi == null) return false;
			object r = mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { value });
			if (r is IEnumerator) m.StartCoroutine((IEnumerator)r);
			return true;
		}
	}

	/// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
	public partial class Coroutine : YieldInstruction
	{
		internal bool done;
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;

		internal Coroutine(IEnumerator routine)
		{
			stack.Push(routine);
		}

		bool Waits()
		{
			if (waiting == null) return false;
			if (waiting is WaitForSeconds) return ((WaitForSeconds)waiting).until > Time.time;
			if (waiting is Coroutine) return !((Coroutine)waiting).done;
			if (waiting is IAsync) return !((IAsync)waiting).isDone;
			return false;
		}

		internal void Step()
		{
			if (done || Waits()) return;
			waiting = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) ((WaitForSeconds)y).until = Time.time + ((WaitForSeconds)y).seconds;
				waiting = y;
				return;
			}
			done = true;
		}
	}

	public interface IAsync { bool isDone { get; } }
	public partial class YieldInstruction { }
	public partial class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public partial class AsyncOperation : YieldInstruction, IAsync
	{
		internal int frame;
		public bool isDone { get { return Engine.pendingLevel == null && Time.frameCount > frame; } }
		/// <summary>
		/// Progress here is only 0 or 1; Unity reports values in between while a level loads.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
	}
}
