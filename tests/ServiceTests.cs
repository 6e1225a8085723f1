using Host;
using UnityEngine;
using Xunit;

//! @brief	Input, photos, store and reward services the menus rest on, through the host's frame loop.
public class ServiceTests
{
	//! @brief	Notes what InputManage made of each frame, as a game script reading it in its Update.
	class InputReader : MonoBehaviour
	{
		public string Last;
		public Vector3 Click, Raw, Acc;
		void Update()
		{
			Click = InputManage.GetClickPosRaw();
			Raw = InputManage.GetScreenPosRaw();
			Acc = InputManage.GetAccVec();
			Last = (InputManage.GetButtonTrigger() ? "T" : "") + (InputManage.GetButtonHold() ? "H" : "") + (InputManage.GetButtonRelease() ? "R" : "") + (InputManage.GetButtonClick() ? "C" : "");
		}
	}

	//! @brief	One frame with these touches; what the reader saw.
	static string Frame(World w, params Touch[] touches)
	{
		Input.SetTouches(touches);
		w.Host.Step(1);
		return Object.FindObjectOfType<InputReader>().Last;
	}

	static Touch Finger(float x, float y, TouchPhase phase)
	{
		return new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase };
	}

	[Fact]
	public void InputTellsATapFromADrag()
	{
		using (World w = new World()) {
			InputReader reader = new GameObject("InputReader").AddComponent<InputReader>();
			Assert.Equal("TH", Frame(w, Finger(500, 300, TouchPhase.Began)));
			Assert.Equal("H", Frame(w, Finger(505, 302, TouchPhase.Moved)));
			Assert.Equal("RC", Frame(w, Finger(505, 302, TouchPhase.Ended)));
			Assert.Equal(new Vector3(500, 300, 0), reader.Click);

			Assert.Equal("TH", Frame(w, Finger(500, 300, TouchPhase.Began)));
			Assert.Equal("H", Frame(w, Finger(560, 300, TouchPhase.Moved)));
			Assert.Equal("R", Frame(w, Finger(560, 300, TouchPhase.Ended)));
			Assert.Equal(new Vector3(560, 300, 0), reader.Raw);
			Assert.True(reader.Acc.x > 0f);

			// A drag across a stage icon turns the globe and opens nothing; a tap on it opens its flyer.
			w.Run(World.PastIntro, "tap Btn_01", "wait 2");
			Vector2 icon = ScreenText.ScreenPoint(ScreenText.FindActive("icon01"));
			w.Run(string.Format("drag {0} {1} {2} {1} 0.3", icon.x - 40, icon.y, icon.x + 40), "wait 0.3");
			Assert.Null(ScreenText.FindActive("FlyerRoot"));
			w.Run("wait 3", "tap icon01", "wait 0.3");
			Assert.NotNull(ScreenText.FindActive("FlyerRoot"));
		}
	}

	//! @brief	The storage check before a tour writes 12 photos and thumbnails; each reads back at its size
	//!			(the screen less the banner; an eighth of it); a deleted one reads back as nothing.
	[Fact]
	public void PhotosWrittenAndReadBackAtBothSizes()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_01", "wait 2");
			Assert.True(PhotoManage.IsEndCheckSequence());
			Assert.True(PhotoManage.IsCheckSaveResult());
			Texture2D photo = FileManage.LoadPhoto("RealWhales0011.png", false);
			Texture2D thumb = FileManage.LoadPhoto("RealWhales0011.png", true);
			Assert.Equal(1136, photo.width);
			Assert.Equal(640 - 100, photo.height);
			Assert.Equal(1136 / 8, thumb.width);
			Assert.Equal(540 / 8, thumb.height);
			Assert.True(photo.GetPixel(10, 10).r > 0f || photo.GetPixel(20, 20).r > 0f);

			Assert.True(FileManage.DeletePhoto("RealWhales0011.png", true));
			Assert.Null(FileManage.LoadPhoto("RealWhales0011.png", true));
			Assert.NotNull(FileManage.LoadPhoto("RealWhales0011.png", false));
		}
	}

	//! @brief	With the store answering unpaid, the banner purchase and the restore in Setting leave the banner lock and
	//!			the stage locks as they were, and the banner stays.
	[Fact]
	public void UnpaidPurchaseAndRestoreChangeNothing()
	{
		using (World w = new World()) {
			w.Run(World.PastIntro, "tap Btn_05", "wait 2");
			w.TapRow("Banner");
			w.TapRow("Restore");
			string log = w.Log.ToString();
			Assert.Contains("AppStore: buy whale.banner unpaid", log);
			Assert.Contains("AppStore: restore nothing", log);
			Assert.False(ShopManage.IsSuccessBuy());

			SaveData.Load();
			Assert.False(SaveData.CheckBannerLock());
			Assert.True(SaveData.CheckMapLock(0));
			for (int i = 1; i < 9; i++) {
				Assert.False(SaveData.CheckMapLock(i));
			}
			Assert.NotNull(Object.FindObjectOfType<MelletiaBannerView>());
		}
	}

	//! @brief	Points the reward server holds (Japanese: AppDriver) are fetched on Watching, added to the score, saved and
	//!			cleared on the server; without the host mapping the fetch fails as with no network and nothing is added.
	[Fact]
	public void RewardServerPointsReachTheScoreAndAreSaved()
	{
		using (World w = new World(lang: "ja", adHosts: true, reward: 1200)) {
			w.Run(World.PastIntro, "tap Btn_06", "wait 0.2");
			Assert.True(AppDriver.Android.OfferWall.IsOpen);
			w.Run("tap Btn_01", "wait 2");
			Assert.Equal("StageSel", Engine.CurrentScene);
			Assert.Equal(1200, SaveData.GetScore());
			Assert.Equal(0, AdServer.GetPoints(SystemInfo.deviceUniqueIdentifier));
			SaveData.Load();
			Assert.Equal(1200, SaveData.GetScore());
		}
		using (World w = new World(lang: "ja", reward: 1200)) {
			w.Run(World.PastIntro, "tap Btn_01", "wait 2");
			Assert.Contains("AppDriver GetPoints : ", w.Log.ToString());
			Assert.Equal(0, SaveData.GetScore());
		}
	}
}
