// Stand-in for Unity's runtime services: Time, Debug, Application, PlayerPrefs, Resources, TextAsset, Texture2D,
// the GUIStyle the iGUI elements carry and the HideInInspector attribute. Settings come from environment variables (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static partial class Time
	{
		/// <summary>The fixed step of one frame, in seconds (the player sets it).</summary>
		public static float step = 0.05f;
		public static float timeScale = 1f;
		/// <summary>
		/// Here deltaTime is the fixed step scaled by timeScale, unlike Unity, where it is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance() { time += deltaTime; frameCount++; }
		internal static void Reset() { time = 0; frameCount = 0; timeScale = 1; }
	}

	public static partial class Debug
	{
		/// <summary>Where the game's log lines go; null keeps them quiet.</summary>
		public static Action<string> Output = Environment.GetEnvironmentVariable("ARMOREDCAR_LOG") == "1" ? (Action<string>)Console.Error.WriteLine : null;
		public static void Log(object message) { if (Output != null) Output(message + ""); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate;
		/// <summary>The last URL the game opened (a store link, a page); the player reports it.</summary>
		public static string lastOpenedURL;
		public static bool quitRequested;

		/// <summary>
		/// This path comes from ARMOREDCAR_SAVE_DIR or a temp folder, and each read creates the
		/// folder, unlike Unity, which gives its own folder for each platform.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("ARMOREDCAR_SAVE_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "armoredcar-save");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation { frame = Time.frameCount }; }
		/// <summary>
		/// OpenURL only records the URL, unlike Unity, which opens it in the browser; Quit below
		/// likewise only sets a flag.
		/// </summary>
		public static void OpenURL(string url) { lastOpenedURL = url; }
		public static void Quit() { quitRequested = true; }
		public static void CaptureScreenshot(string file)
		{
			// no renderer: a blank placeholder picture
			File.WriteAllBytes(Path.IsPathRooted(file) ? file : Path.Combine(persistentDataPath, file), Texture2D.BlankPng);
		}
	}

	public static partial class PlayerPrefs
	{
		internal static PrefsFile file = new PrefsFile("playerprefs.txt");
		/// <summary>Reads the saves again from the save folder (a new start of the game).</summary>
		public static void Reload() { file.Reload(); PreviewLabs.PlayerPrefs.file.Reload(); }
		public static void SetString(string key, string v) { file.Set(key, v ?? ""); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return file.Get(key) ?? def; }
		public static bool HasKey(string key) { return file.Get(key) != null; }
		public static void Save() { file.Flush(); }
		internal static void Flush() { file.Flush(); PreviewLabs.PlayerPrefs.file.Flush(); }
	}

	/// <summary>Key-value saves in one file of the save folder, written at the end of a frame when changed.</summary>
	internal class PrefsFile
	{
		string fileName;
		Dictionary<string, string> values;
		bool dirty;
		public PrefsFile(string fileName) { this.fileName = fileName; }
		string FilePath { get { return Path.Combine(Application.persistentDataPath, fileName); } }
		Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int t = line.IndexOf('\t');
						if (t > 0) values[Uri.UnescapeDataString(line.Substring(0, t))] = Uri.UnescapeDataString(line.Substring(t + 1));
					}
				return values;
			}
		}
		public void Reload() { values = null; dirty = false; }
		public void Set(string key, string v) { Values[key] = v; dirty = true; }
		public string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }
		public void Flush()
		{
			if (!dirty || values == null) return;
			dirty = false;
			File.WriteAllLines(FilePath, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public partial class TextAsset : Object
	{
		public string text;
	}

	public partial class Texture : Object
	{
		public int width = 4, height = 4;
		public Vector2 texelSize { get { return new Vector2(1f / width, 1f / height); } }
	}

	public partial class Texture2D : Texture
	{
		internal static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Only checks that the data is not empty and leaves the size as it was, unlike Unity,
		/// which decodes the PNG or JPEG and resizes the texture.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public byte[] EncodeToPNG() { return BlankPng; }
	}
	public enum TextureFormat { RGB24, ARGB32, DXT1 }

	public static partial class Resources
	{
		/// <summary>Prefabs by path (the player's prefab table): a template object kept out of the scene.</summary>
		public static Func<string, GameObject> PrefabProvider;
		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// <summary>
		/// A path with no file or prefab gives a blank Texture2D here, unlike Unity, which returns
		/// null.
		/// </summary>
		public static Object Load(string path)
		{
			foreach (string ext in new[] { ".xml", ".txt", ".bytes", ".json" })
			{
				string f = Path.Combine(Folder, path + ext);
				if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			}
			GameObject prefab = PrefabProvider != null ? PrefabProvider(path) : null;
			if (prefab != null) return prefab;
			return new Texture2D { name = path };	// missing art: a blank placeholder
		}
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	public enum ScaleMode { ScaleToFit }
	public enum TextAnchor { UpperCenter, MiddleLeft, MiddleCenter, MiddleRight }
	public partial class GUIStyleState { public Texture2D background; }
	public partial class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), onHover = new GUIStyleState();
		public TextAnchor alignment;
	}
}
