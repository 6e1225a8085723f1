// Stand-in for the Unity engine's Instantiate (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	//! @brief	Copies a GameObject tree (the game instantiates only GameObjects) with its components and fields; references into the tree point at the copies.
	internal static class Cloning
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject src = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = CloneTree(src, null, map, sources);
			root.name = src.name + "(Clone)";
			if (place) { root.m_Transform.m_LocalPosition = position; root.m_Transform.m_LocalRotation = rotation; }
			foreach (Component c in sources) {
				object dst = map[c];
				foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(dst, Remap(f.GetValue(c), map));
			}
			foreach (Component c in sources) ((Component)map[c]).OnCloned(c);
			foreach (GameObject go in Engine.Subtree(root)) if (go.IsRunning) Engine.Wake(go);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject go = new GameObject(src.name);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			Transform t = go.m_Transform, st = src.m_Transform;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			t.SetParentRaw(parent);
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.m_Components) {
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)n).m_Enabled = b.m_Enabled;
				go.Attach(n);
				map[c] = n;
				sources.Add(c);
			}
			foreach (Transform child in st.m_Children) CloneTree(child.m_GameObject, t, map, sources);
			return go;
		}

		//! @brief	Instance fields of the component's own classes (public and private), below the engine's base classes.
		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			}
			return s_Fields[type] = list.ToArray();
		}

		//! @brief	Engine objects of the source tree become their copies; arrays and lists are copied (elements remapped).
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) {
				Object copy;
				return map.TryGetValue(o, out copy) ? copy : value;
			}
			Array a = value as Array;
			if (a != null) {
				Array c = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType) {
					for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
				}
				return c;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object x in (IList)value) n.Add(Remap(x, map));
				return n;
			}
			return value;
		}
	}
}
