using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Save scene: the keep-photos sequence with its list UI and the preview page.
		static void Save()
		{
			Persistent();
			Common();
			SeqSave seq = Build.Obj("SeqSave").AddComponent<SeqSave>();
			seq.m_SaveUI = SaveUI();
			seq.m_PreviewUI = Build.Prefab(() => {
				GameObject page = Build.UIRoot("Preview");
				page.AddComponent<Easy2DSimpleSprite>();
				Build.Button(page, "Check", 0f, 0f, 0.2f, 0.16f);
				return page;
			});
			Build.MainCamera();
		}

		//! @brief	The list: its own GUI camera, title, OK, the preview root, the 12 thumbnails with their checks, the confirm.
		static GameObject SaveUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("SaveUI");
				// Its view leaves the banner's room like the main camera's: the photo's height is 2 units, a preview page the screen's width.
				Build.GUICamera(root).gameObject.AddComponent<CameraAdjuster>();
				Build.Text(root, "Title", 0f, 0.9f);
				Build.Button(root, "Btn_OK", 1.45f, -0.85f);
				Build.Obj("PreviewRoot", root, 0f, 0f, -2f);
				for (int i = 1; i <= 12; i++) {
					GameObject pict = Build.SimpleSprite(root, string.Format("Pict{0:00}", i));
					pict.AddComponent<BoxCollider>();
					Build.Button(pict, "Check", 0f, 0f, 0.2f, 0.16f);
				}
				Confirm(root, -3f);
				return root;
			});
		}
	}
}
