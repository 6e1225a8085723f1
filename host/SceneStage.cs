using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Stage scene: the tour's sequence with its prefabs, the render settings, the sky, the main camera and the GUI camera.
		static void Stage()
		{
			Persistent();
			Common();

			SeqStage seq = Build.Obj("SeqStage").AddComponent<SeqStage>();
			seq.Prefab_StageUI = StageUI();
			seq.Prefab_ResultUI = StageResultUI();
			seq.Prefab_PhotoUI = StagePhotoUI();
			seq.Prefab_WhaleMgr = Build.Prefab(() => {
				GameObject obj = Build.Obj("WhaleManage");
				obj.AddComponent<WhaleManage>();
				return obj;
			});
			seq.Prefab_Flash = Build.Prefab(() => {
				GameObject obj = Build.Obj("Flash");
				FlashEffect flash = obj.AddComponent<FlashEffect>();
				flash.FadeOutSec = 0.1f;
				flash.FadeInSec = 0.7f;
				return obj;
			});
			seq.Prefab_Demo_OP = StageDemo("Demo_OP", 4f);
			seq.Prefab_Demo_ED = StageDemo("Demo_ED", 3f);
			seq.Prefab_Ship = Build.Prefab(() => {
				GameObject obj = Build.Obj("Ship");
				Build.Obj("ship1", obj);
				return obj;
			});
			seq.Prefab_ShipEffect = Build.Prefab(() => Build.Obj("ShipEffect"));
			seq.Material_Photo = Build.Material("Photo", Color.white);

			Build.Obj("RenderSetting").AddComponent<RenderSetting>().m_Fog = true;
			Build.Obj("Sky").AddComponent<sky_rotate>();
			Build.MainCamera().gameObject.AddComponent<CameraAdjuster>();
			Build.GUICamera();
		}

		//! @brief	A label: the named object with the system-font text that Utility.SetText writes to.
		static GameObject StageText(GameObject parent, string name, float x = 0f, float y = 0f)
		{
			GameObject obj = Build.Obj(name, parent, x, y);
			Build.Text(obj, "SysFontText");
			return obj;
		}

		//! @brief	The stage's UI: back, shutter with film count, stage name, compass, finder, finish, tutorial, quit confirm.
		static GameObject StageUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("StageUI");
				Build.Button(root, "Btn_Back", -1.55f, 0.85f);
				GameObject shutter = Build.Button(root, "Btn_Shutter", 1.5f, -0.2f, 0.4f, 0.4f);
				StageText(Build.Obj("Film", shutter, 0f, -0.3f), "Text");
				Build.Sprite(root, "StageName", -0.2f, 0.2f);
				GameObject dir = Build.Obj("Direction", root);
				for (int i = 1; i <= 12; i++) {
					Build.Sprite(dir, string.Format("No{0:00}", i));
				}
				for (int i = 1; i <= 5; i++) {
					Build.Sprite(dir, string.Format("Half{0:00}", i));
				}
				for (int i = 1; i <= 10; i++) {
					Build.Sprite(dir, string.Format("Quart{0:00}", i));
				}
				Build.Sprite(root, "Finder");
				GameObject finish = Build.Obj("Finish", root);
				Build.Sprite(finish, "Label", 0f, 0.2f);
				StageText(Build.Sprite(finish, "BG", 0f, -0.3f), "Text");
				GameObject tutorial = Build.Obj("Tutorial", root);
				Build.SimpleSprite(tutorial, "Page");
				StageText(tutorial, "Text", 0f, -0.8f);
				GameObject confirm = Build.Obj("Confirm", root);
				StageText(confirm, "Text", 0f, 0.3f);
				Build.Button(confirm, "Btn_Yes", -0.5f, -0.3f);
				Build.Button(confirm, "Btn_No", 0.5f, -0.3f);
				return root;
			});
		}

		//! @brief	The result's UI: species, action and size on the left, the five ranks, points and bonus on the right, OK.
		static GameObject StageResultUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("ResultUI");
				StageText(Build.Button(root, "Btn_OK", 1.4f, -0.8f), "Text");
				StageText(Build.Sprite(root, "Point", 1.2f, 0.85f), "Text");
				GameObject left = Build.Obj("Left", root, -1f, 0.3f);
				StageText(Build.Sprite(left, "WhaleName", 0f, 0.4f), "Text");
				Build.Sprite(left, "WhaleIcon", -0.5f, 0.4f);
				StageText(left, "ActionName", 0f, 0.2f);
				StageText(left, "WhaleLength", 0f, 0f);
				Build.Sprite(left, "Update", 0.5f, 0f);
				Build.Sprite(left, "New", 0.5f, 0.4f);
				GameObject right = Build.Obj("Right", root, 1f, 0.3f);
				for (int i = 1; i <= 5; i++) {
					Build.Sprite(Build.Obj(string.Format("Item{0:00}", i), right, 0f, 0.5f - 0.2f * i), "Rank");
				}
				StageText(Build.Sprite(right, "AddPoint", 0f, -0.6f), "Text");
				StageText(Build.Sprite(right, "Bonus", 0.5f, -0.6f), "Text");
				return root;
			});
		}

		//! @brief	The photo's UI: the print, its margin, the full-screen photo and their own GUI camera.
		static GameObject StagePhotoUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("PhotoUI");
				Build.SimpleSprite(root, "Photo");
				Build.SimpleSprite(root, "BG");
				Build.SimpleSprite(root, "Screen");
				Build.GUICamera(root).depth = 5f;
				return root;
			});
		}

		//! @brief	A demo: an animation of a length with the demo camera node (its x scale carries the field of view).
		static GameObject StageDemo(string name, float length)
		{
			return Build.Prefab(() => {
				GameObject root = Build.Obj(name);
				Animation anim = root.AddComponent<Animation>();
				anim.clip = new AnimationClip { name = name, length = length };
				anim.AddClip(anim.clip, name);
				anim.playAutomatically = false;
				GameObject cam = Build.Obj("DemoCam", root, 0f, 5.7f, -4f);
				cam.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
				cam.transform.localScale = new Vector3(45f, 1f, 1f);
				return root;
			});
		}
	}
}
