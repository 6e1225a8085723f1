// Stand-in for the Unity engine's AudioSource, AudioClip and AudioListener (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	A sound known by name and length; no samples.
	public class AudioClip : Object
	{
		//! @brief	Seconds (host: set it when building a placeholder clip).
		public float length;
	}

	//! @brief	Plays a clip at its transform's position: time runs on each frame (scaled by pitch) and stops at the clip's end unless loop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f;
		public bool loop, mute, playOnAwake = true;
		public float time;
		bool m_Playing, m_Paused, m_Started;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }

		//! @brief	Starts the clip from the beginning (resumes after Pause).
		public void Play()
		{
			m_Started = true;
			if (clip == null) return;
			if (!m_Paused) time = 0f;
			m_Playing = true; m_Paused = false;
		}

		public void Stop() { m_Started = true; m_Playing = false; m_Paused = false; time = 0f; }

		public void Pause() { if (m_Playing) m_Paused = true; }

		//! @brief	A fire-and-forget sound over the current one; nothing here to hear or keep.
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { m_Started = true; }

		protected internal override void EngineUpdate(float deltaTime)
		{
			if (!m_Started) {
				m_Started = true;
				if (playOnAwake && clip != null) Play();
			}
			if (!m_Playing || m_Paused || clip == null) return;
			time += deltaTime * Math.Abs(pitch);
			if (time >= clip.length) {
				if (loop && clip.length > 0f) time %= clip.length;
				else { m_Playing = false; time = 0f; }
			}
		}
	}

	//! @brief	The ears (on the camera); global volume and pause.
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
