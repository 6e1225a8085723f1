using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The version the Setting screen shows (the app's bundle version).
		public const string BundleVersion = "1.0.0";

		//! @brief	The Setting scene: the sequence with its UI (rebuilt on each toggle, so the GUI camera stays in the scene).
		static void Setting()
		{
			Common();
			Build.MainCamera().gameObject.AddComponent<CameraAdjuster>();
			Build.GUICamera();
			SeqSetting seq = Build.Obj("SeqSetting").AddComponent<SeqSetting>();
			seq.Prefab_SettingUI = SettingUI();
			seq.Bundle_Version = BundleVersion;
		}

		//! @brief	The setting UI: back, and a row for each setting (Banner, Camera, Tutorial, Restore), each with its on/off
		//!			button and the button's label "Test"; the gate's UI.
		static GameObject SettingUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("SettingUI");
				Build.Button(root, "Btn_Back", -1.55f, -0.85f);
				string[] rows = { "Banner", "Camera", "Tutorial", "Restore" };
				for (int i = 0; i < rows.Length; i++) {
					GameObject row = Build.Obj(rows[i], root, 0f, 0.45f - 0.3f * i);
					Build.Text(Build.Button(row, "Btn_OnOff", 0.8f, 0f), "Test");
				}
				Build.Obj("ParentalGate", root);
				return root;
			});
		}
	}
}
