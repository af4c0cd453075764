// Stand-in for the Unity engine (see README): saved settings, kept in memory and, when the start
// names a file, written to it as key=value lines.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('='))) {
					values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int number;
			return values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save()
		{
			if (file != null) {
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
			}
		}
	}
}
