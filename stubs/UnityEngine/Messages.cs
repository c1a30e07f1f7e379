// Stand-in for Unity's message delivery (SendMessage, SendMessageUpwards, BroadcastMessage), SendMessageOptions and Space.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public enum Space
	{
		World = 0,
		Self = 1
	}

	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		static MethodInfo[] Candidates(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				s_Cache[type] = byName;
			}
			MethodInfo[] result;
			if (byName.TryGetValue(name, out result))
				return result;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1)
						continue;
					bool overridden = false;
					foreach (MethodInfo seen in list)
						if (seen.GetParameters().Length == m.GetParameters().Length && seen.GetBaseDefinition() == m.GetBaseDefinition())
							overridden = true;
					if (!overridden)
						list.Add(m);
				}
			}
			result = list.ToArray();
			byName[name] = result;
			return result;
		}

		static bool Accepts(Type paramType, object value)
		{
			if (value == null)
				return !paramType.IsValueType || Nullable.GetUnderlyingType(paramType) != null;
			if (paramType.IsInstanceOfType(value))
				return true;
			if (paramType.IsPrimitive && value is IConvertible && value.GetType().IsPrimitive)
				return true;
			return false;
		}

		internal static MethodInfo FindMethod(Type type, string name, object value, bool hasValue)
		{
			MethodInfo noArg = null;
			foreach (MethodInfo m in Candidates(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					if (!hasValue)
						return m;
					if (noArg == null)
						noArg = m;
				}
				else if (hasValue && Accepts(ps[0].ParameterType, value))
					return m;
			}
			return noArg;
		}

		internal static MethodInfo FindCallback(Type type, string name)
		{
			foreach (MethodInfo m in Candidates(type, name))
				if (m.GetParameters().Length == 0)
					return m;
			return null;
		}

		internal static object[] Arguments(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0)
				return new object[0];
			Type pt = ps[0].ParameterType;
			if (value != null && !pt.IsInstanceOfType(value) && pt.IsPrimitive)
				value = Convert.ChangeType(value, pt);
			return new object[] { value };
		}

		internal static bool Invoke(object target, MethodInfo m, object value)
		{
			try
			{
				m.Invoke(target, Arguments(m, value));
			}
			catch (TargetInvocationException e)
			{
				EngineHost.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				EngineHost.LogException(e);
			}
			return true;
		}

		static int SendTo(GameObject go, string methodName, object value, bool hasValue)
		{
			int count = 0;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (ReferenceEquals(mb, null) || !mb.IsAlive())
					continue;
				MethodInfo m = FindMethod(mb.GetType(), methodName, value, hasValue);
				if (m == null)
					continue;
				Invoke(mb, m, value);
				count++;
			}
			return count;
		}

		static void NoReceiver(GameObject go, string methodName, int count, SendMessageOptions options)
		{
			if (count == 0 && options == SendMessageOptions.RequireReceiver)
				EngineHost.LogError("SendMessage " + methodName + " has no receiver! (object '" + go.name + "')");
		}

		internal static void Send(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (ReferenceEquals(go, null) || !go.activeInHierarchy)
				return;
			NoReceiver(go, methodName, SendTo(go, methodName, value, hasValue), options);
		}

		internal static void SendUpwards(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (ReferenceEquals(go, null) || !go.activeInHierarchy)
				return;
			int count = 0;
			for (Transform t = go.transform; !ReferenceEquals(t, null); t = t.m_Parent)
				count += SendTo(t.gameObject, methodName, value, hasValue);
			NoReceiver(go, methodName, count, options);
		}

		internal static void Broadcast(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (ReferenceEquals(go, null) || !go.activeInHierarchy)
				return;
			int count = BroadcastTo(go.transform, methodName, value, hasValue);
			NoReceiver(go, methodName, count, options);
		}

		static int BroadcastTo(Transform t, string methodName, object value, bool hasValue)
		{
			if (!t.gameObject.activeInHierarchy)
				return 0;
			int count = SendTo(t.gameObject, methodName, value, hasValue);
			foreach (Transform c in t.m_Children.ToArray())
				count += BroadcastTo(c, methodName, value, hasValue);
			return count;
		}
	}
}
