// Stand-in for the Easy2D sprite/button plug-in's button (Easy2DButton): a plain replacement written from the game's calls.
// IsClick is true once, in the frame a press that began on the button is released on it. The button's box is its
// BoxCollider, projected to the screen through m_GUICamera (else the first enabled camera whose culling mask holds
// the button's layer).
using UnityEngine;

public class Easy2DButton : MonoBehaviour
{
	//! @brief	camera that shows the button (null: the camera that renders its layer)
	public Camera m_GUICamera;
	//! @brief	sprite name last given
	public string m_SpriteName;

	private int m_Frame = -10;
	private bool m_Hold, m_PressOn, m_Click;

	public void SetTexture(string name)
	{
		m_SpriteName = name;
		Easy2DSprite sprite = GetComponent<Easy2DSprite>();
		if (null != sprite) sprite.SetTexture(name);
	}

	//! @brief	hold: the screen is pressed this frame; pos: the screen point (pixels, origin bottom left)
	public bool IsClick(bool hold, Vector3 pos)
	{
		int frame = Time.frameCount;
		if (frame == m_Frame) return m_Click;		// asked again in the same frame
		// Not watched in the last frame: no press is carried over.
		if (frame != m_Frame + 1 || !gameObject.activeInHierarchy) m_Hold = m_PressOn = false;
		m_Frame = frame;
		m_Click = false;
		if (!gameObject.activeInHierarchy) return false;
		if (hold) {
			if (!m_Hold) m_PressOn = HitTest(pos);
			m_Hold = true;
		}
		else {
			m_Click = m_Hold && m_PressOn && HitTest(pos);
			m_Hold = m_PressOn = false;
		}
		return m_Click;
	}

	//! @brief	whether a screen point lies in the button's box as seen by its camera
	private bool HitTest(Vector3 pos)
	{
		Camera cam = null != m_GUICamera ? m_GUICamera : FindCamera();
		if (null == cam) return false;
		BoxCollider box = GetComponent<BoxCollider>();
		Vector3 center = box.center, size = box.size;
		float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
		for (int i = 0; i < 8; i++) {
			Vector3 corner = center + new Vector3(((i & 1) - 0.5f) * size.x, (((i >> 1) & 1) - 0.5f) * size.y, (((i >> 2) & 1) - 0.5f) * size.z);
			Vector3 p = cam.WorldToScreenPoint(transform.TransformPoint(corner));
			x0 = Mathf.Min(x0, p.x); x1 = Mathf.Max(x1, p.x);
			y0 = Mathf.Min(y0, p.y); y1 = Mathf.Max(y1, p.y);
		}
		return x0 <= pos.x && pos.x <= x1 && y0 <= pos.y && pos.y <= y1;
	}

	private Camera FindCamera()
	{
		int bit = 1 << gameObject.layer;
		foreach (Camera cam in FindObjectsOfType<Camera>()) {
			if (cam.enabled && cam.gameObject.activeInHierarchy && 0 != (cam.cullingMask & bit)) return cam;
		}
		return null;
	}
}
