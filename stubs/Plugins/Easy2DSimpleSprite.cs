// Stand-in for the Easy2D sprite/button plug-in's texture sprite (Easy2DSimpleSprite): a plain replacement written from the
// game's calls. It keeps its texture, base height and scale; m_BaseHeight texture pixels make 2 units (the GUI camera's
// screen height), so a sprite whose base height is its texture's height is as tall as the screen at scale 1.
using UnityEngine;

public class Easy2DSimpleSprite : MonoBehaviour
{
	public Texture2D m_Texture;
	//! @brief	pixels per 2 units (0: the texture's own height)
	public float m_BaseHeight;
	public float m_Scale = 1f;

	public void SetTexture(Texture2D texture) { m_Texture = texture; }
	public Texture2D GetTexture() { return m_Texture; }
	public void SetBaseHeight(float height) { m_BaseHeight = height; }
	public void SetScale(float scale) { m_Scale = scale; }

	//! @brief	the sprite's size in local units (flat: z is 0)
	public Vector3 GetBoundSize()
	{
		if (null == m_Texture) return Vector3.zero;
		float unit = 2f * m_Scale / (0f < m_BaseHeight ? m_BaseHeight : m_Texture.height);
		return new Vector3(m_Texture.width * unit, m_Texture.height * unit, 0f);
	}

	public string Describe()
	{
		if (null == m_Texture) return "image none";
		Vector3 size = GetBoundSize();
		return "image " + m_Texture.name + " " + m_Texture.width + "x" + m_Texture.height + " size " + size.x.ToString("0.00") + "x" + size.y.ToString("0.00");
	}
}
