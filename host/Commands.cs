// The typed commands: what a player (and the device) does, handed to the engine and the game.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Parses with the invariant culture so "0.5" reads the same on any machine locale; a malformed
	/// number throws, and Program's loop prints the exception message with a "? " prefix instead of
	/// stopping.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Frames at the fixed step, each given a millisecond so network replies (WWW) can land.</summary>
	static void Frames(float seconds)
	{
		// Steps of Program.Step (0.02 s) until the requested time is covered; the 1e-4 slack stops
		// float drift from adding an extra frame, so "wait 0.1" runs 5 steps, not 6 when t ends
		// just under 0.1.
		for (float t = 0; t < seconds - 1e-4f; t += Program.Step)
		{
			Runtime.Step(Program.Step);
			System.Threading.Thread.Sleep(1);
		}
	}

	/// <summary>Runs one command and returns what it shows.</summary>
	public static string Run(string line)
	{
		// Program skips empty lines, so a[0] always exists here; a missing argument such as a[1]
		// throws IndexOutOfRangeException, which the caller reports.
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Everything after the command word, inner spaces kept, so names like "Back to Menu" reach
		// Find whole.
		string rest = line.Substring(a[0].Length).Trim();
		switch (a[0])
		{
			case "click":
				// Unity's GameObject.Find returns only active objects, hence the "no active
				// object" reply; "show" uses Runtime.FindAny instead.
				GameObject go = GameObject.Find(rest);
				if (go == null) return "no active object " + rest;
				if (!Runtime.Click(go)) return rest + " takes no taps";
				// One frame after the tap lets its effects run before the reply is printed.
				Runtime.Step(Program.Step);
				return "clicked " + rest;
			// Each pointer or key command feeds Input and then steps one frame; x and y come from
			// the second and third words, z is 0.
			case "press": Input.Press(new Vector3(F(a[1]), F(a[2]), 0)); Runtime.Step(Program.Step); return "pressed";
			case "move": Input.Move(new Vector3(F(a[1]), F(a[2]), 0)); Runtime.Step(Program.Step); return "moved";
			case "release": Input.Release(); Runtime.Step(Program.Step); return "released";
			// Case-insensitive, so "escape" matches KeyCode.Escape; an unknown key name throws
			// ArgumentException.
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Runtime.Step(Program.Step); return "key " + rest;
			case "wait": Frames(F(rest)); return "waited " + rest + " s";
			case "show": return Show(rest);
			case "prefs":
				string v = PlayerPrefs.GetString(rest, null);
				// A null from GetString means the key is missing or not a string; if the key
				// exists, an int lookup that does not return the int.MinValue sentinel is printed
				// as an int (a stored 3 gives "3"), otherwise the float is printed.
				if (v == null && PlayerPrefs.HasKey(rest)) v = PlayerPrefs.GetInt(rest, int.MinValue) != int.MinValue ? "" + PlayerPrefs.GetInt(rest) : "" + PlayerPrefs.GetFloat(rest);
				return rest + " = " + (v ?? "(none)");
			case "scene": return "scene " + Application.loadedLevelName;
			case "add":
				// The type name must be exact and namespace-qualified, and it is looked up in the
				// assembly holding onMouseDownFun; anything that is not a Component is refused.
				Type type = typeof(onMouseDownFun).Assembly.GetType(a[1]);
				if (type == null || !typeof(Component).IsAssignableFrom(type)) return "no script " + a[1];
				// The target is the rest of the line after the type name; an active object of that
				// name is reused, otherwise a new one is created.
				string name = line.Substring(line.IndexOf(a[1]) + a[1].Length).Trim();
				Runtime.Build(() => Scenes.Add(GameObject.Find(name) ?? Wire.Obj(name), type));
				return "added " + a[1] + " to " + name;
			case "swap":
				if (GameManager.mee == null) return "no board";
				// The four integers go to PlayerSwap in the order typed; a false result becomes
				// "swap refused".
				return GameManager.mee.PlayerSwap(int.Parse(a[1]), int.Parse(a[2]), int.Parse(a[3]), int.Parse(a[4])) ? "swapped" : "swap refused";
			case "score":
				if (GameManager.mee == null) return "no board";
				GameManager.mee.AddScore(int.Parse(rest));
				return "score " + GameManager.mee.score;
			case "push": Pushwoosh.Instance.Deliver(rest); return "pushed";
			case "type":
				if (gameConfigs.mee == null) return "no dialog";
				gameConfigs.mee.promoCodeEntered(rest);
				return "typed " + rest;
			default: return "unknown command " + a[0];
		}
	}

	static string Show(string name)
	{
		GameObject go = Runtime.FindAny(name);
		if (go == null) return "no object " + name;
		Transform t = go.transform;
		string s = name + ": active " + go.activeInHierarchy + (go.activeSelf ? "" : " (self off)") + ", position " + t.position
			+ ", scale " + t.localScale + ", angles " + t.eulerAngles;
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) s += ", text \"" + text.text + "\"";
		Renderer r = go.GetComponent<Renderer>();
		if (r != null) s += ", alpha " + r.material.color.a.ToString("F2");
		return s;
	}
}
