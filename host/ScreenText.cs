using System;
using System.Text;
using UnityEngine;

namespace Host
{
	//! @brief	What the `screen` command prints, and finding what `tap` presses.
	public static class ScreenText
	{
		//! @brief	The active object of that name (the first found); "Parent/Name" picks the one under that parent.
		public static GameObject FindActive(string name)
		{
			string[] path = name.Split('/');
			string parent = path.Length > 1 ? path[path.Length - 2] : null;
			foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
				if (obj.name == path[path.Length - 1] && obj.activeInHierarchy
					&& (parent == null || (obj.transform.parent != null && obj.transform.parent.name == parent))) {
					return obj;
				}
			}
			return null;
		}

		//! @brief	The camera that shows an object: a button's own, else the first enabled one whose mask holds its layer.
		static Camera CameraOf(GameObject obj)
		{
			Easy2DButton button = obj.GetComponent<Easy2DButton>();
			if (button != null && button.m_GUICamera != null) {
				return button.m_GUICamera;
			}
			Camera found = null;
			foreach (Camera cam in UnityEngine.Object.FindObjectsOfType<Camera>()) {
				if (cam.enabled && cam.gameObject.activeInHierarchy && 0 != (cam.cullingMask & (1 << obj.layer))) {
					if (found == null || cam.depth > found.depth) {
						found = cam;
					}
				}
			}
			return found;
		}

		//! @brief	Where an object (its box's centre) stands on the screen.
		public static Vector2 ScreenPoint(GameObject obj)
		{
			Camera cam = CameraOf(obj);
			BoxCollider box = obj.GetComponent<BoxCollider>();
			Vector3 world = obj.transform.TransformPoint(box != null ? box.center : Vector3.zero);
			Vector3 p = cam != null ? cam.WorldToScreenPoint(world) : Vector3.zero;
			return new Vector2(p.x, p.y);
		}

		public static string Print()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("== scene " + Engine.CurrentScene + "  score " + SaveData.GetScore() + (GlobalDataManage.IsDrawLoading() ? "  [loading]" : ""));
			foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
				string what = Describe(obj);
				if (what != null) {
					Vector2 p = ScreenPoint(obj);
					string name = obj.name == "SysFontText" && obj.transform.parent != null ? obj.transform.parent.name : obj.name;
					sb.AppendLine(string.Format("  {0} ({1:0},{2:0}) {3}", name, p.x, p.y, what));
				}
			}
			foreach (GUIItem item in GUI.Items) {
				sb.AppendLine("  gui " + item);
			}
			if (AndroidMesWindow.IsOpen) {
				sb.AppendLine("  dialog " + AndroidMesWindow.Describe());
			}
			return sb.ToString();
		}

		//! @brief	An object's text, sprite or button; null for a plain one.
		static string Describe(GameObject obj)
		{
			if (!obj.activeInHierarchy) {
				return null;
			}
			SysFontText sys = obj.GetComponent<SysFontText>();
			if (sys != null) {
				return "text \"" + sys.Text + "\"";
			}
			TextMesh mesh = obj.GetComponent<TextMesh>();
			if (mesh != null) {
				return "text \"" + mesh.text + "\"";
			}
			Easy2DButton button = obj.GetComponent<Easy2DButton>();
			if (button != null) {
				return "button " + button.m_SpriteName;
			}
			Easy2DSprite sprite = obj.GetComponent<Easy2DSprite>();
			if (sprite != null) {
				return sprite.Describe();
			}
			Easy2DSimpleSprite simple = obj.GetComponent<Easy2DSimpleSprite>();
			if (simple != null) {
				return simple.Describe();
			}
			return null;
		}
	}
}
