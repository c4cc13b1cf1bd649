// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file written through on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	/// <summary>Saved settings and progress. File: EngineHost.PlayerPrefsPath (env PLAYERPREFS_PATH, else playerprefs.json beside the program).</summary>
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true, NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
		static string path;
		static Store store;

		/// <summary>Setting it reloads from that file (null: the default path).</summary>
		internal static string FilePath
		{
			get { return path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.json"); }
			set
			{
				path = value;
				store = null;
			}
		}

		static Store Data
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), Options) : new Store();
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Data.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue; }

		/// <summary>
		/// Each setter and DeleteKey writes the whole file at once; Unity keeps changes in memory
		/// until Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value; Save(); }

		public static bool HasKey(string key) { return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key); }

		public static void DeleteKey(string key) { Remove(key); Save(); }

		public static void DeleteAll()
		{
			store = new Store();
			Save();
		}

		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, Options));
		}

		static void Remove(string key)
		{
			Data.Ints.Remove(key);
			Data.Floats.Remove(key);
			Data.Strings.Remove(key);
		}
	}
}
