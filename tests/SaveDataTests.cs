/*
 * Checks that SaveData survives a trip through its file. The first test sets each kind of saved
 * field, saves, clears memory with Init, loads, and expects every value back. The second test
 * writes a bare two-int file through FileManage and expects Load to fall back to defaults: only
 * stage 0 open and the tutorial flagged to show again.
 */
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void SavedFieldsReadBackFieldForField()
	{
		using (World w = new World()) {
			SaveData.Init();
			SaveData.SetScore(1234);
			SaveData.SetLastStageNo(3);
			SaveData.SetBannerLock();
			SaveData.SetCameraRev();
			SaveData.ResetReTutorial();
			SaveData.SetTutorialDone(eTutorial.Album);
			SaveData.UnlockMapLock(4);
			SaveData.UnlockWhaleLock(eWhaleType.Orca);
			SaveData.CheckUpdateSize(eWhaleType.Orca, 7.25f);
			SaveData.AddMoreCount();
			SaveData.AddReviewCount();
			SaveData.AddPhoto("photo_a");
			SaveData.AddPhoto("photo_b");
			SaveData.Save();

			// Init before Load, so the asserts read what the file gave back and not values left in
			// memory.
			SaveData.Init();
			SaveData.Load();
			Assert.Equal(1234, SaveData.GetScore());
			Assert.Equal(3, SaveData.GetLastStageNo());
			Assert.True(SaveData.CheckBannerLock());
			Assert.True(SaveData.CheckCameraRev());
			Assert.False(SaveData.CheckReTutorial());
			Assert.True(SaveData.CheckTutorial(eTutorial.Album));
			Assert.True(SaveData.CheckMapLock(4));
			Assert.True(SaveData.CheckWhaleLock(eWhaleType.Orca));
			// Checking the same size again reports nothing new, which shows the recorded 7.25
			// survived the reload.
			Assert.False(SaveData.CheckUpdateSize(eWhaleType.Orca, 7.25f));
			Assert.Equal(1, SaveData.GetMoreCount());
			Assert.Equal(1, SaveData.GetReviewCount());
			Assert.Equal(2, SaveData.GetPhotoNum());
			Assert.Equal("photo_a", SaveData.GetPhotoName(0));
			Assert.Equal("photo_b", SaveData.GetPhotoName(1));
		}
	}

	[Fact]
	public void LowerVersionFileResetsToDefaults()
	{
		using (World w = new World()) {
			FileManage.OpenFileSave("savedata.bin");
			FileManage.FileSaveInt(32);
			FileManage.FileSaveInt(999);
			FileManage.CloseFileSave();
			// A nonzero score is set first so that a reset to 0 can be seen.
			SaveData.SetScore(5);
			SaveData.Load();
			Assert.Equal(0, SaveData.GetScore());
			Assert.True(SaveData.CheckMapLock(0));
			Assert.False(SaveData.CheckMapLock(1));
			Assert.True(SaveData.CheckReTutorial());
		}
	}
}
