using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Title scene, the first one: it also holds the one persistent object.
		static void Title()
		{
			Persistent();
			Common();
			Camera cam = Build.MainCamera();
			cam.transform.position = new Vector3(0f, 3f, -20f);
			cam.gameObject.AddComponent<CameraAdjuster>();
			Build.GUICamera();
			Build.Obj("Sky").AddComponent<sky_rotate>();

			SeqTitle seq = Build.Obj("SeqTitle").AddComponent<SeqTitle>();
			seq.Prefab_TitleUI = TitleUI();
			seq.Prefab_FirstDemo = FirstDemoPrefab();
			seq.Prefab_TitleDemo = TitleDemoPrefab();
		}

		//! @brief	The object that lives for the whole run, made once.
		static void Persistent()
		{
			if (Object.FindObjectOfType<GlobalDataManage>() != null) {
				return;
			}
			GameObject obj = Build.Obj("GlobalData");
			obj.AddComponent<GlobalDataManage>();
			obj.AddComponent<PhotoManage>();
			obj.AddComponent<MelletiaAd>();
			obj.AddComponent<MelletiaBannerView>();
			obj.AddComponent<MelletiaReward>();
			obj.AddComponent<MelletiaIcon>();
			obj.AddComponent<FrameRate>();
		}

		//! @brief	The title menu: three roots that slide (logo up, menu and corner buttons down), Btn_01..06 in eBtn order
		//!			(Watching, IllustBook, Album, More, Setting, Reward), the More badge, the gate's UI.
		static GameObject TitleUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("TitleUI");
				Build.Obj("MoveRoot0", root);
				GameObject menu = Build.Obj("MoveRoot1", root);
				Build.Button(menu, "Btn_01", -1.2f, -0.45f);
				Build.Button(menu, "Btn_02", -0.4f, -0.45f);
				Build.Button(menu, "Btn_03", 0.4f, -0.45f);
				Build.Button(menu, "Btn_04", 1.2f, -0.45f);
				Build.Sprite(menu, "GetPts", 1.35f, -0.3f);
				GameObject corner = Build.Obj("MoveRoot2", root);
				Build.Button(corner, "Btn_05", -1.5f, -0.85f);
				Build.Button(corner, "Btn_06", 1.5f, -0.85f);
				Build.Obj("ParentalGate", root);
				return root;
			});
		}

		//! @brief	A demo: the animated root of a length with the camera node "DemoCam" (its x scale is the field of view).
		static GameObject DemoRoot(string name, float length, Vector3 camPos, Quaternion camRot)
		{
			GameObject root = Build.Obj(name);
			Animation anim = root.AddComponent<Animation>();
			anim.clip = new AnimationClip { name = name, length = length };
			anim.AddClip(anim.clip, name);
			anim.playAutomatically = false;
			GameObject cam = Build.Obj("DemoCam", root, camPos.x, camPos.y, camPos.z);
			cam.transform.localRotation = camRot;
			cam.transform.localScale = new Vector3(45f, 1f, 1f);
			return root;
		}

		//! @brief	A title demo's camera path, turned away from the whale as the demo nodes are.
		static GameObject TitleDemoRoot(string name, float length, Vector3 camPos)
		{
			return DemoRoot(name, length, camPos, Quaternion.LookRotation(camPos - new Vector3(0f, 1f, 0f)));
		}

		//! @brief	The intro demo: the humpback breach (camera path and the whale's "demo" motion, 8 s).
		static GameObject FirstDemoPrefab()
		{
			GameObject demo = Build.Prefab(() => TitleDemoRoot("Demo_First", 8f, new Vector3(0f, 2f, -25f)));
			return Build.Prefab(() => {
				GameObject root = Build.Obj("FirstDemo");
				FirstDemo first = root.AddComponent<FirstDemo>();
				first.Prefab_Demo = demo;
				first.Prefab_Motion = new AnimationClip { name = "Humpback_demo", length = 8f };
				return root;
			});
		}

		//! @brief	The attract demo: one camera path for each DemoDB layout, with the two whale anchors (scale 1: whales start at once).
		static GameObject TitleDemoPrefab()
		{
			int count = 5;
			GameObject[] demos = new GameObject[count];
			float[] speeds = new float[count];
			for (int i = 0; i < count; i++) {
				int n = i + 1;
				demos[i] = Build.Prefab(() => {
					GameObject root = TitleDemoRoot(string.Format("Demo_Camera{0:00}", n), 10f, new Vector3(-10f + 5f * n, 2f, -30f));
					Build.Obj("Wposi1", root, -4f, 0f, 0f);
					Build.Obj("Wposi2", root, 4f, 0f, 5f);
					return root;
				});
				speeds[i] = 1f;
			}
			return Build.Prefab(() => {
				GameObject root = Build.Obj("TitleDemo");
				TitleDemo demo = root.AddComponent<TitleDemo>();
				demo.Prefab_DemoAnime = demos;
				demo.Speed_DemoAnime = speeds;
				return root;
			});
		}
	}
}
