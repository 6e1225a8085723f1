// Stand-in for the Unity engine's AudioSource, AudioClip and AudioListener (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;

namespace UnityEngine
{
	//! @brief	A sound known by name and length; no samples.
	public class AudioClip : Object
	{
		//! @brief	Seconds (host: set it when building a placeholder clip).
		public float length;
	}

	//! @brief	Plays a clip: time runs on each frame and it stops at the clip's end unless loop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float m_Time;
		bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }

		//! @brief	Starts the clip from the beginning.
		public void Play() { m_Time = 0f; m_Playing = clip != null; }

		public void Stop() { m_Playing = false; }

		protected internal override void EngineUpdate(float deltaTime)
		{
			if (!m_Playing) return;
			m_Time += deltaTime;
			if (m_Time >= clip.length) {
				if (loop && clip.length > 0f) m_Time %= clip.length;
				else m_Playing = false;
			}
		}
	}

	//! @brief	The ears (on the camera).
	public class AudioListener : Behaviour { }
}
