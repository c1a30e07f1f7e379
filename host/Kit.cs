using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Small helpers that build prefabs in code the way the editor would hold them: named children,
/// NGUI buttons sending their name to the screen, labels, sprites, tweens and blank placeholders.
/// </summary>
public static class Kit
{
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	/// <summary>Forgets the prefabs of the previous world (Boot calls it after EngineHost.Reset).</summary>
	public static void Clear()
	{
		prefabs.Clear();
	}

	/// <summary>One prefab per key for the whole world, built on first use.</summary>
	public static GameObject Prefab(string key, Func<GameObject> build)
	{
		GameObject go;
		if (!prefabs.TryGetValue(key, out go) || go == null)
		{
			go = build();
			prefabs[key] = go;
		}
		return go;
	}

	/// <summary>The child at path "a/b/c" under parent, creating the missing steps.</summary>
	public static GameObject Child(GameObject parent, string path)
	{
		Transform cur = parent.transform;
		foreach (string part in path.Split('/'))
		{
			Transform next = cur.Find(part);
			if (next == null)
			{
				GameObject go = new GameObject(part);
				go.transform.parent = cur;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				next = go.transform;
			}
			cur = next;
		}
		return cur.gameObject;
	}

	public static T Add<T>(GameObject parent, string path) where T : Component
	{
		GameObject go = Child(parent, path);
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	/// <summary>A button as NGUI holds it: collider plus MyUIButton sending its name to the screen.</summary>
	public static MyUIButton Button(GameObject screen, GameObject parent, string path)
	{
		GameObject go = Child(parent, path);
		go.AddComponent<BoxCollider>();
		MyUIButton b = go.AddComponent<MyUIButton>();
		b.sendTarget = screen.transform;
		b.functionName = "ButtonMessage";
		b.tweenTarget = go.transform;
		return b;
	}

	public static MyUIButton Button(GameObject screen, string path)
	{
		return Button(screen, screen, path);
	}

	/// <summary>An in-level control: MyUIButton1 sends its name, then "down" and "up".</summary>
	public static MyUIButton1 Button1(GameObject screen, GameObject parent, string path)
	{
		GameObject go = Child(parent, path);
		go.AddComponent<BoxCollider>();
		MyUIButton1 b = go.AddComponent<MyUIButton1>();
		b.sendTarget = screen.transform;
		b.functionName = "ButtonMessage";
		return b;
	}

	public static UILabel Label(GameObject parent, string path, string text)
	{
		UILabel l = Add<UILabel>(parent, path);
		l.text = text;
		return l;
	}

	public static UISprite Sprite(GameObject parent, string path, string spriteName)
	{
		UISprite s = Add<UISprite>(parent, path);
		s.spriteName = spriteName;
		return s;
	}

	/// <summary>A texture widget with a material of its own (screens set shader floats on it).</summary>
	public static UITexture Texture(GameObject parent, string path)
	{
		UITexture t = Add<UITexture>(parent, path);
		t.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		return t;
	}

	/// <summary>A tween that reports to the screen when it finishes (callWhenFinished may be null).</summary>
	public static T Tween<T>(GameObject screen, GameObject parent, string path, float duration, string callWhenFinished) where T : UITweener
	{
		GameObject go = Child(parent, path);
		T t = go.AddComponent<T>();
		t.duration = duration;
		t.enabled = false;
		if (callWhenFinished != null)
		{
			t.eventReceiver = screen;
			t.callWhenFinished = callWhenFinished;
		}
		return t;
	}

	/// <summary>
	/// Every inspector reference of the prefab root's scripts that is still null gets a blank
	/// placeholder child: GameObject, Transform or a component of the field's type. Arrays are
	/// filled only where the screen file gave them a size. Script types other than NGUI's are
	/// not added as placeholders (they would run when the screen opens).
	/// </summary>
	public static void FillPlaceholders(GameObject prefab)
	{
		foreach (MonoBehaviour mb in prefab.GetComponents<MonoBehaviour>())
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					{
						continue;
					}
					if (f.FieldType.IsArray)
					{
						Array arr = f.GetValue(mb) as Array;
						Type et = f.FieldType.GetElementType();
						if (arr == null || !CanPlace(et))
						{
							continue;
						}
						for (int i = 0; i < arr.Length; i++)
						{
							if (IsNull(arr.GetValue(i)))
							{
								arr.SetValue(Placeholder(prefab, f.Name + i, et), i);
							}
						}
					}
					else if (CanPlace(f.FieldType) && IsNull(f.GetValue(mb)))
					{
						f.SetValue(mb, Placeholder(prefab, f.Name, f.FieldType));
					}
				}
			}
		}
	}

	static bool IsNull(object o)
	{
		UnityEngine.Object u = o as UnityEngine.Object;
		return o == null || u == null;
	}

	static bool CanPlace(Type t)
	{
		if (t == typeof(GameObject) || t == typeof(Transform))
		{
			return true;
		}
		if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
		{
			return false;
		}
		if (typeof(MonoBehaviour).IsAssignableFrom(t))
		{
			return t.Name.StartsWith("UI") || t.Name.StartsWith("Tween");
		}
		return true;
	}

	static object Placeholder(GameObject prefab, string name, Type t)
	{
		GameObject go = Child(prefab, name);
		if (t == typeof(GameObject))
		{
			return go;
		}
		if (t == typeof(Transform))
		{
			return go.transform;
		}
		Component c = go.GetComponent(t);
		if (c == null)
		{
			c = go.AddComponent(t);
		}
		if (c is UITweener)
		{
			((UITweener)c).enabled = false;
		}
		return c;
	}
}
