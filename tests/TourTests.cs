using System;
using System.Collections;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

//! @brief	The stage tour, its photos and results, keeping photos, the sea's waves (issue 6: jobs 9, 10, 11, 17),
//!			played from the title through the host's scenes and frame loop.
public class TourTests
{
	//! @brief	As a player from the first start: the intro demo skipped, Watching, stage 1's flyer, go watching.
	static World ToStage()
	{
		World w = new World("Title");
		w.Run("wait 3", "tapat 568 320", "wait 6", "tap Btn_01", "wait 3", "tap icon01", "wait 1", "tap Btn_01", "wait 4");
		Assert.Equal("Stage", Engine.CurrentScene);
		return w;
	}

	//! @brief	A tour of that many photos, quit through Back into Save.
	static World ToSave(int photos)
	{
		World w = ToStage();
		SkipIntroAndTutorial(w);
		for (int i = 0; i < photos; i++) {
			w.Run("tap Btn_Shutter");
			ResultAndOK(w);
		}
		w.Run("tap Btn_Back", "wait 0.5", "tap Btn_Yes", "wait 5");
		return w;
	}

	//! @brief	The intro skipped by a tap and the tutorial's three pages read.
	static void SkipIntroAndTutorial(World w)
	{
		w.Run("tapat 568 320", "wait 1", "tapat 568 320", "wait 0.3", "tapat 568 320", "wait 0.3", "tapat 568 320", "wait 0.5");
	}

	//! @brief	Where a surfaced whale of the stage is on the screen (clear of the buttons), if one is in view.
	static Vector2? WhaleInView()
	{
		WhaleManage wm = UnityEngine.Object.FindObjectOfType<WhaleManage>();
		WhalePlayer[] players = World.Field<WhalePlayer[]>(wm, "m_Action_Player");
		Camera cam = GlobalDataManage.Camera;
		for (int i = 0; players != null && i < World.Field<int>(wm, "m_Action_Num"); i++) {
			if (players[i] == null || players[i].m_Whale_Instance == null || players[i].m_Action_Command == eCmd.Under) {
				continue;
			}
			Vector3 p = cam.WorldToScreenPoint(players[i].GetPosition());
			if (p.z > 0f && 150f < p.x && p.x < 900f && 120f < p.y && p.y < 520f) {
				return new Vector2(p.x, p.y);
			}
		}
		return null;
	}

	//! @brief	Waits (looking around now and then) until a whale is in view, then taps it: the camera focuses on it.
	static void FocusWhale(World w)
	{
		for (int i = 0; i < 80; i++) {
			Vector2? p = WhaleInView();
			if (p != null) {
				w.Host.TapAt(p.Value);
				w.Run("wait 0.4");
				if (w.Screen().Contains("Finder")) {
					return;
				}
			}
			w.Run(i % 16 == 15 ? "drag 900 320 500 320 0.5" : "wait 0.5");
		}
		Assert.Fail("no whale came into view");
	}

	//! @brief	A result through to its OK, back to where the photo was taken.
	static string ResultAndOK(World w)
	{
		w.Run("wait 5");
		string result = w.Screen();
		w.Run("tap Btn_OK", "wait 1.5");
		return result;
	}

	//! @brief	The rank the result shows in its 5th item (the total).
	static string TotalRank()
	{
		GameObject item = Utility.SearchChild(GameObject.Find("ResultUI(Clone)"), "Item05");
		return Utility.SearchChild(item, "Rank").GetComponent<Easy2DSprite>().m_SpriteName;
	}

