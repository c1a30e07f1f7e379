// Stand-in for UnityEngine.YieldInstruction, WaitForSeconds, Coroutine and AsyncOperation (plain engine stand-in).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction
	{
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal bool m_AllowSceneActivation = true;

		public bool isDone
		{
			get { return m_IsDone; }
		}

		/// <summary>
		/// Only 0 or 1 here; Unity reports loading progress as it goes, holding at 0.9 while
		/// allowSceneActivation is false.
		/// </summary>
		public float progress
		{
			get { return m_IsDone ? 1f : 0f; }
		}

		public bool allowSceneActivation
		{
			get { return m_AllowSceneActivation; }
			set { m_AllowSceneActivation = value; }
		}
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_MethodName;
		internal bool m_Done;
		internal int m_LastFrame = -1;
		internal object m_Wait;
		internal float m_WaitStart;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_MethodName = methodName;
			if (routine != null)
				m_Stack.Push(routine);
			else
				m_Done = true;
		}

		internal void Stop()
		{
			m_Done = true;
			m_Stack.Clear();
		}

		internal bool IsReady()
		{
			if (m_Done || m_LastFrame == Time.frameCount)
				return false;
			object w = m_Wait;
			if (w == null)
				return true;
			WaitForSeconds ws = w as WaitForSeconds;
			if (ws != null)
				return Time.time - m_WaitStart >= ws.m_Seconds - 1e-4f;
			AsyncOperation op = w as AsyncOperation;
			if (op != null)
				return op.isDone;
			WWW www = w as WWW;
			if (www != null)
				return www.isDone;
			Coroutine co = w as Coroutine;
			if (co != null)
				return co.m_Done;
			// Any other yielded object resumes on the next frame, like null; Unity resumes
			// WaitForEndOfFrame at the end of the same frame.
			return true;
		}

		internal void Step()
		{
			m_LastFrame = Time.frameCount;
			m_Wait = null;
			while (!m_Done)
			{
				if (m_Stack.Count == 0)
				{
					m_Done = true;
					return;
				}
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					EngineHost.LogException(e);
					Stop();
					return;
				}
				if (m_Done)
					return;
				if (!moved)
				{
					m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					m_Stack.Push(nested);
					continue;
				}
				m_Wait = y;
				m_WaitStart = Time.time;
				return;
			}
		}
	}
}
