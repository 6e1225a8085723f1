using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The globe turn (pitch, yaw) that faces each stage's icon to the camera: SeqSelect.g_IconRoll's values.
		static readonly Vector2[] g_SelectIconRoll = {
			new Vector2(330, 115), new Vector2(40, 122), new Vector2(320, 18),
			new Vector2(40, 345), new Vector2(345, 25), new Vector2(340, 70),
			new Vector2(340, 325), new Vector2(320, 180), new Vector2(335, 150),
		};

		//! @brief	The StageSel scene: the globe (BGRoot > RollRootX (pitch) > RollRootY (yaw) > icon01..09) in front of the
		//!			main camera, and the sequence with its select UI (own GUI camera).
		static void StageSel()
		{
			Common();
			Camera cam = Build.MainCamera();
			cam.gameObject.AddComponent<CameraAdjuster>();
			Build.Obj("Sky").AddComponent<sky_rotate>();

			GameObject bg = Build.Obj("BGRoot", null, 0f, 0f, 60f);
			GameObject rollX = Build.Obj("RollRootX", bg);
			GameObject rollY = Build.Obj("RollRootY", rollX);
			for (int i = 0; i < 9; i++) {
				// On the sphere where the stage's own turn brings it to the front (toward the camera).
				Vector3 p = Quaternion.Inverse(Quaternion.Euler(0f, g_SelectIconRoll[i].y, 0f)) * (Quaternion.Inverse(Quaternion.Euler(g_SelectIconRoll[i].x, 0f, 0f)) * new Vector3(0f, 0f, -10f));
				GameObject icon = Build.Obj(string.Format("icon{0:00}", i + 1), rollY, p.x, p.y, p.z);
				icon.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
				Animation anim = icon.AddComponent<Animation>();
				anim.AddClip(new AnimationClip { name = "idle", length = 1f, wrapMode = WrapMode.Loop }, "idle");
				anim.AddClip(new AnimationClip { name = "lock", length = 1f, wrapMode = WrapMode.Loop }, "lock");
			}

			SeqSelect seq = Build.Obj("SeqSelect").AddComponent<SeqSelect>();
			seq.Prefab_SelectUI = SelectUI();
		}

		//! @brief	The select UI: points, back, the flyer (its box is the area a tap outside closes), the confirm box, the gate's UI.
		static GameObject SelectUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("SelectUI");
				Build.GUICamera(root);
				Build.Text(root, "Text_pts", -1.3f, 0.55f);
				Build.Button(root, "Btn_Back", -1.55f, -0.85f);

				GameObject flyer = Build.Obj("FlyerRoot", root);
				flyer.AddComponent<BoxCollider>().size = new Vector3(2.0f, 1.6f, 0.1f);
				Build.SimpleSprite(flyer, "Image", 0f, 0.25f);
				Build.Text(flyer, "Text_Msg", -0.4f, -0.35f);
				Build.Text(flyer, "Text_Price", 0.4f, -0.35f);
				Build.Text(Build.Button(flyer, "Btn_01", 0.55f, -0.6f), "Text");

				Build.Button(Confirm(root, -1f), "Btn_OK", 0f, -0.55f);
				Build.Obj("ParentalGate", root);
				return root;
			});
		}
	}
}
