// Stand-in for PreviewLabs.PlayerPrefs (a file-based replacement of Unity's PlayerPrefs): keys in a file of the save folder.
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		internal static PrefsFile file = new PrefsFile("previewlabs-prefs.txt");
		public static void SetInt(string key, int v) { file.Set(key, v.ToString()); }
		public static void Flush() { file.Flush(); }
	}
}
