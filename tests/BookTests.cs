/*
 * Drives the album, the species book and the capture tool through World, which runs the host's
 * scenes from scripted input such as taps, drags, pinches, waits and IMGUI button presses.
 * KeepPhotos fills the save data and the data folder with photos before any scene is entered, so
 * the album finds them as if a tour had saved them. Plain supplies their single-colour pixels.
 * Each test then plays a script with w.Run and checks files, SaveData, scene objects and the
 * GUI.Items of the last frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

//! @brief	The album (job 12), the illustrated book (job 13) and the capture tool (job 18), through the host's scenes.
public class BookTests
{
	//! @brief	Keeps photos of one colour each in the album, as the tour's save screen does; their names.
	static string[] KeepPhotos(int count)
	{
		// Full photos are screen-wide and PhotoManage.GetPhotoHeight() high. Thumbnails are an
		// eighth of each side and are saved under the same name with the thumbnail flag set.
		int w = Screen.width, h = PhotoManage.GetPhotoHeight();
		string[] names = new string[count];
		for (int i = 0; i < count; i++) {
			// Four-digit numbering: index 3 gives RealWhales0003.png.
			names[i] = string.Format("RealWhales{0:0000}.png", i);
			// Red grows with the index (0, 0.1, 0.2 ...), so the kept photos differ from one
			// another.
			Color color = new Color(0.1f * i, 0.3f, 0.5f);
			FileManage.SavePhoto(Plain(w, h, color), names[i], false);
			FileManage.SavePhoto(Plain(w / 8, h / 8, color), names[i], true);
			SaveData.AddPhoto(names[i]);
		}
		SaveData.AddPhotoIndex(count);
		// Saving here means a scene loaded later, or a SaveData.Load in the test, reads the kept
		// photos from the file.
		SaveData.Save();
		return names;
	}

	static Texture2D Plain(int w, int h, Color color)
	{
		// RGB24 has no alpha, so stored alpha is forced to 1 and EncodeToPNG writes the image
		// without an alpha channel.
		Texture2D tex = new Texture2D(w, h, TextureFormat.RGB24, false);
		// GetPixels returns a copy, so the filled array has to be handed back through SetPixels.
		Color[] px = tex.GetPixels();
		for (int i = 0; i < px.Length; i++) {
			px[i] = color;
		}
		tex.SetPixels(px);
		return tex;
	}

	//! @brief	The labels of the IMGUI buttons (not repeat buttons) drawn in the last frame.
	static List<string> ButtonsOnScreen()
	{
		List<string> list = new List<string>();
		foreach (GUIItem item in GUI.Items) {
			// Only kind "Button" counts, so other IMGUI items such as repeat buttons or labels are
			// left out.
			if (item.kind == "Button") {
				list.Add(item.text);
			}
		}
		return list;
	}

	[Fact]
	public void AlbumDeleteRemovesTheFileAndTheName()
	{
		using (World w = new World()) {
			string[] names = KeepPhotos(3);
			Directory.Delete(Path.Combine(w.Data, "sdcard", "DCIM", "Camera"));
			// thumbnail01 is the second kept photo, so the deletion below removes names[1] and
			// leaves the first and third.
			w.Run(World.PastIntro, "tap Btn_03", "wait 2", "tap thumbnail01", "wait 0.5");
			Assert.False(ScreenText.FindActive("Btn_Put"));			// no DCIM/Camera folder: no export

			w.Run("tap Btn_Dust", "wait 0.2");
			Assert.Equal("Are you sure you want to delete the photo?", World.Text("Text"));
			// Btn_No cancels, so the count is still 3 before the dialog is opened again and
			// confirmed.
			w.Run("tap Btn_No", "wait 0.2", "tap Btn_Dust", "wait 0.2");
			Assert.Equal(3, SaveData.GetPhotoNum());
			w.Run("tap Btn_Yes", "wait 0.2");

			Assert.False(File.Exists(Path.Combine(w.Data, names[1])));
			Assert.False(File.Exists(Path.Combine(w.Data, "Thumbnail", names[1])));
			Assert.True(File.Exists(Path.Combine(w.Data, names[2])));
			// Reloading from the file shows that the deletion was saved, not only changed in
			// memory.
			SaveData.Load();
			Assert.Equal(new[] { names[0], names[2] }, new[] { SaveData.GetPhotoName(0), SaveData.GetPhotoName(1) });
			Assert.Equal(2, SaveData.GetPhotoNum());
			Assert.Null(GameObject.Find("preview02"));
		}
	}

	[Fact]
	public void AlbumExportsIntoTheCameraFolderWithItsMessage()
	{
		using (World w = new World()) {
			string[] names = KeepPhotos(7);
			string camera = Path.Combine(w.Data, "sdcard", "DCIM", "Camera");
			w.Run(World.PastIntro, "tap Btn_03", "wait 2");
			// The leftward drag scrolls the thumbnails so that thumbnail06, the seventh photo, can
			// be tapped.
			w.Run("drag 900 300 200 300 0.3", "wait 1.5", "tap thumbnail06", "wait 0.5", "tap Btn_Put", "wait 0.2");

			string file = Path.Combine(camera, "Photo_" + names[6]);
			Texture2D tex = new Texture2D(2, 2);
			Assert.True(tex.LoadImage(File.ReadAllBytes(file)));
			// Rows count from the bottom, so (width - 1, 0) is the bottom-right pixel.
			Assert.Equal(Color.white, tex.GetPixel(tex.width - 1, 0));				// the scene's logo: a white block
			Assert.NotEqual(Color.white, tex.GetPixel(tex.width - 1, tex.height / 2));
			Assert.Equal("Save completion.\n" + camera + "/Photo_" + names[6], AndroidMesWindow.Message);
			w.Run("dialog 1", "wait 0.2");
			Assert.False(AndroidMesWindow.IsOpen);
		}
	}

	[Fact]
	public void TheLogoLandsOnlyInTheBottomRightCorner()
	{
		using (World w = new World()) {
			string[] names = KeepPhotos(1);
			Texture2D logo = Plain(768, 384, Color.white);				// on a 540-high photo: 270 x 135
			string dir = w.Data + "/";
			// AddLogo writes a copy named with the Photo_ prefix and returns its path. With no
			// logo texture it returns null.
			Assert.Equal(dir + "Photo_" + names[0], PhotoManage.AddLogo(dir, names[0], logo));
			Assert.Null(PhotoManage.AddLogo(dir, names[0], null));

			Texture2D tex = new Texture2D(2, 2);
			Assert.True(tex.LoadImage(File.ReadAllBytes(dir + "Photo_" + names[0])));
			Color photo = tex.GetPixel(0, 0);
			Assert.Equal(Color.white, tex.GetPixel(tex.width - 1, 0));
			// (width - 270, 134) is the top-left pixel of the 270 x 135 corner, so the corner's
			// edges are checked from inside here and from outside on the next two lines.
			Assert.Equal(Color.white, tex.GetPixel(tex.width - 270, 134));
			Assert.Equal(photo, tex.GetPixel(tex.width - 1, 135));		// above the corner
			Assert.Equal(photo, tex.GetPixel(tex.width - 271, 0));		// left of it
			Assert.Equal(photo, tex.GetPixel(tex.width - 1, tex.height - 1));

			Assert.Equal(dir + "Photo_" + names[0], PhotoManage.AddLogo(names[0], logo));	// the overload into the data folder
			Assert.True(tex.LoadImage(File.ReadAllBytes(dir + "Photo_" + names[0])));
			Assert.Equal(Color.white, tex.GetPixel(tex.width - 270, 134));
			Assert.Equal(photo, tex.GetPixel(tex.width - 1, 135));
		}
	}

	[Fact]
	public void AnUnlockedSpeciesOpensItsDetailALockedOneDoesNot()
	{
		using (World w = new World()) {
			SaveData.UnlockWhaleLock(eWhaleType.Orca);
			SaveData.UnlockWhaleLock(eWhaleType.Whitesided);
			w.Run(World.PastIntro, "tap Btn_02", "wait 2", "tapat 376 400", "wait 0.5");		// slot 0: Bottlenose, locked
			Assert.Null(ScreenText.FindActive("DetailPage"));

			w.Run("tapat 568 224", "wait 0.5");								// slot 4: Orca
			Assert.Equal("WhaleName_005", ScreenText.FindActive("Label").GetComponent<Easy2DSprite>().m_SpriteName);
			Assert.Equal("Binomial name : Orcinus orca\nlength : 5.7 ～ 9.8m\narea : coastal areas of all oceans and most seas.", World.Text("DetailText"));
			Assert.NotNull(GameObject.Find("Orca(Clone)"));
			Assert.NotNull(ScreenText.FindActive("Btn_Voice"));
			w.Run("tap Btn_Voice", "wait 0.2");
			Assert.True(SoundManage.IsPlayVoice());

			w.Run("tap Btn_Back", "wait 0.5", "tapat 376 224", "wait 0.5");		// slot 3: Whitesided, no voice
			// Going back removes the Orca model before the next species opens its detail.
			Assert.Null(GameObject.Find("Orca(Clone)"));
			Assert.Contains("Lagenorhynchus obliquidens", World.Text("DetailText"));
			Assert.Null(ScreenText.FindActive("Btn_Voice"));
		}
	}

	[Fact]
	public void TheDetailModelRotatesZoomsAndPlaysOnATap()
	{
		using (World w = new World("Title", "ja")) {
			SaveData.UnlockWhaleLock(eWhaleType.Orca);
			w.Run(World.PastIntro, "tap Btn_02", "wait 2", "tapat 568 224", "wait 0.5");
			Assert.Equal("学術名：Orcinus orca (和名：シャチ)\n体長：5.7 ～ 9.8 m\n生息地域：全ての海と海洋の沿岸付近。", World.Text("DetailText"));

			GameObject whale = GameObject.Find("Orca(Clone)");
			Animation anim = whale.GetComponentInChildren<Animation>();
			// The album clip starts frozen at speed 0. Only a tap on the model sets it playing.
			Assert.Equal(0f, anim["album"].speed);
			Quaternion before = whale.transform.rotation;
			w.Run("drag 500 300 700 300 0.3", "wait 0.5");
			Assert.NotEqual(before, whale.transform.rotation);
			w.Run("pinch 2", "wait 0.2");
			// With precision 3, the field of view must be 35 to three decimals after the pinch.
			// Btn_Back returns it to 45.
			Assert.Equal(35f, Camera.main.fieldOfView, 3);
			Assert.Equal(0f, anim["album"].speed);							// neither a drag nor a pinch is a tap
			w.Run("tapat 568 300", "wait 0.2");
			Assert.Equal(1f, anim["album"].speed);
			w.Run("tap Btn_Back", "wait 0.2");
			Assert.Equal(45f, Camera.main.fieldOfView);
		}
	}

	[Fact]
	public void TheCaptureToolSwitchesStageSpeciesAndMotionAndPauses()
	{
		using (World w = new World("ScreenShot")) {
			// ">>" moves to the next stage before GO loads it, giving Map02. In the next test "<<"
			// wraps round to Map09.
			w.Run("gui >>", "gui GO", "wait 0.2");
			Assert.NotNull(GameObject.Find("Map02(Clone)"));
			w.Run("gui シャチ", "wait 0.2", "gui breach_back", "wait 0.2");
			Animation anim = GameObject.Find("Orca(Clone)").GetComponentInChildren<Animation>();
			Assert.True(anim.IsPlaying("breach_back"));

			// PAUSE sets timeScale to 0, which holds the clip time and leaves no GUI item drawn. A
			// tap anywhere resumes.
			w.Run("gui PAUSE", "wait 0.2");
			float time = anim["breach_back"].time;
			w.Run("wait 0.5");
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(time, anim["breach_back"].time);
			Assert.Empty(GUI.Items);										// nothing over the shot
			w.Run("tapat 568 320", "wait 0.2");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(anim["breach_back"].time > time);

			// Back removes the model and brings back the species buttons, which are labelled by
			// Japanese name.
			w.Run("wait 8", "gui Back", "wait 0.2");
			Assert.Null(GameObject.Find("Orca(Clone)"));
			Assert.Contains("シャチ", ButtonsOnScreen());
		}
	}

	[Fact]
	public void TheCaptureToolsStagesWrapAndListOnlyTheirSpecies()
	{
		using (World w = new World("ScreenShot")) {
			w.Run("gui <<", "gui GO", "wait 0.2");
			Assert.NotNull(GameObject.Find("Map09(Clone)"));
			List<string> seen = new List<string>();
			// Types 0 to 23 are checked. Only those with a positive appear rate on Map09 should
			// have buttons, in type order and by Japanese name.
			for (int i = 0; i < 24; i++) {
				if (0f < MapDB.GetWhaleAppearRate(eStageID.Map09, (eWhaleType)i)) {
					seen.Add(WhaleDB.GetWhaleName_JP((eWhaleType)i));
				}
			}
			Assert.Equal(seen, ButtonsOnScreen());
		}
	}
}
