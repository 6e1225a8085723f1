// Stand-in for the Unity engine's Behaviour (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	//! @brief	A component that can be enabled and disabled.
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}

		//! @brief	Per-frame hook for engine parts: every enabled Behaviour of a live active object, after Update and coroutines.
		protected internal virtual void EngineUpdate(float deltaTime) { }
	}
}
