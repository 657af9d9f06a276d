// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions: coroutines by
// IEnumerator or by method name, nested coroutines, WaitForSeconds in scaled time,
// WaitForEndOfFrame, and Invoke by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator a_routine)
		{
			return Engine.StartCoroutine(this, a_routine, null);
		}

		public Coroutine StartCoroutine(string a_methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, a_methodName), a_methodName);
		}

		public Coroutine StartCoroutine(string a_methodName, object a_value)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, a_methodName, a_value), a_methodName);
		}

		/// <summary>Stops every coroutine of this behaviour that was started by this name.</summary>
		public void StopCoroutine(string a_methodName)
		{
			foreach (Coroutine c in Engine.s_coroutines)
			{
				if (c.m_owner == this && c.m_name == a_methodName)
				{
					c.m_done = true;
				}
			}
		}

		public void StopCoroutine(IEnumerator a_routine)
		{
			foreach (Coroutine c in Engine.s_coroutines)
			{
				if (c.m_owner == this && c.m_stack.Count > 0 && c.m_stack.ToArray()[c.m_stack.Count - 1] == a_routine)
				{
					c.m_done = true;
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.s_coroutines)
			{
				if (c.m_owner == this)
				{
					c.m_done = true;
				}
			}
		}

		/// <summary>Calls the named method once a_time seconds of scaled time have passed.</summary>
		public void Invoke(string a_methodName, float a_time)
		{
			Engine.s_invokes.Add(new Engine.Invocation { m_owner = this, m_name = a_methodName, m_time = Time.time + a_time });
		}

		public void CancelInvoke()
		{
			Engine.s_invokes.RemoveAll(i => i.m_owner == this);
		}

		public void CancelInvoke(string a_methodName)
		{
			Engine.s_invokes.RemoveAll(i => i.m_owner == this && i.m_name == a_methodName);
		}
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal string m_name;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal float m_resumeAt;
		internal bool m_atEndOfFrame;
		internal Coroutine m_waitFor;
		internal bool m_done;
	}

	public sealed class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float a_seconds)
		{
			m_seconds = a_seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}
}
