// Drives the player's own scenes through the engine stand-in, as a player would: clicks, keys,
// touches and time. Each test starts from cleared PlayerPrefs and a reloaded Storage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest : IDisposable
{
	static PlayTest()
	{
		Scenes.Register();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "playtest-prefs-" + Environment.ProcessId + ".txt");
		PlayerPrefs.DeleteAll();
		initial = new[] { typeof(Storage), typeof(GameFunctions), typeof(BallBehaviour) }
			.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Select(f => (f, f.GetValue(null))).ToList();
	}

	/// <summary>The game's static state as it starts, put back before each test.</summary>
	static readonly List<(FieldInfo, object)> initial;

	protected PlayTest()
	{
		PlayerPrefs.DeleteAll();
		Engine.Reset();
		foreach (var (field, value) in initial) field.SetValue(null, value is Array array ? array.Clone() : value);
		Storage.Load();
		GPServices.GPServicesInstance.UnlockedAchievements.Clear();
		UnityEngine.Random.InitState(1);
	}

	/// <summary>No script may have thrown.</summary>
	public void Dispose() => Assert.Empty(Engine.Errors);

	protected static void Load(int scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}
	protected static void Wait(float seconds) => Engine.RunFor(seconds);
	protected static void Click(string name) => Assert.True(Engine.Click(name), "no button " + name);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
	protected static bool Logged(string line) => Engine.LogLines.Contains(line);
	protected static bool Shown(string name) => Find(name) is GameObject o && Engine.Shown(o);
	protected static Transform Orange => GameFunctions.Orange.transform;
	protected static int Loads(int scene) => Engine.LogLines.FindAll(l => l == "scene " + scene).Count;

	protected static void Tap()
	{
		Input.SetTouch(100);
		Wait(0.1f);
		Input.SetTouch(null);
	}

	/// <summary>Opens a level from level select (unlocked, through its goals and the loading screen),
	/// dismisses the first-play tutorial and waits until the orange rolls.</summary>
	protected static void PlayLevel(int level)
	{
		for (int i = 0; i < level; i++) Storage.UnlockedLvlsAr[i] = true;
		Load(2);
		Find("Menu").GetComponent<MenuButtons>().ShowGoal(level);
		Wait(0.5f);
		if (Shown("Play Level")) Click("Play Level");
		Wait(1.2f);
		Tap();
		Wait(1.3f);
		Assert.Equal(level + 3, Engine.SceneIndex);
		Wait(0.1f);
		if (Shown("Continue")) Click("Continue");
		Wait(3.1f);
	}

	/// <summary>A seed whose draws after the loading hint's, the box's Random.Range(1, 20) and (1, 4), pass the test.</summary>
	protected static void SeedBox(Func<int, int, bool> draws) => UnityEngine.Random.InitState(Enumerable.Range(0, 1000).First(s =>
	{
		var r = new System.Random(s);
		r.Next(0, 7);
		return draws(r.Next(1, 20), r.Next(1, 4));
	}));

	protected static Rigidbody Body => GameFunctions.Orange.GetComponent<Rigidbody>();

	protected static void RollTo(float z)
	{
		for (int i = 0; i < 5000 && GameFunctions.Orange && GameFunctions.Orange.activeInHierarchy && Orange.position.z < z; i++) Engine.Frame();
	}

	/// <summary>Holds the key toward the hazard's lane from 0.75 s before the orange reaches it.</summary>
	protected static void SteerInto(string name)
	{
		var hazard = Find(name).transform;
		float last = hazard.position.z;
		for (int i = 0; i < 5000; i++)
		{
			Engine.Frame();
			float closing = GameFunctions.Orange.GetComponent<Rigidbody>().velocity.z - (hazard.position.z - last) / Engine.FrameTime;
			last = hazard.position.z;
			if (closing > 0 && (hazard.position.z - Orange.position.z) / closing <= 0.75f) break;
		}
		string key = hazard.position.x < 0 ? "left" : "right";
		Input.SetKey(key, true);
		for (int i = 0; i < 500 && GameFunctions.Orange && Math.Abs(Orange.position.x) < Math.Abs(hazard.position.x) - 1; i++) Engine.Frame();
		Input.SetKey(key, false);
	}
}
