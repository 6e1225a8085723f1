using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

//! @brief	Jobs of the Title, StageSel and Setting scenes, played through the host's scenes and frame loop.
public class MenuTests
{
	static bool Shown(string name)
	{
		return ScreenText.FindActive(name) != null;
	}

	static string RowText(string row)
	{
		return Utility.SearchChild(ScreenText.FindActive(row), "Test").GetComponentInChildren<SysFontText>().Text;
	}

	//! @brief	Job 1: a first run writes the save file with defaults; the persistent object stays one through scene loads;
	//!			a later run loads what the first saved.
	[Fact]
	public void LaterRunLoadsWhatTheFirstSaved()
	{
		using (World w = new World()) {
			Assert.True(File.Exists(Path.Combine(w.Data, "savedata.bin")));
			Assert.True(SaveData.CheckMapLock(0));
			Assert.True(SaveData.CheckReTutorial());
			w.Run(World.PastIntro, "tap Btn_05", "wait 2");
			w.TapRow("Camera");
			w.Run("tap Btn_Back", "wait 2");
			Assert.Equal("Title", Engine.CurrentScene);
			Assert.Single(Object.FindObjectsOfType<GlobalDataManage>());
			Assert.Single(Object.FindObjectsOfType<PhotoManage>());

			w.Host.Start();
			Assert.True(SaveData.CheckCameraRev());
			Assert.True(SaveData.CheckMapLock(0));
			Assert.False(SaveData.CheckMapLock(1));
		}
	}

	//! @brief	Job 2: the intro demo (breach with splash) on the first run, the menu slides in, the attract demo after 15 s idle until a tap.
	[Fact]
	public void IntroDemoThenMenuThenAttractDemoUntilTap()
	{
		using (World w = new World()) {
			w.Run("wait 1");
			Assert.NotNull(Object.FindObjectOfType<FirstDemo>());
			Camera cam = Camera.main;
			Vector3 rest = new Vector3(0f, 3f, -20f);
			Assert.NotEqual(rest, cam.transform.position);
			w.Run("wait 8.5");
			Assert.Null(Object.FindObjectOfType<FirstDemo>());
			Assert.Contains("effect Effect_Splash", w.Log.ToString());
			Assert.Equal(rest, cam.transform.position);
			Assert.True(ScreenText.ScreenPoint(ScreenText.FindActive("Btn_01")).y > 0f);

			w.Run("wait 15.5");
			Assert.NotEqual(rest, cam.transform.position);
			Assert.True(ScreenText.ScreenPoint(ScreenText.FindActive("Btn_01")).y < 0f);
			w.Run("tapat 568 320", "wait 0.6");
			Assert.Equal(rest, cam.transform.position);
			Assert.True(ScreenText.ScreenPoint(ScreenText.FindActive("Btn_01")).y > 0f);
		}
	}

