using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no scene, fresh saved progress and the game's statics as at launch;
/// the start's scenes are registered.</summary>
public abstract class GameTest : IDisposable
{
	static readonly (FieldInfo, object)[] atLaunch = new[] { typeof(Constants), typeof(SwitchScreenScript), typeof(MoPubManager),
		typeof(CheckCollide), typeof(tutorialScripts), typeof(Controller3DExample), typeof(LevelButtonController) }
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly).Select(field => (field, field.GetValue(null))).ToArray();

	protected GameTest()
	{
		Engine.Reset(Directory.CreateTempSubdirectory().FullName);
		foreach ((FieldInfo field, object value) in atLaunch)
			field.SetValue(null, value);
		Scenes.Register();
	}

	public void Dispose() { Directory.Delete(Application.persistentDataPath, true); }

	protected static GameObject Find(string name) { return Engine.Objects.First(go => go.name == name); }
	protected static T Find<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static GameObject Child(string parent, string name)
	{
		Transform t = Find(parent).transform;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == name)
				return t.GetChild(i).gameObject;
		return null;
	}
	protected static GameObject Make(string name, string tag = null, GameObject parent = null) { return Scenes.Make(name, parent, tag); }

	/// <summary>An object with a box collider, so that it can touch.</summary>
	protected static GameObject Body(string name, string tag = null, GameObject parent = null)
	{
		GameObject go = Make(name, tag, parent);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>The gameplay scene for Selected_Level, after its first frame.</summary>
	protected static HudScript Gameplay()
	{
		Engine.LoadScene("School escape");
		Engine.Frame();
		return Find<HudScript>("HUD");
	}

	/// <summary>The gameplay scene with the mission begun.</summary>
	protected static HudScript Mission()
	{
		HudScript hud = Gameplay();
		hud.SendMessage("onMissionContinuePressed");
		return hud;
	}

	/// <summary>Asserts that the object has not moved after the next seconds.</summary>
	protected static void StaysPut(GameObject go, float seconds = 4)
	{
		Vector3 at = go.transform.position;
		Engine.Run(seconds);
		Assert.Equal(at, go.transform.position);
	}

	protected static Controller3DExample Player() { return Find<Controller3DExample>("Player"); }
	protected static Animator Anim(string name) { return Find<Animator>(name); }
}
