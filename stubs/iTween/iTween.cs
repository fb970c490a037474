// Stand-in for the iTween tweening library (outside code): moves, scales, rotates, fades and
// punches over "time" after "delay", loops ping-pong, and sends "oncomplete". Easing is linear.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutBounce, easeOutCubic, easeInOutBack, easeOutElastic, easeOutSine, easeOutQuad }
	/// <summary>
	/// iTween's own LoopType also has loop, which restarts from the beginning; only none and
	/// pingPong exist here.
	/// </summary>
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float elapsed, time, delay;
	bool running, local, forward = true;
	LoopType loop;
	Vector3 from, to;
	Vector3[] path;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "movefrom", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scalefrom", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, "rotatefrom", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateby", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fadefrom", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchscale", args); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punchposition", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents()) Destroy(t);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		if (target == null) return;
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		// A "speed" in args is ignored here, so the time stays 1, whereas iTween derives the
		// duration from the distance and that speed.
		t.time = Num("time", 1);
		t.delay = Num("delay", 0);
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		// iTween also accepts the loop type as a string and parses it, but here only an enum value
		// works, since the cast throws on a string.
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		float Num(string key, float d) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : d; }
		if (t.delay <= 0) t.Begin();
	}

	static float F(object v) { return Convert.ToSingle(v); }

	/// <summary>The axes named in args ("x", "y", "z" or the vector under key) applied over start.</summary>
	Vector3 Target(Vector3 start, string key, bool relative)
	{
		if (args.ContainsKey(key))
		{
			object v = args[key];
			return v is Transform ? ((Transform)v).position : (Vector3)v;
		}
		Vector3 r = start;
		if (args.ContainsKey("x")) r.x = F(args["x"]) + (relative ? start.x : 0);
		if (args.ContainsKey("y")) r.y = F(args["y"]) + (relative ? start.y : 0);
		if (args.ContainsKey("z")) r.z = F(args["z"]) + (relative ? start.z : 0);
		return r;
	}

	Vector3 Position { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }
	Vector3 Euler { get { return local ? transform.localEulerAngles : transform.eulerAngles; } set { if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

	void Begin()
	{
		running = true;
		foreach (iTween other in gameObject.GetComponents().Where(o => o != this && o.running && Group(o.kind) == Group(kind)))
			Destroy(other);
		switch (kind)
		{
			case "move": case "movefrom":
				from = Position;
				to = Target(from, "position", false);
				if (args.ContainsKey("path")) { path = (Vector3[])args["path"]; to = path[path.Length - 1]; }
				break;
			case "scale": case "scalefrom": from = transform.localScale; to = Target(from, "scale", false); break;
			case "rotate": case "rotatefrom":
				from = Euler;
				to = Target(from, "rotation", false);
				for (int i = 0; i < 3; i++) { float d = (to[i] - from[i]) % 360; if (d > 180) d -= 360; if (d < -180) d += 360; to[i] = from[i] + d; }
				break;
			case "rotateby": from = Euler; to = from + Target(Vector3.zero, "amount", false) * 360; break;
			case "fade": case "fadefrom":
				from = new Vector3(Alpha(), 0, 0);
				to = new Vector3(F(args.ContainsKey("alpha") ? args["alpha"] : args.ContainsKey("amount") ? args["amount"] : 0), 0, 0);
				break;
			case "punchscale": from = transform.localScale; to = Target(Vector3.zero, "amount", false); break;
			case "punchposition": from = Position; to = Target(Vector3.zero, "amount", false); break;
		}
		if (kind.EndsWith("from")) { Vector3 s = from; from = to; to = s; Apply(0); }
	}

	static string Group(string kind) { return kind.Replace("from", "").Replace("by", "").Replace("to", ""); }

	float Alpha()
	{
		Renderer r = GetComponent<Renderer>();
		if (r != null) return r.material.color.a;
		GUITexture g = GetComponent<GUITexture>();
		if (g != null) return g.color.a;
		TextMesh m = GetComponent<TextMesh>();
		return m != null ? m.color.a : 1;
	}

	void SetAlpha(float a)
	{
		foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>()) { Color c = r.material.color; c.a = a; r.material.color = c; }
		foreach (GUITexture g in gameObject.GetComponentsInChildren<GUITexture>()) g.color.a = a;
		foreach (TextMesh m in gameObject.GetComponentsInChildren<TextMesh>()) m.color.a = a;
	}

	void Apply(float p)
	{
		Vector3 v = Vector3.LerpUnclamped(from, to, p);
		switch (Group(kind))
		{
			case "move":
				if (path == null) Position = v;
				else
				{
					// The path is followed in straight segments between its points, whereas iTween
					// moves along a smooth curve through them.
					float s = p * (path.Length - 1);
					int i = Math.Min((int)s, path.Length - 2);
					Position = Vector3.LerpUnclamped(path[i], path[i + 1], s - i);
				}
				break;
			case "scale": transform.localScale = v; break;
			case "rotate": case "rotateby": Euler = v; break;
			case "fade": SetAlpha(v.x); break;
			case "punchscale": transform.localScale = from + to * (float)Math.Sin(p * Math.PI * 4) * (1 - p); break;
			case "punchposition": Position = from + to * (float)Math.Sin(p * Math.PI * 4) * (1 - p); break;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed < delay) return;
			elapsed -= delay;
			Begin();
		}
		float p = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
		Apply(forward ? p : 1 - p);
		if (p < 1) return;
		if (loop == LoopType.none) Destroy(this);
		else { elapsed = 0; forward = !forward; }
		// Only oncomplete is sent here, whereas iTween also sends onstart and onupdate when those
		// keys are given.
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			if (args.ContainsKey("oncompleteparams")) target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
			else target.SendMessage((string)args["oncomplete"]);
		}
	}
}

static class iTweenComponents
{
	public static iTween[] GetComponents(this GameObject go) { return go.GetComponentsInChildren<iTween>(true).Where(t => t.gameObject == go).ToArray(); }
}
