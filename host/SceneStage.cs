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
			ShipPrefabs(out seq.Prefab_Ship, out seq.Prefab_ShipEffect);
			seq.Material_Photo = Build.Material("Photo", Color.white);

			Build.Obj("RenderSetting").AddComponent<RenderSetting>().m_Fog = true;
			Build.Obj("Sky").AddComponent<sky_rotate>();
			Build.MainCamera().gameObject.AddComponent<CameraAdjuster>();
			Build.GUICamera();
		}

		//! @brief	The stage's UI: back, shutter with film count, stage name, compass, finder, finish, tutorial, quit confirm.
		static GameObject StageUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("StageUI");
				Build.Button(root, "Btn_Back", -1.55f, 0.85f);
				GameObject shutter = Build.Button(root, "Btn_Shutter", 1.5f, -0.2f, 0.4f, 0.4f);
				Build.Text(Build.Obj("Film", shutter, 0f, -0.3f), "Text");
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
				Build.Text(Build.Sprite(finish, "BG", 0f, -0.3f), "Text");
				GameObject tutorial = Build.Obj("Tutorial", root);
				Build.SimpleSprite(tutorial, "Page");
				Build.Text(tutorial, "Text", 0f, -0.8f);
				Confirm(root);
				return root;
			});
		}

		//! @brief	The result's UI: species, action and size on the left, the five ranks, points and bonus on the right, OK.
		static GameObject StageResultUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("ResultUI");
				Build.Text(Build.Button(root, "Btn_OK", 1.4f, -0.8f), "Text");
				Build.Text(Build.Sprite(root, "Point", 1.2f, 0.85f), "Text");
				GameObject left = Build.Obj("Left", root, -1f, 0.3f);
				Build.Text(Build.Sprite(left, "WhaleName", 0f, 0.4f), "Text");
				Build.Sprite(left, "WhaleIcon", -0.5f, 0.4f);
				Build.Text(left, "ActionName", 0f, 0.2f);
				Build.Text(left, "WhaleLength", 0f, 0f);
				Build.Sprite(left, "Update", 0.5f, 0f);
				Build.Sprite(left, "New", 0.5f, 0.4f);
				GameObject right = Build.Obj("Right", root, 1f, 0.3f);
				for (int i = 1; i <= 5; i++) {
					Build.Sprite(Build.Obj(string.Format("Item{0:00}", i), right, 0f, 0.5f - 0.2f * i), "Rank");
				}
				Build.Text(Build.Sprite(right, "AddPoint", 0f, -0.6f), "Text");
				Build.Text(Build.Sprite(right, "Bonus", 0.5f, -0.6f), "Text");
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

		//! @brief	A tour demo: the camera node behind the ship, looking away from it.
		static GameObject StageDemo(string name, float length)
		{
			return Build.Prefab(() => DemoRoot(name, length, new Vector3(0f, 5.7f, -4f), Quaternion.Euler(0f, 180f, 0f)));
		}

		//! @brief	The ship (its hull "ship1") and its wake, for the tour and the capture tool.
		static void ShipPrefabs(out GameObject ship, out GameObject wake)
		{
			ship = Build.Prefab(() => {
				GameObject obj = Build.Obj("Ship");
				Build.Obj("ship1", obj);
				return obj;
			});
			wake = Build.Prefab(() => Build.Obj("ShipEffect"));
		}
	}
}
