// A stand-in for the Unity engine: PlayerPrefs, held in memory, read at first use from PlayerPrefs.txt in
// the working folder and written back by Save, one "s" or "i", key and value a line, split by tabs.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, object> prefs;

		private static Dictionary<string, object> Prefs()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						prefs[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
					}
			}
			return prefs;
		}

		// A missing key, or one of the other type, reads as "" or 0.
		public static string GetString(string key)
		{
			object value;
			return Prefs().TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static int GetInt(string key)
		{
			object value;
			return Prefs().TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetString(string key, string value)
		{
			Prefs()[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Prefs()[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pref in Prefs())
				lines.Add((pref.Value is int ? "i" : "s") + "\t" + pref.Key + "\t" + pref.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, object>();
		}
	}
}
