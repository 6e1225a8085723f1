// Stand-in for the Unity engine's GameObject (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	A node of the scene: name, layer, tag, active flag, a Transform and components.
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal readonly Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Asset;
		internal bool m_DontDestroy;

		public int layer { get; set; }
		public string tag { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			m_Asset = Engine.s_AssetScope > 0;
			m_Transform = new Transform();
			Attach(m_Transform);
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			Engine.ChangeHierarchy(this, () => m_ActiveSelf = value);
		}

		//! @brief	Part of an asset tree (prefab or loaded resource): no messages, not found.
		internal bool IsAsset
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent) if (t.m_GameObject.m_Asset) return true;
				return false;
			}
		}
		//! @brief	Alive in the scene: gets messages.
		internal bool IsRunning { get { return !m_Destroyed && activeInHierarchy && !IsAsset; } }

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null) Engine.s_Behaviours.Add(b);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (IsRunning) Engine.WakeOne(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}

		//! @brief	Depth first over this object and its children, active objects only.
		public Component GetComponentInChildren(Type type)
		{
			if (activeInHierarchy) {
				Component c = GetComponent(type);
				if (c != null) return c;
			}
			foreach (Transform child in m_Transform.m_Children) {
				Component c = child.m_GameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component { return GetComponentInChildren(typeof(T)) as T; }
		//! @brief	This object and all below it that are active.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Engine.Subtree(this)) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components) if (!c.m_Destroyed && c is T) list.Add((T)c);
			}
			return list.ToArray();
		}

		//! @brief	First live active object of that name.
		public static GameObject Find(string name) { return Engine.FindGameObject(name); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}
}
