// Stand-in for the PlayerPrefsX helper (outside code): int arrays kept in PlayerPrefs.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
	}

	/// <summary>An unsaved key gives size entries of defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		return PlayerPrefs.HasKey(key) ? GetIntArray(key) : Enumerable.Repeat(defaultValue, size).ToArray();
	}
}
