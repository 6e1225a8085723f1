// Stand-in for the Unity engine's Random (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
// One shared xorshift128 generator; the same seed gives the same sequence.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed;
		static uint s_X, s_Y, s_Z, s_W;

		static Random() { InitState(Environment.TickCount); }

		//! Unity 4 style: setting it restarts the sequence; reading gives the last seed set
		public static int seed { get { return s_Seed; } set { InitState(value); } }

		public static void InitState(int seed)
		{
			s_Seed = seed;
			s_X = (uint)seed;
			s_Y = s_X * 1812433253u + 1u;
			s_Z = s_Y * 1812433253u + 1u;
			s_W = s_Z * 1812433253u + 1u;
		}

		static uint Next()
		{
			uint t = s_X ^ (s_X << 11);
			s_X = s_Y; s_Y = s_Z; s_Z = s_W;
			s_W = s_W ^ (s_W >> 19) ^ t ^ (t >> 8);
			return s_W;
		}

		//! in [0,1], both ends included
		public static float value { get { return (Next() & 0x7FFFFFu) / 8388607f; } }

		//! in [min,max], both ends included
		public static float Range(float min, float max) { float t = value; return min * (1f - t) + max * t; }

		//! in [min,max): max excluded; min when the range is empty
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return (int)(min + (long)(Next() % (uint)((long)max - min)));
			return (int)(min - (long)(Next() % (uint)((long)min - max)));
		}
	}
}
