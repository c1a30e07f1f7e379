// Stand-in for UnityEngine.Behaviour and UnityEngine.MonoBehaviour (plain engine stand-in: enabled, Invoke, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal bool m_Awoken;
		internal bool m_EffectiveEnabled;
		internal bool m_Started;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (IsAlive())
					EngineHost.RefreshComponent(this);
			}
		}

		internal bool IsEffectivelyEnabled()
		{
			return IsAlive() && m_Enabled && m_GameObject.activeInHierarchy;
		}
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal List<InvokeEntry> m_Invokes = new List<InvokeEntry>();

		public bool useGUILayout = true;

		internal class InvokeEntry
		{
			public string method;
			public float due;
			public float repeat;
		}

		public static void print(object message)
		{
			EngineHost.Log(message == null ? "Null" : message.ToString());
		}

		public void Invoke(string methodName, float time)
		{
			m_Invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			m_Invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			m_Invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			m_Invokes.RemoveAll(e => e.method == methodName);
		}

		public bool IsInvoking()
		{
			return m_Invokes.Count > 0;
		}

		public bool IsInvoking(string methodName)
		{
			return m_Invokes.Exists(e => e.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutineNamed(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine(methodName, value, true);
		}

		Coroutine StartCoroutine(string methodName, object value, bool hasValue)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName, hasValue ? value : null, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				EngineHost.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(this, Messages.Arguments(m, value));
			}
			catch (TargetInvocationException e)
			{
				EngineHost.LogException(e.InnerException ?? e);
				return null;
			}
			return StartCoroutineNamed(routine, methodName);
		}

		internal Coroutine StartCoroutineNamed(IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(this, routine, methodName);
			if (!IsAlive() || !m_GameObject.activeInHierarchy)
			{
				EngineHost.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				co.m_Done = true;
				return co;
			}
			m_Coroutines.Add(co);
			co.Step();
			return co;
		}

		/// <summary>
		/// Only the name form exists in this stub; Unity also stops a coroutine given its
		/// IEnumerator or Coroutine.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
				if (co.m_MethodName == methodName)
					co.Stop();
			m_Coroutines.RemoveAll(c => c.m_Done);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
				co.Stop();
			m_Coroutines.Clear();
		}
	}
}
