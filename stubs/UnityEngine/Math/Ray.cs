// Stand-in for the Unity engine's Ray (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public readonly Vector3 origin, direction;

		//! the direction is kept normalised
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
}
