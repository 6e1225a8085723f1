// Stand-in for the Unity engine's Collider, SphereCollider, BoxCollider and RaycastHit (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;

namespace UnityEngine
{
	//! @brief	Where a ray met a collider: its distance along the ray.
	public struct RaycastHit
	{
		public float distance;
	}

	//! @brief	A shape on an object that rays can hit (world space through the transform).
	public abstract class Collider : Component
	{
		//! @brief	This collider alone: the nearest hit within maxDistance of a ray that starts outside it.
		//!			One on an inactive object is not hit.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float t;
			if (!gameObject.activeInHierarchy || !Hit(ray.origin, ray.direction, out t) || t > maxDistance) return false;
			hitInfo.distance = t;
			return true;
		}

		// t: distance along the unit direction d
		internal abstract bool Hit(Vector3 o, Vector3 d, out float t);
	}

	//! @brief	A ball round the object's position, radius scaled by the largest axis of the object's scale.
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override bool Hit(Vector3 o, Vector3 d, out float t)
		{
			t = 0f;
			Transform tr = transform;
			Vector3 c = tr.position, s = tr.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = o - c;
			float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			return t >= 0f;
		}
	}

	//! @brief	A box: center and size in local space, carried by the transform (rotation and scale).
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool Hit(Vector3 o, Vector3 d, out float t)
		{
			Transform tr = transform;
			Vector3 lo = tr.InverseTransformPoint(o);
			Vector3 ld = tr.InverseTransformPoint(o + d) - lo;	// a unit step along d in local units, so t stays a world distance
			Vector3 mn = center - size * 0.5f, mx = center + size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int a = 0; a < 3; a++) {
				if (Math.Abs(ld[a]) < 1e-9f) {
					if (lo[a] < mn[a] || lo[a] > mx[a]) { t = 0f; return false; }
					continue;
				}
				float t1 = (mn[a] - lo[a]) / ld[a], t2 = (mx[a] - lo[a]) / ld[a];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			t = tmin;
			return tmax >= tmin && tmin >= 0f && !float.IsNegativeInfinity(tmin);
		}
	}
}
