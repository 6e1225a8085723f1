using System;
using UnityEngine;

namespace Host
{
	//! @brief	Blank placeholder pieces the scenes and prefabs are made of.
	public static class Build
	{
		public static readonly int GUI_LAYER = LayerMask.NameToLayer("GUI");

		//! @brief	A named object under a parent, at a local place, on the parent's layer.
		public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
		{
			GameObject obj = new GameObject(name);
			if (parent != null) {
				obj.layer = parent.layer;
				obj.transform.parent = parent.transform;
			}
			obj.transform.localPosition = new Vector3(x, y, z);
			return obj;
		}

		//! @brief	A prefab: built as an asset, so it gets no messages until instantiated.
		public static GameObject Prefab(Func<GameObject> build)
		{
			return Engine.MakeAsset(build);
		}

		//! @brief	A UI root on the GUI layer.
		public static GameObject UIRoot(string name)
		{
			GameObject obj = Obj(name);
			obj.layer = GUI_LAYER;
			return obj;
		}

		//! @brief	A button with its sprite and a box of w x h units around its place.
		public static GameObject Button(GameObject parent, string name, float x, float y, float w = 0.3f, float h = 0.2f)
		{
			GameObject obj = Obj(name, parent, x, y);
			obj.AddComponent<Easy2DSprite>();
			BoxCollider box = obj.AddComponent<BoxCollider>();
			box.size = new Vector3(w, h, 0f);
			obj.AddComponent<Easy2DButton>();
			return obj;
		}

		//! @brief	An atlas sprite.
		public static GameObject Sprite(GameObject parent, string name, float x = 0f, float y = 0f)
		{
			GameObject obj = Obj(name, parent, x, y);
			obj.AddComponent<Easy2DSprite>();
			return obj;
		}

		//! @brief	A texture sprite.
		public static GameObject SimpleSprite(GameObject parent, string name, float x = 0f, float y = 0f)
		{
			GameObject obj = Obj(name, parent, x, y);
			obj.AddComponent<Easy2DSimpleSprite>();
			return obj;
		}

		//! @brief	A text the game sets through Utility.SetText: the named object with its system-font text child "SysFontText".
		public static GameObject Text(GameObject parent, string name, float x = 0f, float y = 0f)
		{
			GameObject obj = Obj(name, parent, x, y);
			Obj("SysFontText", obj).AddComponent<SysFontText>();
			return obj;
		}

		//! @brief	The scene's main camera on the Default layer: every layer but GUI.
		public static Camera MainCamera()
		{
			GameObject obj = Obj("Main Camera");
			obj.tag = "MainCamera";
			Camera cam = obj.AddComponent<Camera>();
			cam.cullingMask = ~(1 << GUI_LAYER);
			cam.fieldOfView = 45f;
			return cam;
		}

		//! @brief	An orthographic camera for the GUI layer: the screen's height is 2 units.
		public static Camera GUICamera(GameObject parent = null)
		{
			GameObject obj = Obj("GUICamera", parent, 0f, 0f, -10f);
			obj.layer = GUI_LAYER;
			Camera cam = obj.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = 1f;
			cam.cullingMask = 1 << GUI_LAYER;
			cam.clearFlags = CameraClearFlags.Depth;
			cam.depth = 10f;
			return cam;
		}

		//! @brief	A blank texture of a name.
		public static Texture2D Texture(string name, int w = 8, int h = 8)
		{
			Texture2D tex = new Texture2D(w, h);
			tex.name = name;
			return tex;
		}

		//! @brief	A plain material of a colour.
		public static Material Material(string name, Color color)
		{
			Material mat = new Material(Shader.Find("Diffuse"));
			mat.name = name;
			mat.color = color;
			return mat;
		}
	}
}
