// Stand-in for UnityEngine.GameObject (plain engine stand-in: components, activity, tags, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		
		string m_Tag = "Untagged";
		int m_Layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = (Transform)Component.Create(typeof(Transform), this);
			m_Components.Add(m_Transform);
			EngineHost.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		internal override bool IsAlive()
		{
			return !m_Destroyed;
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is stored as the tag without checking it against defined tags, and null
			// becomes "Untagged"; Unity reports an error when a tag is not defined in the tag
			// manager.
			set { m_Tag = value ?? "Untagged"; }
		}

		public int layer
		{
			get { return m_Layer; }
			// Any int is stored; Unity accepts only layers 0 to 31 and logs an error for other
			// values.
			set { m_Layer = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf)
					return false;
				Transform p = m_Transform.m_Parent;
				return ReferenceEquals(p, null) || p.gameObject.activeInHierarchy;
			}
		}

		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value)
				return;
			m_ActiveSelf = value;
			EngineHost.RefreshTree(m_Transform);
		}

		[Obsolete("gameObject.SetActiveRecursively() is obsolete. Use GameObject.SetActive(), which is now inherited by children.")]
		public void SetActiveRecursively(bool state)
		{
			if (m_Destroyed)
				return;
			SetSelfRecursively(m_Transform, state);
			EngineHost.RefreshTree(m_Transform);
		}

		static void SetSelfRecursively(Transform t, bool state)
		{
			t.gameObject.m_ActiveSelf = state;
			foreach (Transform c in t.m_Children.ToArray())
				SetSelfRecursively(c, state);
		}

		public Component AddComponent(Type componentType)
		{
			if (m_Destroyed)
				return null;
			if (componentType == typeof(Transform))
				return m_Transform;
			Component c = Component.Create(componentType, this);
			m_Components.Add(c);
			EngineHost.RefreshComponent(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = EngineHost.FindType(className);
			if (t == null)
			{
				EngineHost.LogError("AddComponent asking for invalid class name '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}

		static bool Matches(Component c, Type type)
		{
			return c.IsAlive() && type.IsInstanceOfType(c);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (Matches(c, type))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			Component c = GetComponent(typeof(T));
			return ReferenceEquals(c, null) ? default(T) : (T)(object)c;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (c.IsAlive() && c.GetType().Name == type)
					return c;
			Type t = EngineHost.FindType(type);
			return t == null ? null : GetComponent(t);
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
				if (Matches(c, type))
					list.Add(c);
			return list.ToArray();
		}

		public T[] GetComponents<T>()
		{
			return Convert<T>(GetComponents(typeof(T)));
		}

		public Component GetComponentInChildren(Type type)
		{
			return FindInChildren(m_Transform, type);
		}

		static Component FindInChildren(Transform t, Type type)
		{
			if (!t.gameObject.activeInHierarchy)
				return null;
			Component c = t.gameObject.GetComponent(type);
			if (!ReferenceEquals(c, null))
				return c;
			foreach (Transform child in t.m_Children)
			{
				c = FindInChildren(child, type);
				if (!ReferenceEquals(c, null))
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			Component c = GetComponentInChildren(typeof(T));
			return ReferenceEquals(c, null) ? default(T) : (T)(object)c;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(m_Transform, type, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.m_Components)
				if (Matches(c, type))
					list.Add(c);
			foreach (Transform child in t.m_Children)
				CollectInChildren(child, type, includeInactive, list);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Convert<T>(GetComponentsInChildren(typeof(T), includeInactive));
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				if (!t.gameObject.activeInHierarchy)
					continue;
				Component c = t.gameObject.GetComponent(type);
				if (!ReferenceEquals(c, null))
					return c;
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			Component c = GetComponentInParent(typeof(T));
			return ReferenceEquals(c, null) ? default(T) : (T)(object)c;
		}

		internal static T[] Convert<T>(Component[] list)
		{
			T[] result = new T[list.Length];
			for (int i = 0; i < list.Length; i++)
				result[i] = (T)(object)list[i];
			return result;
		}

		public void SendMessage(string methodName)
		{
			Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Messages.Send(this, methodName, null, false, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(this, methodName, value, true, options);
		}

		public void SendMessageUpwards(string methodName)
		{
			Messages.SendUpwards(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			Messages.SendUpwards(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			Messages.SendUpwards(this, methodName, null, false, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			Messages.SendUpwards(this, methodName, value, true, options);
		}

		public void BroadcastMessage(string methodName)
		{
			Messages.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			Messages.Broadcast(this, methodName, parameter, true, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Messages.Broadcast(this, methodName, null, false, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Messages.Broadcast(this, methodName, parameter, true, options);
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			bool absolute = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if (ReferenceEquals(t, null) || t.gameObject.name != parts[i])
					{
						ok = false;
						break;
					}
				}
				if (ok && absolute && !ReferenceEquals(t.m_Parent, null))
					ok = false;
				if (ok)
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		/// <summary>
		/// A tag that is not defined just gives null here, whereas Unity throws a UnityException
		/// for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.AllObjects())
				if (go.activeInHierarchy && go.m_Tag == tag)
					return go;
			return null;
		}

	}
}
