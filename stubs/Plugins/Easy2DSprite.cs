// Stand-in for the Easy2D sprite/button plug-in's atlas sprite (Easy2DSprite): a plain replacement written from the game's
// calls. It keeps the sprite name or index, colour and scale it is given, for the host to print.
using System;
using UnityEngine;

public class Easy2DSprite : MonoBehaviour
{
	//! @brief	the atlas' sprite names by index, when the host gives them
	public string[] m_SpriteNames;
	public string m_SpriteName;
	public int m_SpriteIndex = -1;
	public Color m_Color = Color.white;
	public float m_Scale = 1f;

	public void SetTexture(string name)
	{
		m_SpriteName = name;
		m_SpriteIndex = null != m_SpriteNames ? Array.IndexOf(m_SpriteNames, name) : -1;
	}

	public void SetTexture(int index)
	{
		m_SpriteIndex = index;
		m_SpriteName = (null != m_SpriteNames && 0 <= index && index < m_SpriteNames.Length) ? m_SpriteNames[index] : null;
	}

	public void SetColor(Color color) { m_Color = color; }
	public void SetColor(float r, float g, float b, float a) { m_Color = new Color(r, g, b, a); }
	public void SetScale(float scale) { m_Scale = scale; }

	public string Describe()
	{
		return "sprite " + (m_SpriteName ?? "#" + m_SpriteIndex) + (m_Color.a < 1f ? " alpha " + m_Color.a.ToString("0.00") : "") + (1f != m_Scale ? " scale " + m_Scale : "");
	}
}
