// Stand-in for the Unity engine's Collider, SphereCollider, BoxCollider and RaycastHit (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	Where a ray met a collider.
	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	//! @brief	A shape on an object that rays can hit (world space through the transform).
	public abstract class Collider : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		//! @brief	This collider alone: the nearest hit within maxDistance of a ray that starts outside it.
		//!			A disabled collider or one on an inactive object is not hit.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (!m_Enabled || !gameObject.activeInHierarchy) return false;
			Vector3 d = ray.direction.normalized;
			float t; Vector3 n;
			if (!Hit(ray.origin, d, out t, out n) || t > maxDistance) return false;
			hitInfo.point = ray.origin + d * t;
			hitInfo.normal = n;
			hitInfo.distance = t;
			hitInfo.collider = this;
			return true;
		}

		// t: distance along the unit direction d
		internal abstract bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 normal);
	}

	//! @brief	A ball: center in local space, radius scaled by the largest axis of the object's scale.
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 normal)
		{
			t = 0f; normal = Vector3.zero;
			Transform tr = transform;
			Vector3 c = tr.TransformPoint(center), s = tr.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = o - c;
			float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			if (t < 0f) return false;
			normal = ((o + d * t) - c).normalized;
			return true;
		}
	}

	//! @brief	A box: center and size in local space, carried by the transform (rotation and scale).
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 normal)
		{
			t = 0f; normal = Vector3.zero;
			Transform tr = transform;
			Vector3 lo = tr.InverseTransformPoint(o);
			Vector3 ld = tr.InverseTransformPoint(o + d) - lo;	// a unit step along d in local units, so t stays a world distance
			Vector3 mn = center - size * 0.5f, mx = center + size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1; float sign = 0f;
			if (!Slab(lo.x, ld.x, mn.x, mx.x, 0, ref tmin, ref tmax, ref axis, ref sign)) return false;
			if (!Slab(lo.y, ld.y, mn.y, mx.y, 1, ref tmin, ref tmax, ref axis, ref sign)) return false;
			if (!Slab(lo.z, ld.z, mn.z, mx.z, 2, ref tmin, ref tmax, ref axis, ref sign)) return false;
			if (tmax < tmin || tmin < 0f || axis < 0) return false;
			t = tmin;
			Vector3 ln = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
			normal = tr.TransformDirection(ln).normalized;
			return true;
		}

		static bool Slab(float o, float d, float mn, float mx, int a, ref float tmin, ref float tmax, ref int axis, ref float sign)
		{
			if (Math.Abs(d) < 1e-9f) return mn <= o && o <= mx;
			float t1 = (mn - o) / d, t2 = (mx - o) / d, s = -1f;
			if (t1 > t2) { float k = t1; t1 = t2; t2 = k; s = 1f; }
			if (t1 > tmin) { tmin = t1; axis = a; sign = s; }
			if (t2 < tmax) tmax = t2;
			return true;
		}
	}
}
