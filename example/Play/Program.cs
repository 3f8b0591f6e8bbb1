// The start: the host's part in a console. It starts in the menu and reads one command a line:
// taps (SendMessage), the joystick, contacts and time; after each it prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed at start, after a command that Run does not know, and when a command has too few
	/// words or an unreadable number.
	/// </summary>
	const string Help = "commands: tap OBJECT MESSAGE [ARG] | stick X Y | touch A B | leave A B | wait SECONDS | show | quit";

	public static void Main()
	{
		Console.WriteLine("Saved progress: " + Application.persistentDataPath);
		Console.WriteLine(Help);
		// The scenes are registered before the first load, so that "Menu" and the names the
		// scripts load later each have a builder.
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Frame();
		string scene = Engine.sceneName;
		Console.WriteLine("== scene " + scene);
		HashSet<string> shown = Snapshot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A count of 4 keeps the rest of the line in the last word, so "tap Panel SetText
			// hello world" gives tap, Panel, SetText and "hello world".
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit")
				break;
			try
			{
				if (!Run(words))
					Console.WriteLine(Help);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine(Help);
			}
			HashSet<string> now = Snapshot();
			// After a scene change only the new name is printed, not a list of differences;
			// otherwise an entry whose text changed shows as one - line and one + line.
			if (Engine.sceneName != scene)
			{
				scene = Engine.sceneName;
				Console.WriteLine("== scene " + scene);
			}
			else
			{
				foreach (string gone in shown.Except(now))
					Console.WriteLine("  - " + gone);
				foreach (string added in now.Except(shown))
					Console.WriteLine("  + " + added);
			}
			shown = now;
		}
	}

	/// <summary>
	/// Returns false only for an unknown command; a known one returns true even when its object is
	/// missing.
	/// </summary>
	static bool Run(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				GameObject target = Find(words[1]);
				if (target)
					target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				Engine.Frame();
				return true;
			case "stick":
				CNJoystick joystick = UnityEngine.Object.FindObjectOfType<CNJoystick>();
				if (joystick)
					joystick.Touch(Number(words[1]), Number(words[2]));
				else
					Console.WriteLine("no joystick");
				Engine.Frame();
				return true;
			case "touch":
			case "leave":
				GameObject a = Find(words[1]), b = Find(words[2]);
				if (a && b)
					Engine.Touch(a, b, words[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit");
				Engine.Frame();
				return true;
			case "wait":
				Engine.Run(Number(words[1]));
				return true;
			case "show":
				foreach (string entry in Snapshot().OrderBy(entry => entry))
					Console.WriteLine("  " + entry);
				// Energy is read with the same default as EnergyManager, and the stars figure adds
				// level 1's three slots, so it runs from 0 to 3.
				Console.WriteLine("  saved: escape level " + PreferenceManager.getEscapeLevel() + ", riot level " + PreferenceManager.getRiotLevel()
					+ ", cash " + PreferenceManager.getPlayerCash() + ", energy " + PlayerPrefs.GetInt("Energy", EnergyManager.MaxEnergy)
					+ ", stars of level 1 " + (PreferenceManager.getLevelStars(1, 1) + PreferenceManager.getLevelStars(1, 2) + PreferenceManager.getLevelStars(1, 3)));
				return true;
		}
		return false;
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same on every locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>The active object of that name, else any.</summary>
	static GameObject Find(string name)
	{
		List<GameObject> named = Engine.Objects.Where(go => go.name == name).ToList();
		// An inactive object is returned only when no object of that name is active.
		GameObject found = named.FirstOrDefault(go => go.activeInHierarchy) ?? named.FirstOrDefault();
		if (!found)
			Console.WriteLine("no object " + name);
		return found;
	}

	/// <summary>The active objects by path, with their texts and bar values.</summary>
	static HashSet<string> Snapshot()
	{
		HashSet<string> entries = new HashSet<string>();
		// Objects whose names start with "~" are left out.
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy && !go.name.StartsWith("~")))
		{
			string path = go.name;
			// The path is built outward from the object, giving for example HUD/HudItems/Cash.
			for (Transform parent = go.transform.parent; parent; parent = parent.parent)
				path = parent.name + "/" + path;
			TextMesh text = go.GetComponent<TextMesh>();
			tk2dUIProgressBar bar = go.GetComponent<tk2dUIProgressBar>();
			if (text)
				path += " \"" + text.text + "\"" + (text.color.Equals(Color.yellow) ? " yellow" : text.color.Equals(Color.red) ? " red" : "");
			if (bar)
				path += " " + bar.Value.ToString("0.00", CultureInfo.InvariantCulture);
			entries.Add(path);
		}
		return entries;
	}
}
