// Stand-in for the Unity engine's Renderer, MeshRenderer and SkinnedMeshRenderer (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	Something a Camera draws: its materials and a box. The box is localBounds (in the object's own space, default a unit
	//!			cube at the origin) carried by the transform.
	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];

		public bool enabled = true;

		//! @brief	The model's box in the object's own space (host: set it to the placeholder's size).
		public Bounds localBounds = new Bounds(Vector3.zero, Vector3.one);

		//! @brief	World axis-aligned box round the transformed corners of localBounds.
		public Bounds bounds
		{
			get {
				Transform t = transform;
				Vector3 mn = localBounds.min, mx = localBounds.max;
				Bounds b = new Bounds(t.TransformPoint(mn), Vector3.zero);
				for (int i = 1; i < 8; i++) b.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
				return b;
			}
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}

		//! @brief	The first material, copied for this renderer on first use (like the engine).
		public Material material
		{
			get { return m_Materials.Length > 0 ? Own(0) : null; }
			set { sharedMaterial = value; }
		}

		//! @brief	Copies of the array of this renderer's own material instances (each shared one is copied on first use).
		public Material[] materials
		{
			get { for (int i = 0; i < m_Materials.Length; i++) Own(i); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}

		Material Own(int i)
		{
			Material m = m_Materials[i];
			if (m != null && !ReferenceEquals(m.m_Owner, this)) {
				m = new Material(m);
				m.name = m_Materials[i].name + " (Instance)";
				m.m_Owner = this;
				m_Materials[i] = m;
			}
			return m;
		}

		protected internal override void OnCloned(Object source)
		{
			base.OnCloned(source);
			m_Materials = (Material[])m_Materials.Clone();
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }
}
