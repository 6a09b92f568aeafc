// Engine stand-in: small settings kept in a file of the persistent data folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		// Values are stored as "i:", "f:" or "s:" and the text; the file is read again when the folder changes.
		static Dictionary<string, string> Values
		{
			get
			{
				var f = Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.json");
				if (f != file)
				{
					file = f;
					values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static string Get(string key, string kind) { return Values.TryGetValue(key, out var v) && v.StartsWith(kind) ? v.Substring(2) : null; }
		static void Set(string key, string kind, string value) { Values[key] = kind + value; Save(); }

		public static int GetInt(string key) { var v = Get(key, "i:"); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { var v = Get(key, "f:"); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:", value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save() { var v = Values; File.WriteAllText(file, JsonSerializer.Serialize(v)); }
	}
}