	//! @brief	Job 3: the menu buttons fade out, show the loading display and load their scenes.
	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_01", "wait 1.5");
			Assert.Equal("StageSel", Engine.CurrentScene);
			Assert.False(GlobalDataManage.IsDrawLoading());
			w.Run("tap Btn_Back", "wait 3", "tap Btn_03", "wait 1.5");
			Assert.Equal("Album", Engine.CurrentScene);
		}
	}

	//! @brief	Job 4: a day after the first run the More badge shows; More opens the house-ad link, pays 1000 once and hides the badge.
	[Fact]
	public void MorePaysOnceADayAfterTheFirstRun()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro);
			Assert.False(Shown("GetPts"));
			FieldInfo wakeup = typeof(SaveData).GetField("m_WakeupDate", BindingFlags.Static | BindingFlags.NonPublic);
			wakeup.SetValue(null, (int)wakeup.GetValue(null) - 24);
			SaveData.Save();

			w.Host.Start();
			w.Run(World.PastIntro);
			Assert.True(Shown("GetPts"));
			w.Run("tap Btn_04", "wait 0.2");
			Assert.Contains("OpenURL: http://company.example/", w.Log.ToString());
			Assert.Equal(1000, SaveData.GetScore());
			Assert.False(Shown("GetPts"));
			w.Run("tap Btn_04", "wait 0.2");
			Assert.Equal(1000, SaveData.GetScore());
			Assert.Equal(1, SaveData.GetMoreCount());
		}
	}

	//! @brief	Job 5 (English): the Tapjoy offer wall hides the banner; points earned there are added and saved when it closes.
	[Fact]
	public void OfferWallPointsAreAddedAndSaved()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_06", "wait 0.2");
			Assert.True(TapjoyPlugin.IsOfferWallOpen);
			Assert.False(MelletiaBannerView.IsVisible());
			TapjoyPlugin.AwardTapPoints(250);
			TapjoyPlugin.CloseOffers();
			w.Run("wait 0.3");
			Assert.Equal(250, SaveData.GetScore());
			Assert.Equal(0, TapjoyPlugin.Points);
			Assert.True(MelletiaBannerView.IsVisible());
			SaveData.Load();
			Assert.Equal(250, SaveData.GetScore());
		}
	}

	//! @brief	Job 6: the third open stage, back on the title: the review dialog; OK gives 30000 once and opens the store page.
	[Fact]
	public void ReviewPromptAfterThirdStageGivesPointsOnce()
	{
		using (World w = new World(adHosts: true)) {
			SaveData.UnlockMapLock(1);
			SaveData.Save();
			AdServer.SetPoints(SystemInfo.deviceUniqueIdentifier, 6000);
			w.Run(World.PastIntro, "tap Btn_01", "wait 2", "drag 700 300 400 300 0.5", "wait 2", "tap icon03", "wait 0.3", "tap Btn_01", "wait 1.5");
			Assert.True(SaveData.CheckMapLock(2));
			w.Run("tap Btn_Back", "wait 0.3", "tap Btn_Back", "wait 3");
			Assert.Equal("Title", Engine.CurrentScene);
			Assert.True(AndroidMesWindow.IsOpen);
			w.Run("dialog 1", "wait 0.2");
			Assert.Equal(30000, SaveData.GetScore());
			Assert.Contains("OpenURL: https://market.android.com/details?id=com.dalvador.whalefree", w.Log.ToString());
			Assert.Equal(1, SaveData.GetReviewCount());

			w.Run("tap Btn_05", "wait 2", "tap Btn_Back", "wait 3");
			Assert.False(AndroidMesWindow.IsOpen);
		}
	}

	//! @brief	Job 7: the globe opens facing the last stage and a drag turns it; the open stage's flyer leads through the
	//!			storage check to Stage, and the chosen stage is saved as the last one.
	[Fact]
	public void DragTurnsGlobeAndOpenStageGoesToStage()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_01", "wait 2");
			Transform yaw = GameObject.Find("RollRootY").transform;
			Assert.Equal(115f, yaw.localEulerAngles.y, 1);
			w.Run("drag 700 300 400 300 0.5", "wait 1");
			Assert.NotEqual(115f, yaw.localEulerAngles.y, 1);
			Assert.False(Shown("FlyerRoot"));

			w.Run("tap icon02", "wait 0.3");
			Assert.Equal("Unlock with pts.", World.Text("Btn_01"));
			Assert.Equal("3000 pts.", World.Text("Text_Price"));
			w.Run("tap Btn_Back", "wait 0.3");
			Assert.False(Shown("FlyerRoot"));
			w.Run("drag 400 300 700 300 0.5", "wait 3", "tap icon01", "wait 0.3");
			Assert.Equal("Go watching!", World.Text("Btn_01"));
			w.Run("tap Btn_01", "wait 1.5");
			Assert.Equal("Stage", Engine.CurrentScene);
			Assert.True(File.Exists(Path.Combine(FileManage.GetDocumentDirectory(), "RealWhales0000.png")));
		}
	}

	//! @brief	Job 7: unlocking a stage with points takes its price off the score (counting down) and opens it.
	[Fact]
	public void UnlockWithPointsTakesThePrice()
	{
		using (World w = new World()) {
			SaveData.SetScore(3500);
			SaveData.Save();
			w.Run(World.PastIntro, "tap Btn_01", "wait 2", "drag 700 300 400 300 0.5", "wait 2", "tap icon02", "wait 0.3", "tap Btn_01", "wait 0.1");
			Assert.Equal(500, SaveData.GetScore());
			Assert.True(SaveData.CheckMapLock(1));
			Assert.NotEqual("500 pts.", World.Text("Text_pts"));
			w.Run("wait 1");
			Assert.Equal("500 pts.", World.Text("Text_pts"));
			Assert.Equal("Go watching!", World.Text("Btn_01"));
			SaveData.Load();
			Assert.True(SaveData.CheckMapLock(1));
		}
	}

	//! @brief	Job 8: a locked stage without the points offers the store; the store answers unpaid and the stage stays locked.
	[Fact]
	public void StagePurchaseUnpaidKeepsStageLocked()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_01", "wait 2", "drag 700 300 400 300 0.5", "wait 2", "tap icon02", "wait 0.3", "tap Btn_01", "wait 0.3");
			Assert.True(Shown("Btn_Yes"));
			w.Run("tap Btn_Yes", "wait 0.3");
			Assert.Contains("AppStore: buy whale.map02 unpaid", w.Log.ToString());
			Assert.False(Shown("Btn_Yes"));
			Assert.False(SaveData.CheckMapLock(1));
			Assert.Equal("Unlock with pts.", World.Text("Btn_01"));
		}
	}

	//! @brief	Job 14: the camera-reverse and re-tutorial toggles change their labels and are saved; the version is shown.
	[Fact]
	public void SettingTogglesAreSaved()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_05", "wait 2");
			Assert.Equal("OFF", RowText("Camera"));
			Assert.Equal("ON", RowText("Tutorial"));
			Assert.Contains(GUI.Items, i => i.ToString().Contains("ver : " + Scenes.BundleVersion));
			w.TapRow("Camera");
			w.TapRow("Tutorial");
			Assert.Equal("ON", RowText("Camera"));
			Assert.Equal("OFF", RowText("Tutorial"));
			SaveData.Load();
			Assert.True(SaveData.CheckCameraRev());
			Assert.False(SaveData.CheckReTutorial());
			w.TapRow("Camera");
			SaveData.Load();
			Assert.False(SaveData.CheckCameraRev());
		}
	}

	//! @brief	Job 15: the banner takes turns (AdMob fails with no network, the house ad shows) and the world camera leaves
	//!			room for it; bought off (a test's paid store), the banner goes and the next scene's camera fills the screen.
	[Fact]
	public void BannerRotatesUntilBoughtOff()
	{
		using (World w = new World()) {
			w.Run("wait 1");
			MelletiaAd ad = Object.FindObjectOfType<MelletiaAd>();
			Assert.True(ad.IsShown);
			Assert.Contains(GUI.Items, i => i.ToString().Contains("MelletiaAd banner"));
			Assert.True(Camera.main.rect.height < 1f);

			AppStore.SetPaidForTest();
			w.Run("wait 8.5", "tap Btn_05", "wait 2");
			w.TapRow("Banner");
			Assert.True(SaveData.CheckBannerLock());
			Assert.Null(Object.FindObjectOfType<MelletiaBannerView>());
			Assert.Equal("OFF", RowText("Banner"));
			w.Run("tap Btn_Back", "wait 2");
			Assert.Equal(1f, Camera.main.rect.height);
			Assert.DoesNotContain(GUI.Items, i => i.ToString().Contains("MelletiaAd banner"));
		}
	}

	//! @brief	Job 16: the house-ad icons are fetched from the icon server; a click opens the address it redirects to.
	[Fact]
	public void HouseAdIconsFetchedAndClickOpensRedirect()
	{
		using (World w = new World(adHosts: true)) {
			w.Run("wait 0.5");
			Texture2D[] icons = MelletiaIcon.GetIconList();
			Assert.Equal(2, icons.Length);
			Assert.Equal(8, icons[0].width);
			// Nothing in the game draws the icons or calls ClickIcon; this is the call an icon view would make.
			MelletiaIcon.ClickIcon(1);
			w.Run("wait 0.2");
			Assert.Contains("OpenURL: http://company.example/apps/icon02", w.Log.ToString());
		}
	}

	//! @brief	Job 19: Japanese system language - Japanese texts in the menus and the review dialog.
	[Fact]
	public void JapaneseTextsThroughout()
	{
		using (World w = new World(lang: "ja")) {
			w.Run(World.PastIntro, "tap Btn_05", "wait 2");
			Assert.Equal("オン", RowText("Tutorial"));
			w.Run("tap Btn_Back", "wait 3", "tap Btn_01", "wait 2", "tap icon01", "wait 0.3");
			Assert.Equal("必要ゲームポイント", World.Text("Text_Msg"));
		}
	}
}
