using System;
using System.Collections.Generic;
using System.IO;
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
		PlayerPrefs.DeleteAll();
		Runtime.Exceptions = 0;
		Runtime.Logged += Log.Add;
	}

	public void Dispose()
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
		for (int i = 0; i < 1000 && Application.loadedLevelName != until; i++) Runtime.Step(Program.Step);
		Assert.Equal(until, Application.loadedLevelName);
		Wait(0.1f);
	}

	/// <summary>A typed host command, as a player gives it.</summary>
	protected static string Do(string command) { return Commands.Run(command); }

	protected static GameObject Find(string name) { return Runtime.FindAny(name); }

	/// <summary>Runs frames for the given seconds.</summary>
	protected static void Wait(float seconds, float step = Program.Step)
	{
		for (float t = 0; t < seconds - 1e-4f; t += step) Runtime.Step(step);
	}
}
