// Stands in for the Unity engine: Application, Screen, PlayerPrefs (kept in a file), SystemInfo, QualitySettings,
// SleepTimeout and their enums. Paths and saved settings live in the Engine's DataFolder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }

		static string Folder(string name)
		{
			string path = Path.Combine(Engine.DataFolder, name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string loadedLevelName { get { return Engine.s_loadedLevel; } }

		// From the culture's English name: "Korean (Korea)" is Korean.
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				string english = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
				return Enum.TryParse(english, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.RequestScene(levelName);
		}

		// No browser here: the address goes to the log.
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.Quit();
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}

	public static class SystemInfo
	{
		// Stable for this machine and user.
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	// Saved to PlayerPrefs.json in the DataFolder on every change.
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_store;
		static string s_file;

		static Store Prefs
		{
			get
			{
				string file = Path.Combine(Engine.DataFolder, "PlayerPrefs.json");
				if (s_store == null || s_file != file)
				{
					s_file = file;
					s_store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				}
				return s_store;
			}
		}

		internal static void Forget()
		{
			s_store = null;
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(s_file));
			File.WriteAllText(s_file, JsonSerializer.Serialize(s_store));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Prefs.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs.strings.Remove(key);
			Prefs.ints[key] = value;
			Save();
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Prefs.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs.ints.Remove(key);
			Prefs.strings[key] = value;
			Save();
		}

		public static void DeleteKey(string key)
		{
			Prefs.ints.Remove(key);
			Prefs.strings.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.ints.Clear();
			Prefs.strings.Clear();
			Save();
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}
}
