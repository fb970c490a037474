// The start: runs the game's scenes on the stand-in engine at a fixed step, reading one command a
// line from standard input and printing every log line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float Step = 0.02f;

	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Runtime.Logged += Console.WriteLine;
		Scenes.Register();
		Application.LoadLevel(Scenes.First);
		Runtime.Step(Step);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			try { Console.WriteLine(Commands.Run(line)); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}
}
