using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The IllustBook scene: SeqIllustBook with its UI, icon and 1 m marker prefabs; the main camera looks
		//!			at the origin, where the detail view puts the model.
		static void IllustBook()
		{
			Persistent();
			Common();
			Build.MainCamera().transform.position = new Vector3(0f, 0f, -2.5f);
			SeqIllustBook seq = Build.Obj("SeqIllustBook").AddComponent<SeqIllustBook>();
			seq.Prefab_IllustBookUI = IllustBookUI();
			seq.Prefab_IllustIconUI = Build.Prefab(() => {
				GameObject icon = Build.Button(null, "IllustIcon", 0f, 0f, 0.5f, 0.45f);
				icon.layer = Build.GUI_LAYER;
				// The icon atlas: one picture a species, in eWhaleType order.
				string[] names = new string[24];
				for (int i = 0; i < names.Length; i++) {
					names[i] = WhaleDB.GetWhaleName((eWhaleType)i);
				}
				Build.Sprite(icon, "Whale").GetComponent<Easy2DSprite>().m_SpriteNames = names;
				return icon;
			});
			seq.Prefab_Scale1m = Build.Prefab(() => Build.Obj("Scale1m"));
		}

		//! @brief	The book's UI: list page (4 icon pages, page arrows), detail page (name label, text, voice button)
		//!			and the back button at the top left.
		static GameObject IllustBookUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("IllustBookUI");
				Build.GUICamera(root);
				GameObject top_left = Build.Obj("TopLeft", root, -1.6f, 0.92f);
				Build.Button(top_left, "Btn_Back", -0.014f, -0.034f, 0.3f, 0.15f);

				GameObject list = Build.Obj("ListPage", root);
				Build.Button(list, "Btn_Left", -1.5f, -0.1f, 0.3f, 0.3f);
				Build.Button(list, "Btn_Right", 1.5f, -0.1f, 0.3f, 0.3f);
				GameObject icons = Build.Obj("IconRoot", list);
				for (int i = 1; i <= 4; i++) {
					Build.Obj(string.Format("IconRoot{0:00}", i), icons);
				}

				GameObject detail = Build.Obj("DetailPage", root);
				Build.Sprite(detail, "Label", -1.0f, 0.8f);
				Build.Text(detail, "DetailText", -1.6f, -0.55f);
				GameObject voice = Build.Button(detail, "Btn_Voice", 1.5f, 0.8f, 0.3f, 0.2f);
				Build.Sprite(voice, "click").SetActive(false);
				return root;
			});
		}
	}
}
