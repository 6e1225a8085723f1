// Stand-in for the Unity engine's Resources (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	Loads through Engine.ResourceTable: built once (as an asset), then cached; null for what is not there.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object o;
			if (!s_Cache.TryGetValue(path, out o) || Object.IsNull(o)) {
				Func<Object> build;
				if (!Engine.ResourceTable.TryGetValue(path, out build)) return null;
				Engine.s_AssetScope++;
				try { o = build(); }
				finally { Engine.s_AssetScope--; }
				s_Cache[path] = o;
			}
			return !Object.IsNull(o) && type.IsInstanceOfType(o) ? o : null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static void UnloadUnusedAssets() { }
	}
}
