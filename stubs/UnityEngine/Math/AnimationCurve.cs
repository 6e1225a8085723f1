// Stand-in for the Unity engine's AnimationCurve and Keyframe (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
// Keys have flat tangents: a smooth step (cubic Hermite) between keys, held at the end values outside the keys.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		readonly List<Keyframe> m_Keys;

		//! keys are kept sorted by time
		public AnimationCurve(params Keyframe[] keys)
		{
			m_Keys = new List<Keyframe>(keys);
			m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			int i = 1;
			while (m_Keys[i].time < time) i++;
			Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
			float t = (time - k0.time) / (k1.time - k0.time);
			float h01 = t * t * (3f - 2f * t);
			return k0.value + (k1.value - k0.value) * h01;
		}
	}
}
