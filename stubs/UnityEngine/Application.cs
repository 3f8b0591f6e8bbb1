// Stand-in for the game engine's application services, not the engine itself: the data folder,
// scene loading by name (Engine builds the scene), saved preferences in a file, and resources,
// whose missing art loads as a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "escape-game");

		/// <summary>The scene is cleared and built at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	/// <summary>Kept as key=value lines in prefs.txt under persistentDataPath, written on each set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }
		static Dictionary<string, string> Values {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}
		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>The game's art is not here: each path loads a blank object, outside the scene,
		/// to instantiate.</summary>
		public static Object Load(string path, Type type) {
			GameObject placeholder;
			if (!loaded.TryGetValue(path, out placeholder))
				loaded[path] = placeholder = new GameObject(Path.GetFileName(path), false);
			return placeholder;
		}
	}
}
