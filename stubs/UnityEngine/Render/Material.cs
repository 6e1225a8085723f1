// Stand-in for the Unity engine's Material and Shader (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	A shader known by name only.
	public class Shader : Object
	{
		static Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		//! @brief	Every name is found: the same Shader object for the same name.
		public static Shader Find(string name)
		{
			Shader s;
			if (s_Shaders.TryGetValue(name, out s)) return s;
			s = new Shader();
			s.name = name;
			s_Shaders[name] = s;
			return s;
		}
	}

	//! @brief	A shader and named properties. color ("_Color", white when unset) is what a Camera draws with.
	public class Material : Object
	{
		public Shader shader;
		internal Renderer m_Owner;
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Props = new Dictionary<string, object>(source.m_Props);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		T Get<T>(string key, T none) { object o; return m_Props.TryGetValue(key, out o) && o is T ? (T)o : none; }

		public void SetColor(string name, Color value) { m_Props[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "#offset"] = value; }
	}
}
