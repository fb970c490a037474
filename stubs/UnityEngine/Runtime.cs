// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, Invoke, coroutines,
// Destroy, Instantiate and SendMessage. The console host (and the tests) drive it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Runtime
	{
		/// <summary>Scene builders by scene name; Application.LoadLevel runs them.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Every Debug.Log / print line goes here (the host prints them).</summary>
		public static event Action<string> Logged;
		/// <summary>Exceptions thrown by scripts, which Unity logs and survives.</summary>
		public static int Exceptions;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static int building;

		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

		static readonly object logLock = new object();
		internal static void Log(string line) { lock (logLock) Logged?.Invoke(line); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.isAsset).ToList(); }
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static GameObject FirstLive(Func<GameObject, bool> match) { return objects.FirstOrDefault(g => !g.destroyed && !g.isAsset && match(g)); }

		/// <summary>The first object of that name, active or not (for the host's "show").</summary>
		public static GameObject FindAny(string name) { return FirstLive(g => g.name == name); }

		/// <summary>Builds a scene the way the host's builders do: Awake and OnEnable run once it is built.</summary>
		public static void Build(Action builder) { main.Run(() => BuildNow(builder)); }

		static void BuildNow(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			foreach (GameObject go in Live()) Wake(go, true);
		}

		/// <summary>Makes an object a prefab: kept out of the scene until Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject go) { go.isAsset = true; return go; }

		/// <summary>
		/// Scripts run as tasks of this scheduler, so task continuations they ask for (Parse's
		/// ContinueWith) come back on the main thread at the next frame, as Unity's player loop
		/// hands them back.
		/// </summary>
		sealed class MainThread : TaskScheduler
		{
			readonly List<Task> queue = new List<Task>();
			protected override void QueueTask(Task task) { lock (queue) queue.Add(task); }
			protected override bool TryExecuteTaskInline(Task task, bool wasQueued) { return TryExecuteTask(task); }
			protected override IEnumerable<Task> GetScheduledTasks() { lock (queue) return queue.ToArray(); }
			public void Run(Action action) { new Task(action).RunSynchronously(this); }
			public void Drain()
			{
				Task[] due;
				lock (queue) { due = queue.ToArray(); queue.Clear(); }
				foreach (Task t in due) TryExecuteTask(t);
			}
		}
		static readonly MainThread main = new MainThread();

		/// <summary>Runs one frame: Start and Update, then Invoke, coroutines, task continuations, Destroy and a pending scene load.</summary>
		public static void Step(float deltaTime) { main.Run(() => Frame(deltaTime)); }

		static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (GameObject go in Live())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.destroyed || !mb.enabled || !go.activeInHierarchy) continue;
					if (!mb.started) { mb.started = true; Call(mb, "Start"); }
					if (!mb.destroyed && mb.enabled && go.activeInHierarchy) Call(mb, "Update");
				}
			foreach (Invocation inv in invokes.ToList())
			{
				if (inv.due > Time.time || !invokes.Contains(inv)) continue;
				if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
				if (!inv.owner.destroyed) Call(inv.owner, inv.method);
			}
			foreach (Coroutine co in coroutines.ToList()) if (Ready(co)) Advance(co);
			coroutines.RemoveAll(c => c.done);
			main.Drain();
			foreach (var d in destroys.ToList())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
			Input.EndFrame();
			// Prefs are saved at the end of every frame here, whereas Unity writes them to disk
			// only on PlayerPrefs.Save or when the application quits.
			PlayerPrefs.Save();
		}

		/// <summary>Destroys every object, kept ones too, and stops all timers: a fresh start for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			pendingScene = null;
			Application.loadedLevelName = string.Empty;
			Time.time = 0;
			Input.EndFrame();
		}

		internal static void LoadLevel(string name) { pendingScene = name; }

		static void LoadNow(string name)
		{
			Action builder;
			if (!Scenes.TryGetValue(name, out builder)) { Debug.LogError("Scene '" + name + "' couldn't be loaded."); return; }
			foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.persistent)) DestroyNow(go);
			Application.loadedLevelName = name;
			BuildNow(builder);
		}

		// ---- lifecycle ----

		/// <summary>Awake (once) and OnEnable for the scripts of an object that is active; onlyNew: only scripts not yet awake.</summary>
		static void Wake(GameObject go, bool onlyNew = false)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed || onlyNew && mb.awoken) continue;
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.enabled && go.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform) foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (building > 0 || wasActive == go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go).ToList())
			{
				if (wasActive) Disable(g);
				else if (g.activeInHierarchy) Wake(g);
			}
		}

		static void Disable(GameObject g)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				StopCoroutines(mb);
				if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || building > 0 || !mb.awoken || !b.gameObject.activeInHierarchy) return;
			// Turning a script off here also stops its coroutines, whereas in Unity setting
			// enabled to false leaves them running, and only deactivating the object or destroying
			// the script stops them.
			if (b.enabled) Call(mb, "OnEnable");
			else { StopCoroutines(mb); Call(mb, "OnDisable"); }
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(req.type) == null) AddComponent(go, req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && building == 0 && go.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
			}
			return c;
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator) return mb.StartCoroutine((IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { Fail(e.InnerException); }
			return null;
		}

		static void Fail(Exception e)
		{
			Exceptions++;
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Calls a message such as Start or OnMouseDown if the script has it.</summary>
		static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m != null) Run(mb, m, null);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool withValue)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = (withValue ? FindMethod(mb.GetType(), name, 1) : null) ?? FindMethod(mb.GetType(), name, 0);
				if (m == null) continue;
				received = true;
				Run(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>A tap on an object: OnMouseDown, then OnMouseUpAsButton. A disabled collider takes no taps.</summary>
		public static bool Click(GameObject go)
		{
			bool clicked = false;
			main.Run(() => clicked = ClickNow(go));
			return clicked;
		}

		static bool ClickNow(GameObject go)
		{
			Collider col = go.GetComponent<Collider>();
			// An object with no collider still takes the tap here, whereas in Unity OnMouseDown
			// and OnMouseUpAsButton only reach an object whose collider is the nearest hit of a
			// ray from the camera through the pointer.
			if (!go.activeInHierarchy || (col != null && !col.enabled)) return false;
			// A tap lands only on what the main camera shows across the screen's width.
			Camera cam = Camera.main;
			if (cam != null && Math.Abs(go.transform.position.x - cam.transform.position.x) > cam.orthographicSize * Screen.width / Screen.height) return false;
			// Both messages go out in the same call here, whereas Unity sends OnMouseDown at the
			// press and OnMouseUpAsButton at the release, which can be frames later.
			foreach (string msg in new[] { "OnMouseDown", "OnMouseUpAsButton" })
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (!mb.destroyed && mb.enabled) Call(mb, msg);
			return true;
		}

		// ---- Invoke and coroutines ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb };
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == (object)mb)) co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.done) return false;
			if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return false; }
			if (co.lastFrame == Time.frameCount || co.wakeAt > Time.time) return false;
			WWW www = co.waitingOn as WWW;
			if (www != null && !www.isDone) return false;
			Coroutine inner = co.waitingOn as Coroutine;
			return inner == null || inner.done;
		}

		static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			co.waitingOn = null;
			co.wakeAt = 0;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(e); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.wakeAt = Time.time + ((WaitForSeconds)y).seconds;
				// Any yielded value other than an IEnumerator, a WaitForSeconds, a WWW or a
				// Coroutine just waits one frame here, whereas Unity resumes after
				// WaitForEndOfFrame at the end of the same frame.
				co.waitingOn = y;
				return;
			}
			co.done = true;
		}

		// ---- Destroy and Instantiate ----

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			Component c = obj as Component;
			if (c != null && !(c is Transform))
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				Forget(c);
				return;
			}
			GameObject go = c != null ? c.gameObject : (GameObject)obj;
			List<GameObject> tree = Tree(go).ToList();
			foreach (GameObject g in tree) if (g.activeInHierarchy) Disable(g);
			foreach (GameObject g in tree)
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken) Call(mb, "OnDestroy");
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component k in g.components) { k.destroyed = true; Forget(k); }
			}
			go.transform.Detach();
			objects.RemoveAll(g => g.destroyed);
		}

		static void Forget(Component c)
		{
			invokes.RemoveAll(i => i.owner == (object)c);
			foreach (Coroutine co in coroutines.Where(k => k.owner == (object)c)) co.done = true;
		}

		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(src, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			finally { building--; }
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = src.transform.position;
			copy.transform.localRotation = src.transform.rotation;
			foreach (GameObject g in Tree(copy).ToList()) Wake(g);
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in src.components.Where(k => !(k is Transform) && !k.destroyed))
			{
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				k.go = go;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in src.transform) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || !(f.IsPublic || t.Namespace == "UnityEngine" || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			Behaviour b = from as Behaviour;
			if (b != null) ((Behaviour)to).enabled = b.enabled;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) n.Add(Remap(item, map));
				return n;
			}
			// Other reference values are shared by the original and the copy, and public fields of
			// types Unity cannot serialize, such as a Dictionary, are copied too, whereas Unity
			// deep-copies serializable class instances and leaves unserializable fields at their
			// initial value.
			return v;
		}
	}
}
