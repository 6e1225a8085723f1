// Stand-in for the Unity engine's Object (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	Base of every engine object: a name, an id and a life; a destroyed object compares equal to null.
	public class Object
	{
		internal static int s_NextID;
		string m_Name = "";
		readonly int m_ID = ++s_NextID;
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public int GetInstanceID() { return m_ID; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		//! @brief	Called on every cloned component after its fields were copied (override to deep-copy own containers).
		protected internal virtual void OnCloned(Object source) { }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloning.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloning.Instantiate(original, true, position, rotation); }
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

		//! @brief	Keeps the root of the target's tree through scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
		//! @brief	Live, active objects and their components of the type (the array's element type is the asked type).
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjects(type); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}
}
