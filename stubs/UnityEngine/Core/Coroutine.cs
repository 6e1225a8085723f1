// Stand-in for the Unity engine's Coroutine and WaitForEndOfFrame (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections;

namespace UnityEngine
{
	//! @brief	Resumes the coroutine at the end of the frame (after OnGUI).
	public sealed class WaitForEndOfFrame { }

	//! @brief	A running coroutine: anything else yielded (null, 0, a WWW, which is done at once) resumes it in the next frame.
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_Owner;
		readonly IEnumerator m_Routine;
		internal bool m_Done;
		object m_Wait;
		int m_Frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Routine = routine; }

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
		}

		//! @brief	May resume in the coroutine pass after Update (not in the frame it yielded).
		internal bool Ready() { return !m_Done && !WaitsEndOfFrame && m_Frame < Time.frameCount; }
	}
}
