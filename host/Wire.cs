// The host's stand-in for what a Unity scene file holds: it adds a script to an object and wires
// each public reference the scene would have set and the builder left unset, with a blank
// placeholder named after the field (art, sounds and materials are blank; a placeholder
// object has a sprite and a text label, either of which the scripts may read).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Wire
{
	/// <summary>Array lengths by "Type.field"; an array not listed stays empty.</summary>
	public static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>();
	/// <summary>"Type.field" GameObject references that are prefabs (kept out of the scene).</summary>
	public static readonly HashSet<string> Prefabs = new HashSet<string>();

	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>An object with a text label, as TextMesh objects are in the scenes.</summary>
	public static TextMesh Text(string name, Transform parent = null, string text = "")
	{
		TextMesh t = Obj(name, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	public static T Add<T>(GameObject go) where T : Component { return (T)Add(go, typeof(T)); }

	public static Component Add(GameObject go, Type type)
	{
		Component c = go.GetComponent(type) ?? go.AddComponent(type);
		Fill(c);
		return c;
	}

	/// <summary>Wires every unset public reference of c.</summary>
	public static void Fill(Component c)
	{
		for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				object v = f.GetValue(c);
				if (v is Array && ((Array)v).Length > 0 || v != null && !(v is Array)) continue;
				if (f.FieldType.IsArray)
				{
					int n;
					Sizes.TryGetValue(t.Name + "." + f.Name, out n);
					if (n == 0 && v != null) continue;
					Array a = Array.CreateInstance(f.FieldType.GetElementType(), n);
					for (int i = 0; i < n; i++)
					{
						object e = Make(f.GetElementType(), f.Name + i, c.transform, t.Name + "." + f.Name);
						if (e != null) a.SetValue(e, i);
					}
					f.SetValue(c, a);
				}
				else f.SetValue(c, Make(f.FieldType, f.Name, c.transform, t.Name + "." + f.Name));
			}
	}

	static Type GetElementType(this FieldInfo f) { return f.FieldType.GetElementType(); }

	static object Make(Type type, string name, Transform parent, string key)
	{
		if (type == typeof(GameObject))
		{
			GameObject go = Prefabs.Contains(key) ? Runtime.Prefab(Obj(name)) : Obj(name, parent);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<TextMesh>();
			return go;
		}
		if (type == typeof(Transform)) return Obj(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Add(Obj(name, parent), type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}
}
