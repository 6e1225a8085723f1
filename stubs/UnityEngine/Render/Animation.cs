// Stand-in for the Unity engine's Animation, AnimationState, AnimationClip, WrapMode and PlayMode (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	//! @brief	A named motion with a length; it moves nothing here (no curves).
	public class AnimationClip : Object
	{
		//! @brief	Seconds (host: set it when building a placeholder clip).
		public float length;
		public WrapMode wrapMode;
	}

	//! @brief	Play state of one clip in an Animation.
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		//! @brief	Seconds played; a looping clip's time runs on past its length (normalizedTime above 1).
		public float time;
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;

		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime { get { float l = length; return l > 0f ? time / l : 0f; } set { time = value * length; } }

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	//! @brief	Named clip states, one playing at a time, advanced every frame.
	//!			Once (and Default) stops at the end and rewinds; Loop runs on.
	public class Animation : Behaviour
	{
		//! @brief	The default clip (Play() and automatic play).
		public AnimationClip clip;
		public bool playAutomatically = true;
		WrapMode m_WrapMode;
		List<AnimationState> m_States = new List<AnimationState>();
		bool m_Started;

		//! @brief	Setting it sets the wrap mode of every state.
		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set { m_WrapMode = value; foreach (AnimationState s in m_States) s.wrapMode = value; }
		}

		//! @brief	The state of that name (the default clip counts as added); null when there is none.
		public AnimationState this[string name]
		{
			get {
				foreach (AnimationState s in m_States) if (s.name == name) return s;
				if (clip != null && clip.name == name) { AddClip(clip, name); return m_States[m_States.Count - 1]; }
				return null;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.enabled) return true; return false; } }

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		//! @brief	Adds (or replaces) the state called newName playing clip.
		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			AnimationState s = m_States.Find(o => o.name == newName);
			if (s == null) { s = new AnimationState(); s.name = newName; m_States.Add(s); }
			s.clip = clip; s.time = 0f; s.enabled = false; s.speed = 1f;
			s.wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_WrapMode;
		}

		//! @brief	Plays the default clip.
		public bool Play()
		{
			m_Started = true;
			return clip != null && Play(clip.name);
		}

		//! @brief	Plays the named state from its current time, stopping the others; false when there is none.
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			m_Started = true;
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState o in m_States) if (o != s) StopState(o);
			s.enabled = true;
			return true;
		}

		//! @brief	Stops and rewinds every state.
		public void Stop() { m_Started = true; foreach (AnimationState s in m_States) StopState(s); }

		//! @brief	Poses the model at the current times: nothing is animated here, so nothing to do.
		public void Sample() { }

		static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; }

		protected internal override void EngineUpdate(float deltaTime)
		{
			if (!m_Started) {
				m_Started = true;
				if (playAutomatically && clip != null) Play();
			}
			foreach (AnimationState s in m_States) {
				if (!s.enabled) continue;
				s.time += deltaTime * s.speed;
				if (s.wrapMode != WrapMode.Loop && (s.time >= s.length || s.time < 0f)) StopState(s);
			}
		}

		protected internal override void OnCloned(Object source)
		{
			base.OnCloned(source);
			List<AnimationState> states = new List<AnimationState>();
			foreach (AnimationState s in m_States) states.Add(s.Copy());
			m_States = states;
		}
	}
}
