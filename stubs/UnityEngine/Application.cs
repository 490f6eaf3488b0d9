// Stands in for Unity (UnityEngine.Application and PlayerPrefs): a plain stand-in for the engine, not the engine.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		// set by the host
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";

		// as Unity does, the scene ends at the end of the frame; two calls in one frame load once
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.levelToLoad = name;
		}
	}

	public static class PlayerPrefs
	{
		// a plain file in the working directory, read by the next run
		private const string FileName = "PlayerPrefs.txt";
		private static readonly Dictionary<string, int> prefs = Read();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pref in prefs)
				lines.Add(pref.Key + "=" + pref.Value);
			File.WriteAllLines(FileName, lines.ToArray());
		}

		private static Dictionary<string, int> Read()
		{
			Dictionary<string, int> read = new Dictionary<string, int>();
			if (File.Exists(FileName))
			{
				foreach (string line in File.ReadAllLines(FileName))
				{
					string[] pair = line.Split('=');
					read[pair[0]] = int.Parse(pair[1]);
				}
			}
			return read;
		}
	}
}
