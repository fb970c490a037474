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

	/// <summary>Runs frames for the given seconds.</summary>
	protected static void Wait(float seconds, float step = 0.05f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += step) Runtime.Step(step);
	}
}
