// Stand-in for PreviewLabs.PlayerPrefs (a file-based replacement of Unity's PlayerPrefs): keys in a file of the save folder.
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		internal static PrefsFile file = new PrefsFile("previewlabs-prefs.txt");
		public static void SetInt(string key, int v) { file.Set(key, v.ToString()); }
		public static int GetInt(string key) { return file.GetInt(key, 0); }
		public static int GetInt(string key, int def) { return file.GetInt(key, def); }
		public static void SetString(string key, string v) { file.Set(key, v ?? ""); }
		public static string GetString(string key) { return file.Get(key) ?? ""; }
		public static bool HasKey(string key) { return file.Get(key) != null; }
		public static void Flush() { file.Flush(); }
	}
}
