using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with its own save folder.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	readonly string dir = Path.Combine(Path.GetTempPath(), "farmtest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("FARM_SAVE_DIR", dir);
		Runtime.Reset();
		FreshStatics();
		PlayerPrefs.DeleteAll();
		Runtime.Logged += Log.Add;
	}

	static Dictionary<FieldInfo, object> initial;

	/// <summary>
	/// Each test's game starts as a new process would: every static of the game and its
	/// stand-ins back at its first value, kept collections emptied.
	/// </summary>
	static void FreshStatics()
	{
		var fields = typeof(onMouseDownFun).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral).ToList();
		if (initial == null) initial = fields.Where(f => !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));
		foreach (var f in initial) f.Key.SetValue(null, Copy(f.Value));
		foreach (var f in fields.Where(f => f.IsInitOnly && f.DeclaringType.Namespace != "UnityEngine"))
			(f.GetValue(null) as System.Collections.IDictionary)?.Clear();
		foreach (var f in fields.Where(f => f.IsInitOnly && f.GetValue(null) is HashSet<string>))
			((HashSet<string>)f.GetValue(null)).Clear();
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is System.Collections.IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	public virtual void Dispose()
	{
		Runtime.Logged -= Log.Add;
		Runtime.Reset();
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	/// <summary>Starts the game as the host does and runs it to the given scene.</summary>
	protected static void StartGame(string until = "farm_menu")
	{
		Scenes.Register();
		Application.LoadLevel(Scenes.First);
		RunTo(until, 1000);
		Assert.Equal(until, Application.loadedLevelName);
		Wait(0.1f);
	}

	/// <summary>Opens the map as a player does, from the menu.</summary>
	protected static void OpenMap(bool seenHelp = true)
	{
		StartGame("gameConfigsDllJar");
		if (seenHelp) PlayerPrefs.SetInt(StoreManager.NewUSer_count, 1);
		Wait(5.5f);
		Do("click play_btn");
		RunTo("farm_levelselection");
		Wait(2.1f);
	}

	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	protected static bool Active(string name) { return Find(name).activeInHierarchy; }

	/// <summary>Opens level n from the map through its target board and TR_Play.</summary>
	protected static void PlayLevel(int n)
	{
		Tap("Level" + n);
		Wait(1.2f);
		Tap("TR_Play");
		RunTo("InGame");
		Wait(0.5f);
	}

	/// <summary>Runs frames until the scene is loaded (at most frames of them).</summary>
	protected static void RunTo(string scene, int frames = 500)
	{
		for (int i = 0; i < frames && Application.loadedLevelName != scene; i++) Runtime.Step(Program.Step);
	}

	/// <summary>A typed host command, as a player gives it.</summary>
	protected static string Do(string command) { return Commands.Run(command); }

	/// <summary>A tap, then time for it to act (buttons act 0.2 s later and take no tap for 0.3 s).</summary>
	protected static void Tap(string name) { Do("click " + name); Wait(0.4f); }

	protected static GameObject Find(string name) { return Runtime.FindAny(name); }

	/// <summary>No script threw (Unity would have logged and gone on).</summary>
	protected void NoExceptions()
	{
		Assert.True(Runtime.Exceptions == 0, string.Join("\n", Log.FindAll(l => l.Contains("Exception")).GetRange(0, System.Math.Min(2, Runtime.Exceptions))));
	}

	/// <summary>Runs frames for the given seconds.</summary>
	protected static void Wait(float seconds, float step = Program.Step)
	{
		for (float t = 0; t < seconds - 1e-4f; t += step) Runtime.Step(step);
	}
}
