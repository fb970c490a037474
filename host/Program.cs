// The start: runs the game's scenes on the stand-in engine, reading one command a line.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Runtime.Logged += Console.WriteLine;
		return 0;
	}
}
