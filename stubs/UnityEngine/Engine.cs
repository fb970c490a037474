// Stand-in for the Unity engine (UnityEngine.dll): time, input, screen, logs, saves, assets and
// the built-in components. Nothing is drawn or played; each keeps the state the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
		public static int frameCount;
	}

	public enum KeyCode { None, A, Escape }

	/// <summary>The host feeds the mouse and keys; "down", "up", keys and mouse axes last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Press(Vector3 at) { mousePosition = at; down = true; }
		public static void Release() { up = true; }
		/// <summary>The mouse moves: "Mouse X" and "Mouse Y" give the move, a tenth a pixel, as Unity's do.</summary>
		public static void Move(Vector3 to)
		{
			axes["Mouse X"] = (to.x - mousePosition.x) * 0.1f;
			axes["Mouse Y"] = (to.y - mousePosition.y) * 0.1f;
			mousePosition = to;
		}
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		internal static void EndFrame() { down = up = false; keysDown.Clear(); axes.Clear(); }

		/// <summary>
		/// Only button 0 is ever reported, so any other button number gives false, where Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// An axis name that was not moved this frame, or was never defined, gives 0; Unity throws
		/// an ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors go out as plain log lines with no level, unlike Unity, which marks
		/// them as warnings and errors.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		/// <summary>The save folder: FARM_SAVE_DIR, else "save" beside the program.</summary>
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("FARM_SAVE_DIR") ?? Path.Combine(AppContext.BaseDirectory, "save"); }
		}
		public static void LoadLevel(string name) { Runtime.LoadLevel(name); }
		public static void Quit() { PlayerPrefs.Save(); Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the address; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	/// <summary>Kept in playerprefs.json in Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;
		static string storeFile;
		static bool dirty;
		static string File { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		/// <summary>Read from the save folder, again when the folder changes.</summary>
		static Store S
		{
			get
			{
				if (store == null || storeFile != File)
				{
					storeFile = File;
					store = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(File)) : new Store();
				}
				return store;
			}
		}

		static T Get<T>(Dictionary<string, T> d, string key, T defaultValue) { T v; return d.TryGetValue(key, out v) ? v : defaultValue; }
		static void Set<T>(Dictionary<string, T> d, string key, T value)
		{
			S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key);
			d[key] = value;
			dirty = true;
		}

		public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { dirty |= S.ints.Remove(key) | S.floats.Remove(key) | S.strings.Remove(key); }
		public static void DeleteAll() { store = new Store(); storeFile = File; dirty = true; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(S.ints, key, defaultValue); }
		public static void SetInt(string key, int value) { Set(S.ints, key, value); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(S.floats, key, defaultValue); }
		public static void SetFloat(string key, float value) { Set(S.floats, key, value); }
		public static string GetString(string key, string defaultValue = "") { return Get(S.strings, key, defaultValue); }
		public static void SetString(string key, string value) { Set(S.strings, key, value); }
		public static void Save()
		{
			if (!dirty) return;
			Directory.CreateDirectory(Path.GetDirectoryName(storeFile));
			System.IO.File.WriteAllText(storeFile, JsonSerializer.Serialize(store));
			dirty = false;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Loads text assets from the Resources folder beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			// Only TextAsset loads: any other type gives null here, where Unity also loads
			// sprites, textures, audio and prefabs from Resources.
			if (file == null || typeof(T) != typeof(TextAsset)) return null;
			return (T)(Object)new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
		}
		/// <summary>
		/// Does nothing and returns nothing; Unity frees unreferenced assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET; error is set when it fails.</summary>
	public class WWW
	{
		public readonly string url;
		public string error, text = string.Empty;
		public Texture2D texture;
		volatile bool done;
		public bool isDone { get { return done; } }

		public WWW(string url)
		{
			this.url = url;
			// A client per request, so the proxy setting of the moment applies.
			HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			client.GetAsync(url).ContinueWith(t =>
			{
				try
				{
					var r = t.Result;
					byte[] body = r.Content.ReadAsByteArrayAsync().Result;
					text = System.Text.Encoding.UTF8.GetString(body);
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
					else texture = new Texture2D { name = url, bytes = body };
				}
				catch (Exception e) { error = (e.InnerException ?? e).Message; }
				client.Dispose();
				done = true;
			});
		}
	}

	[AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type type) { this.type = type; } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	// ---- assets ----

	public class Texture : Object { }
	public class Texture2D : Texture { public byte[] bytes; }
	public class Sprite : Object { }
	public class AudioClip : Object { public float length = 1; }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	// ---- components ----

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material { name = "Default-Material" };
		bool own;
		/// <summary>As in Unity, the first read gives this renderer its own copy of the material.</summary>
		public Material material
		{
			get
			{
				if (!own) { sharedMaterial = new Material { name = sharedMaterial.name, color = sharedMaterial.color, mainTexture = sharedMaterial.mainTexture }; own = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; own = false; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>Camera.main is the one tagged "MainCamera".</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				// Only the object being active is checked, not whether its Camera is enabled, and
				// if the first such tagged object has no Camera the result is null; Unity gives
				// the first enabled Camera tagged MainCamera.
				GameObject go = Runtime.FirstLive(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Rigidbody : Component { public bool freezeRotation; }

	/// <summary>Plays nothing; isPlaying lasts the clip's length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		float until = -1;
		public void Play() { Play(0); }
		public void Play(ulong delay) { until = clip == null ? -1 : loop ? float.MaxValue : Time.time + delay / 44100f + clip.length; }
		public void Stop() { until = -1; }
		public bool isPlaying { get { return enabled && Time.time < until; } }
	}

	/// <summary>
	/// A plain animation controller: it keeps the parameters the scripts set and walks through
	/// its states, stateLength seconds each, the last one staying.
	/// </summary>
	public class Animator : Behaviour
	{
		public string[] states = { "Entry" };
		public float stateLength = 1;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		float since = -1;
		public void SetInteger(string name, int value) { parameters[name] = value; Begin(); }
		public void SetBool(string name, bool value) { parameters[name] = value; Begin(); }
		void Begin() { if (since < 0) since = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			int i = since < 0 || !enabled ? 0 : (int)((Time.time - since) / stateLength);
			return new AnimatorStateInfo(states[Math.Min(i, states.Length - 1)]);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>Alive from Play for duration seconds; nothing is emitted.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		float until = -1;
		public void Play() { until = Time.time + duration; }
		public bool IsAlive(bool withChildren)
		{
			bool alive = Time.time < until;
			if (withChildren) alive |= gameObject.GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false));
			return alive;
		}
	}
}

namespace UnityEngine.UI { }
namespace UnityEngine.iOS { }
