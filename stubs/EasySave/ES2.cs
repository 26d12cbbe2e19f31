// Stand-in for Easy Save 2 (ES2): values saved under a name as files in the save folder.
using System;
using System.IO;
using UnityEngine;

public static class ES2
{
	static string PathOf(string name) { return Path.Combine(Application.persistentDataPath, "es2-" + Uri.EscapeDataString(name)); }
	public static void Save<T>(T value, string name) { File.WriteAllText(PathOf(name), Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); }
	public static bool Exists(string name) { return File.Exists(PathOf(name)); }
	public static T Load<T>(string name) { return (T)Convert.ChangeType(File.ReadAllText(PathOf(name)), typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
}
