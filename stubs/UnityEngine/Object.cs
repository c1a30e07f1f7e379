// Stand-in for UnityEngine.Object (plain engine stand-in: identity, fake null, Instantiate, Destroy).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Object
	{
		static int s_NextInstanceID = 1;

		internal int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public Object()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		internal virtual bool IsAlive()
		{
			return !m_Destroyed;
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || !o.IsAlive();
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x);
			bool yn = IsNull(y);
			if (xn || yn)
				return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return IsNull(this);
			Object o = other as Object;
			if (ReferenceEquals(o, null))
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			EngineHost.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
				return;
			EngineHost.DestroyNow(obj);
		}

		/// <summary>
		/// The allowDestroyingAssets argument is ignored here, so the call always acts like
		/// DestroyImmediate(obj); in Unity that flag has to be true before an asset can be
		/// destroyed.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			DestroyImmediate(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null)
				go = c.gameObject;
			if (go != null)
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsAssignableFrom(typeof(GameObject)))
					result.Add(go);
				foreach (Component c in go.m_Components.ToArray())
					if (c.IsAlive() && type.IsInstanceOfType(c))
						result.Add(c);
			}
			return result.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
				result[i] = (T)all[i];
			return result;
		}

		internal Object ShallowClone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = s_NextInstanceID++;
			copy.m_Destroyed = false;
			return copy;
		}
	}
}

namespace UnityEngine
{
	internal static class Cloner
	{
		const System.Reflection.BindingFlags Fields = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
		static readonly object Skip = new object();

		internal static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || !original.IsAlive())
				throw new System.ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (!ReferenceEquals(comp, null))
				go = comp.gameObject;
			if (ReferenceEquals(go, null))
			{
				// An object that is neither a GameObject nor a Component is copied member by
				// member, so its reference fields, such as arrays, are shared with the original,
				// whereas Unity's Instantiate gives the copy its own data.
				Object copy = original.ShallowClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			System.Collections.Generic.Dictionary<Object, Object> map = new System.Collections.Generic.Dictionary<Object, Object>(ReferenceComparer.Instance);
			EngineHost.s_DeferDepth++;
			GameObject clone;
			try
			{
				clone = CloneTree(go.transform, null, map);
				clone.name = go.name + "(Clone)";
				Transform ct = clone.transform;
				ct.m_LocalPosition = setPose ? position : go.transform.position;
				ct.m_LocalRotation = setPose ? rotation : go.transform.rotation;
				foreach (System.Collections.Generic.KeyValuePair<Object, Object> pair in map)
				{
					Component src = pair.Key as Component;
					if (!ReferenceEquals(src, null) && !(src is Transform))
						CopyFields(src, pair.Value, src.GetType(), map, 0);
				}
			}
			finally
			{
				EngineHost.s_DeferDepth--;
			}
			if (EngineHost.s_DeferDepth == 0)
				EngineHost.RefreshTree(clone.transform);
			return map[original];
		}

		static GameObject CloneTree(Transform source, Transform parent, System.Collections.Generic.Dictionary<Object, Object> map)
		{
			GameObject src = source.gameObject;
			GameObject dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			Transform t = dst.transform;
			t.m_LocalPosition = source.m_LocalPosition;
			t.m_LocalRotation = source.m_LocalRotation;
			t.m_LocalScale = source.m_LocalScale;
			if (!ReferenceEquals(parent, null))
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			map[src] = dst;
			map[source] = t;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || !c.IsAlive())
					continue;
				Component nc = Component.Create(c.GetType(), dst);
				dst.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in source.m_Children)
				if (child.IsAlive())
					CloneTree(child, t, map);
			return dst;
		}

		static bool IsEngineCore(System.Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		static void CopyFields(object src, object dst, System.Type type, System.Collections.Generic.Dictionary<Object, Object> map, int depth)
		{
			for (System.Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Behaviour))
				{
					((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
					continue;
				}
				if (t == typeof(MonoBehaviour))
				{
					((MonoBehaviour)dst).useGUILayout = ((MonoBehaviour)src).useGUILayout;
					continue;
				}
				if (IsEngineCore(t))
					continue;
				// Every instance field of a script is copied, private ones included, unless it is
				// NonSerialized, readonly or const; Unity's Instantiate copies only serialized
				// fields (public or marked SerializeField) and leaves other private fields at
				// their initial values.
				foreach (System.Reflection.FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral)
						continue;
					object v = CloneValue(f.GetValue(src), map, depth);
					if (!ReferenceEquals(v, Skip))
						f.SetValue(dst, v);
				}
			}
		}

		static object CloneValue(object v, System.Collections.Generic.Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			System.Type t = v.GetType();
			if (t.IsValueType || v is string)
				return v;
			if (v is System.Delegate)
				return Skip;
			if (depth > 7)
				return v;
			System.Array arr = v as System.Array;
			if (arr != null)
			{
				// A multidimensional array is handed over as the same reference as in the original
				// here, while Unity does not serialize such arrays, so in Unity the clone's field
				// keeps its initial value.
				if (arr.Rank != 1)
					return v;
				System.Array copy = System.Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					object e = CloneValue(arr.GetValue(i), map, depth + 1);
					copy.SetValue(ReferenceEquals(e, Skip) ? arr.GetValue(i) : e, i);
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
			{
				System.Collections.IList list = (System.Collections.IList)System.Activator.CreateInstance(t);
				foreach (object item in (System.Collections.IList)v)
				{
					object e = CloneValue(item, map, depth + 1);
					list.Add(ReferenceEquals(e, Skip) ? item : e);
				}
				return list;
			}
			if (t.IsSerializable && t.Assembly != typeof(object).Assembly && !t.IsAbstract)
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				CopyAllFields(v, copy, t, map, depth + 1);
				return copy;
			}
			return Skip;
		}

		static void CopyAllFields(object src, object dst, System.Type type, System.Collections.Generic.Dictionary<Object, Object> map, int depth)
		{
			for (System.Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (System.Reflection.FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral)
						continue;
					// Inside a copied serializable object, private fields are copied too and
					// NonSerialized fields keep the original's reference; Unity's serialization
					// copies neither kind.
					object v = f.IsNotSerialized ? f.GetValue(src) : CloneValue(f.GetValue(src), map, depth);
					f.SetValue(dst, ReferenceEquals(v, Skip) ? f.GetValue(src) : v);
				}
		}

		sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(Object x, Object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(Object obj)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
			}
		}
	}
}