	// ---- job 9: the tour ----
	[Fact]
	public void Tour_IntroTutorial_LookAround_WhalesActWithEffects_TapFocuses_BackQuits()
	{
		using (World w = ToStage()) {
			Assert.Contains("StageName", w.Screen());
			w.Run("tapat 568 320", "wait 1");
			Assert.Contains("Tutorial/Tutorial01", w.Screen());
			w.Run("tapat 568 320", "wait 0.3", "tapat 568 320", "wait 0.3");
			Assert.Contains("Tutorial/Tutorial03", w.Screen());
			w.Run("tapat 568 320", "wait 0.5");
			Assert.Contains("Btn_Back", w.Screen());

			Camera cam = GlobalDataManage.Camera;
			w.Run("drag 300 320 700 320 1", "wait 1");
			Assert.InRange(cam.transform.eulerAngles.y, 270f, 340f);
			w.Run("pinch 2");
			Assert.True(cam.fieldOfView < 45f);

			FocusWhale(w);
			Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<WhaleEffect>());
			Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<EffectBase>());
			w.Run("tap Btn_Back", "wait 1", "tap Btn_Back", "wait 0.5");
			Assert.Contains("Are you sure you want to quit this tour?", w.Screen());
			w.Run("tap Btn_Yes", "wait 1");
			Assert.Contains("Total this tour: 0 pts.", w.Screen());
			// No photo taken: back to the stage select.
			w.Run("wait 4");
			Assert.Equal("StageSel", Engine.CurrentScene);
		}
	}

	[Fact]
	public void Compass_OnAWideScreen_TheNextHoursMarkerStandsOverItsDirection()
	{
		using (World w = new World("Stage")) {
			Screen.width = 1386;						// a 19.5:9 phone
			w.Run("wait 1");
			SkipIntroAndTutorial(w);
			Camera cam = GlobalDataManage.Camera;
			int hour = Mathf.FloorToInt(cam.transform.eulerAngles.y / 30f) + 1;
			Vector3 dir = Quaternion.Euler(cam.transform.eulerAngles.x, hour * 30f, 0f) * Vector3.forward;
			float x = cam.WorldToScreenPoint(cam.transform.position + dir * 100f).x;
			float marker = ScreenText.ScreenPoint(ScreenText.FindActive(string.Format("No{0:00}", (hour - 1) % 12 + 1))).x;
			Assert.InRange(marker - x, -60f, 60f);
		}
	}

	//! @brief	Makes a demo player and destroys it within one frame, before its Start.
	static IEnumerator DemoPlayerGoneBeforeStart(Camera cam, GameObject prefab)
	{
		yield return null;
		UnityEngine.Object.Destroy(DemoPlayer.Create(cam, prefab));
	}

	[Fact]
	public void DemoPlayer_TakesItsDemoAlong_AndOneGoneBeforeStartLeavesTheCamera()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 1");
			SkipIntroAndTutorial(w);
			Assert.Null(GameObject.Find("Demo_OP(Clone)"));
			Camera cam = GlobalDataManage.Camera;
			float fov = cam.fieldOfView;
			Quaternion rot = cam.transform.rotation;
			SeqStage seq = UnityEngine.Object.FindObjectOfType<SeqStage>();
			seq.StartCoroutine(DemoPlayerGoneBeforeStart(cam, seq.Prefab_Demo_ED));
			w.Run("wait 0.2");
			Assert.Equal(fov, cam.fieldOfView);
			Assert.Equal(rot, cam.transform.rotation);
		}
	}

	// ---- job 10: photo and result ----
	[Fact]
	public void ReadingAPhotoBeforeTheStorageCheck_EndsAtOnce()
	{
		using (World w = new World("Title")) {
			PhotoManage.ReadSequence();
			w.Run("wait 0.1");
			Assert.True(PhotoManage.IsEndSequence());
		}
	}

	[Fact]
	public void Photo_OfAWhaleInView_ScoresAboveD_UnlocksItsSpecies_RecordsItsSize_AndIsSaved()
	{
		using (World w = ToStage()) {
			SkipIntroAndTutorial(w);
			FocusWhale(w);
			eWhaleType type = World.Field<WhalePlayer[]>(UnityEngine.Object.FindObjectOfType<WhaleManage>(), "m_Action_Player")[0].m_Whale_Type;
			Assert.False(SaveData.CheckWhaleLock(type));
			// In focus, a tap after a second takes the photo.
			w.Run("wait 1.2", "tapat 568 320", "wait 5");
			Assert.NotEqual("Rank_D", TotalRank());
			string result = w.Screen();
			Assert.Contains("New", result);
			Assert.Contains("Update", result);
			w.Run("tap Btn_OK", "wait 1.5");
			Assert.True(SaveData.GetScore() > 0);
			Assert.True(SaveData.CheckWhaleLock(type));
			Assert.True(File.Exists(Path.Combine(w.Data, "RealWhales0000.png")));
			Assert.Equal(1, PhotoManage.GetLocalPhotoNum());
		}
	}

	[Fact]
	public void Photo_OfEmptySea_ScoresZero()
	{
		using (World w = ToStage()) {
			SkipIntroAndTutorial(w);
			// Looking straight down at the sea by the ship.
			w.Run("drag 568 600 568 40 0.5", "drag 568 600 568 40 0.5", "wait 1", "tap Btn_Shutter");
			string result = ResultAndOK(w);
			Assert.DoesNotContain("WhaleName", result);
			Assert.Contains("Action Name   --", result);
			Assert.Contains("AddPoint (635,90) sprite #-1\n  Text (635,90) text \"0 pts.\"", result.Replace("\r", ""));
			Assert.Equal(0, SaveData.GetScore());
		}
	}

	// ---- job 11: keeping photos ----
	[Fact]
	public void Save_KeepingTwoOfThree_LeavesTwoNamesInTheAlbumAndTwoFiles()
	{
		using (World w = ToSave(3)) {
			Assert.Equal("Save", Engine.CurrentScene);
			// Checks on photos 1 and 2 (3 checked and unchecked), OK, Yes.
			w.Run("tapat 256 459", "wait 0.2", "tapat 540 459", "wait 0.2", "tapat 824 459", "wait 0.2", "tapat 824 459", "wait 0.2");
			w.Run("tap Btn_OK", "wait 0.3", "tap Btn_Yes", "wait 2");
			Assert.Equal("Title", Engine.CurrentScene);
			Assert.Equal(2, SaveData.GetPhotoNum());
			Assert.Equal(new[] { "RealWhales0000.png", "RealWhales0001.png" }, Directory.GetFiles(w.Data, "*.png").Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(2, Directory.GetFiles(Path.Combine(w.Data, "Thumbnail"), "*.png").Length);
		}
	}

	// ---- job 17: the sea's waves ----
	[Fact]
	public void Sea_RunsTheWaveSpectrum_AndItsMapsChange()
	{
		using (World w = new World("Stage")) {
			w.Run("wait 0.5");
			Material sea = GameObject.Find("Sea").renderer.material;
			Texture2D fresnel = (Texture2D)sea.GetTexture("_FresnelMap");
			Texture2D map = (Texture2D)sea.GetTexture("_HighlightMap");
			Color[] f0 = fresnel.GetPixels(), before = map.GetPixels();
			w.Run("wait 1");
			Assert.Same(map, sea.GetTexture("_HighlightMap"));
			Assert.NotEqual(f0, fresnel.GetPixels());
			Assert.NotEqual(before, map.GetPixels());
		}
	}

	// ---- the rules they rest on ----
	[Fact]
	public void TheViewComesBackAfterEachPhoto_AndTheTwelfthEndsTheTourIntoSave()
	{
		using (World w = ToStage()) {
			SkipIntroAndTutorial(w);
			for (int i = 1; i <= 12; i++) {
				w.Run("tap Btn_Shutter");
				ResultAndOK(w);
				if (i < 12) {
					// Take's exit is never registered: the result's exit alone gives the camera, the UI and the time back.
					Assert.True(GlobalDataManage.Camera.gameObject.activeInHierarchy);
					Assert.Equal(1f, Time.timeScale);
					Assert.Contains("text \"" + (12 - i) + "\"", w.Screen());
					Assert.DoesNotContain("Photo (", w.Screen());
				}
			}
			w.Run("wait 5");
			Assert.Equal("Save", Engine.CurrentScene);
			Assert.Contains("Pict12", w.Screen());
		}
	}

	[Fact]
	public void LookingAround_KeepsTheCameraOnTheRim_PitchWithin60_ZoomWithin20To45()
	{
		using (World w = ToStage()) {
			SkipIntroAndTutorial(w);
			Camera cam = GlobalDataManage.Camera;
			w.Run("drag 568 630 568 10 0.3", "drag 568 630 568 10 0.3", "drag 568 630 568 10 0.3", "wait 0.5");
			Assert.Equal(60f, cam.transform.eulerAngles.x, 2);
			w.Run("drag 568 10 568 630 0.3", "drag 568 10 568 630 0.3", "drag 568 10 568 630 0.3", "drag 568 10 568 630 0.3", "wait 0.5");
			Assert.Equal(300f, cam.transform.eulerAngles.x, 2);
			w.Run("pinch 5", "pinch 5");
			Assert.Equal(20f, cam.fieldOfView, 2);
			w.Run("pinch 0.1", "pinch 0.1", "pinch 0.1", "pinch 0.1", "pinch 0.1", "pinch 0.1");
			Assert.Equal(45f, cam.fieldOfView, 2);
			// A quarter turn to the right glides the camera to the right side of the ship's outline.
			w.Run("drag 1100 320 400 320 1", "wait 6");
			Vector3 pos = cam.transform.position;
			Assert.Equal(5.7f, pos.y, 3);
			Assert.InRange(pos.x, 2.0f, 2.8f);
			Assert.InRange(pos.z, -4.8f, 4.8f);
		}
	}

	[Fact]
	public void Save_PreviewCheckIsTheListCheck_AndConfirmNoDeletesNothing()
	{
		using (World w = ToSave(2)) {
			Easy2DButton listCheck = Utility.SearchChild(GameObject.Find("Pict02"), "Check").GetComponent<Easy2DButton>();
			// Photo 2 in preview, its check there, then a tap elsewhere back to the list.
			w.Run("tapat 426 405", "wait 1", "tapat 1051 500", "wait 0.2");
			Assert.Equal("Btn_CheckON", listCheck.m_SpriteName);
			w.Run("tapat 568 300", "wait 0.3", "tap Btn_OK", "wait 0.3", "tap Btn_No", "wait 0.3");
			// Still the 12 files of the storage check (2 of them the photos): nothing deleted, nothing kept yet.
			Assert.Equal(12, Directory.GetFiles(w.Data, "*.png").Length);
			Assert.Equal(0, SaveData.GetPhotoNum());
			w.Run("tap Btn_OK", "wait 0.3", "tap Btn_Yes", "wait 2");
			Assert.Equal(new[] { "RealWhales0001.png" }, Directory.GetFiles(w.Data, "*.png").Select(Path.GetFileName));
		}
	}
}
