// Stand-in for the Unity engine's Coroutine, YieldInstruction, WaitForEndOfFrame, WaitForSeconds (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections;

namespace UnityEngine
{
	//! @brief	A yielded object implementing this keeps its coroutine waiting while IsWaiting is true (WWW does).
	public interface IEngineWait
	{
		bool IsWaiting { get; }
	}

	public class YieldInstruction { }

	//! @brief	Resumes the coroutine at the end of the frame (after OnGUI).
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	//! @brief	Resumes the coroutine once the (scaled) time has gone by.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	//! @brief	A running coroutine; yielding it waits for it to finish.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly string m_Name;
		readonly IEnumerator m_Routine;
		internal bool m_Done;
		object m_Wait;
		int m_Frame;
		double m_Until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name) { m_Owner = owner; m_Routine = routine; m_Name = name; }

		internal bool WaitsEndOfFrame { get { return m_Wait is WaitForEndOfFrame; } }

		//! @brief	Runs the routine up to its next yield.
		internal void MoveNext()
		{
			bool more;
			try { more = m_Routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); more = false; }
			if (!more) { m_Done = true; return; }
			m_Wait = m_Routine.Current;
			m_Frame = Engine.s_InStep ? Time.frameCount : Time.frameCount - 1;
			WaitForSeconds w = m_Wait as WaitForSeconds;
			if (w != null) m_Until = Time.s_Time + w.m_Seconds;
		}

		//! @brief	May resume in the coroutine pass after Update (not in the frame it yielded).
		internal bool Ready()
		{
			if (m_Done || WaitsEndOfFrame || m_Frame >= Time.frameCount) return false;
			if (m_Wait is WaitForSeconds) return Time.s_Time >= m_Until;
			Coroutine c = m_Wait as Coroutine;
			if (c != null) return c.m_Done;
			IEngineWait w = m_Wait as IEngineWait;
			if (w != null) return !w.IsWaiting;
			return true;
		}
	}
}
