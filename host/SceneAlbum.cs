using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Album scene: SeqAlbum with its UI, thumbnail and preview prefabs and the export logo.
		static void Album()
		{
			Persistent();
			Common();
			Build.MainCamera();
			SeqAlbum seq = Build.Obj("SeqAlbum").AddComponent<SeqAlbum>();
			seq.m_AlbumUI = AlbumUI();
			seq.m_ThumbUI = Build.Prefab(() => {
				GameObject obj = Build.UIRoot("Thumbnail");
				obj.AddComponent<Easy2DSimpleSprite>();
				obj.AddComponent<BoxCollider>();
				return obj;
			});
			seq.m_PreviewUI = Build.Prefab(() => {
				GameObject obj = Build.UIRoot("Preview");
				obj.AddComponent<Easy2DSimpleSprite>();
				return obj;
			});
			seq.m_LogoTex = AlbumLogo();
		}

		//! @brief	The logo stamped on exported photos (a field of the scene, set in the scene as the game has it): a plain
		//!			opaque white block, 512 x 128 for a 1536-high photo, so an export shows where it lands.
		static Texture2D AlbumLogo()
		{
			Texture2D logo = Build.Texture("AlbumLogo", 512, 128);
			Color[] px = logo.GetPixels();
			for (int i = 0; i < px.Length; i++) {
				px[i] = Color.white;
			}
			logo.SetPixels(px);
			return logo;
		}

		//! @brief	The album's UI: list page (thumbnails, page arrows), view page (previews, arrows, dust, put; the
		//!			bar SeqAlbum slides down at the bottom), the delete confirm and the back button at the top left.
		static GameObject AlbumUI()
		{
			return Build.Prefab(() => {
				GameObject root = Build.UIRoot("AlbumUI");
				Build.GUICamera(root);
				// SeqAlbum places Btn_Back at (-0.014,-0.034) of its anchor and slides it up by 0.3 to hide it.
				GameObject top_left = Build.Obj("TopLeft", root, -1.6f, 0.92f);
				Build.Button(top_left, "Btn_Back", -0.014f, -0.034f, 0.3f, 0.15f);

				GameObject list = Build.Obj("ListPage", root);
				Build.Button(list, "Btn_Left", -1.5f, -0.85f, 0.3f, 0.2f);
				Build.Button(list, "Btn_Right", 1.5f, -0.85f, 0.3f, 0.2f);
				Build.Obj("ThumbnailRoot", list);

				GameObject view = Build.Obj("ViewPage", root);
				Build.Obj("PreviewRoot", view);
				// SeqAlbum places these at their own points of the bottom anchor and slides them down by 0.3 to hide them.
				GameObject bottom = Build.Obj("Bottom", view, 0f, -0.85f);
				Build.Sprite(bottom, "BG");
				Build.Button(bottom, "Btn_Left", -0.5f, 0.12f, 0.25f, 0.2f);
				Build.Button(bottom, "Btn_Right", 0.5f, 0.12f, 0.25f, 0.2f);
				Build.Button(bottom, "Btn_Dust", 0.1f, 0f, 0.12f, 0.12f);
				Build.Button(bottom, "Btn_Put", -0.05f, 0f, 0.12f, 0.12f);

				// The album writes OK and Cancel on its confirm's buttons.
				GameObject confirm = Confirm(root, -2f);
				Build.Text(confirm.transform.Find("Btn_Yes").gameObject, "Text");
				Build.Text(confirm.transform.Find("Btn_No").gameObject, "Text");
				return root;
			});
		}
	}
}
