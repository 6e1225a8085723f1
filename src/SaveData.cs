/*
 * Keeps the player's progress in static fields and writes them to and reads them from one binary
 * file through FileManage, as a fixed sequence of ints followed by a variable count of photo name
 * strings. Save and Load must walk the fields in exactly the same order, because the file carries
 * no field tags and each value is known only by its position. Init sets the first-run defaults and
 * is also used by Load when the stored version is lower than the current one. The setters only
 * change memory; apart from CheckUpdateSize, nothing reaches the file until Save is called.
 */
using UnityEngine;

public class SaveData
{
	/// <summary>
	/// Name passed to FileManage for opening, saving and the existence check, so all three touch
	/// the same file.
	/// </summary>
	private static string		g_FileName = "savedata.bin";

	/// <summary>
	/// Written first by Save, and compared against the first int in the file by Load.
	/// </summary>
	private static int			m_Version = 33;
	private static int			m_Score;
	private static int			m_LastStageNo;
	private static int			m_BannerLock;
	private static int			m_CameraRev;
	private static int			m_ReTutorial;
	/// <summary>
	/// One flag per tutorial, indexed by an eTutorial value cast to int; 1 means done and 0 means
	/// not done.
	/// </summary>
	private static int[]		m_Tutorial = new int[4];
	/// <summary>
	/// Holds 1 for an unlocked map and 0 for a locked one; CheckMapLock returns true only for 1.
	/// </summary>
	private static int[]		m_MapLock = new int[9];			// 9 is Map Num
	/// <summary>
	/// Uses the same 1/0 convention as m_MapLock, indexed by an eWhaleType value cast to int.
	/// </summary>
	private static int[]		m_WhaleLock = new int[24];
	/// <summary>
	/// Best size per whale type, stored as an int of hundredths so it fits the int-only file
	/// layout.
	/// </summary>
	private static int[]		m_WhaleSize = new int[24];
	private static int			m_MoreCount;
	private static int			m_ReviewCount;
	/// <summary>
	/// Hour count built from the year's last two digits, the day of the year and the hour;
	/// CheckLater1Day compares the current count against it.
	/// </summary>
	private static int			m_WakeupDate;
	private static int			m_Work04;
	private static int			m_PhotoIndex;
	private static int			m_PhotoNum;
	/// <summary>
	/// Stays null until Init or Load allocates it, so the photo methods depend on one of them
	/// having run first.
	/// </summary>
	private static string[]		m_PhotoList = null;

	//------------------------------------------------------------
	// Load
	//------------------------------------------------------------
	public static void Load()
	{
		int			i;

		// If the file cannot be opened, every field keeps its current value.
		if (FileManage.OpenFileLoad(g_FileName) == true) {
			// Version
			int version = FileManage.FileLoadInt();
			// A stored version lower than the current one makes Load discard the file and reset to
			// defaults. An equal or higher version is read with the current layout.
			if (version < m_Version) {
				Init();
				FileManage.CloseFileLoad();
				return;
			}
			// Score
			m_Score = FileManage.FileLoadInt();
			// Last Stage No
			m_LastStageNo = FileManage.FileLoadInt();
			// Banner Lock
			m_BannerLock = FileManage.FileLoadInt();
			// Camera Rev
			m_CameraRev = FileManage.FileLoadInt();
			// ReTutorial
			m_ReTutorial = FileManage.FileLoadInt();
			// Tutorial
			for (i = 0; i < 4; i++) {
				// Each read must line up with the matching write in Save; adding or reordering a
				// field in only one of them shifts every later value.
				m_Tutorial[i] = FileManage.FileLoadInt();
			}
			// Map Lock
			for (i = 0; i < 9; i++) {
				m_MapLock[i] = FileManage.FileLoadInt();
			}
			// Whale Lock
			for (i = 0; i < 24; i++) {
				m_WhaleLock[i] = FileManage.FileLoadInt();
			}
			// Whale Size
			for (i = 0; i < 24; i++) {
				m_WhaleSize[i] = FileManage.FileLoadInt();
			}
			// MoreCount
			m_MoreCount = FileManage.FileLoadInt();
			// ReviewCount
			m_ReviewCount = FileManage.FileLoadInt();
			// WakeupDate
			m_WakeupDate = FileManage.FileLoadInt();
			// Work04
			m_Work04 = FileManage.FileLoadInt();
			// PhotoIndex
			m_PhotoIndex = FileManage.FileLoadInt();
			// PhotoNum
			m_PhotoNum = FileManage.FileLoadInt();
			// Allocates 12 spare slots beyond the stored count so AddPhoto can append without
			// growing at once; for example, 5 stored names give 17 slots.
			m_PhotoList = new string[m_PhotoNum + 12];
			for (i = 0; i < m_PhotoNum; i++) {
				// Only the first m_PhotoNum slots are filled; the spare slots stay null.
				m_PhotoList[i] = FileManage.FileLoadString();
			}
			// Close
			FileManage.CloseFileLoad();

			// Secure Tutorial.
			if (m_LastStageNo == 0) {
				// Clears the first tutorial flag whenever no last stage was recorded, so that
				// tutorial shows again even if the file marked it done.
				m_Tutorial[0] = 0;
			}

			WDebug.Log("Load Success. [ Score = " + m_Score + ", PhotoNum = " + m_PhotoNum + " ]");
		}
	}

	//------------------------------------------------------------
	// Save
	//------------------------------------------------------------
	public static void Save()
	{
		int			i;

		// If the file cannot be opened, nothing is written and nothing is logged.
		if (FileManage.OpenFileSave(g_FileName) == true) {
			// Version
			FileManage.FileSaveInt(m_Version);
			// Score
			FileManage.FileSaveInt(m_Score);
			// Last Stage No
			FileManage.FileSaveInt(m_LastStageNo);
			// Banner Lock
			FileManage.FileSaveInt(m_BannerLock);
			// Camera Rev
			FileManage.FileSaveInt(m_CameraRev);
			// ReTutorial
			FileManage.FileSaveInt(m_ReTutorial);
			// Tutorial
			for (i = 0; i < 4; i++) {
				FileManage.FileSaveInt(m_Tutorial[i]);
			}
			// Map Lock
			for (i = 0; i < 9; i++) {
				FileManage.FileSaveInt(m_MapLock[i]);
			}
			// Whale Lock
			for (i = 0; i < 24; i++) {
				FileManage.FileSaveInt(m_WhaleLock[i]);
			}
			// Whale Size
			for (i = 0; i < 24; i++) {
				FileManage.FileSaveInt(m_WhaleSize[i]);
			}
			// MoreCount
			FileManage.FileSaveInt(m_MoreCount);
			// ReviewCount
			FileManage.FileSaveInt(m_ReviewCount);
			// WakeupDate
			FileManage.FileSaveInt(m_WakeupDate);
			// Work04
			FileManage.FileSaveInt(m_Work04);
			// PhotoIndex
			FileManage.FileSaveInt(m_PhotoIndex);
			// PhotoNum
			FileManage.FileSaveInt(m_PhotoNum);
			// Writes only the live names and not the array's spare capacity, matching the count
			// that Load reads back.
			for (i = 0; i < m_PhotoNum; i++) {
				FileManage.FileSaveString(m_PhotoList[i]);
			}
			// Close
			FileManage.CloseFileSave();

			WDebug.Log("Save Success. [ Score = " + m_Score + ", PhotoNum = " + m_PhotoNum + " ]");
		}
	}

	//------------------------------------------------------------
	// InitData
	//------------------------------------------------------------
	public static void Init()
	{
		int			i;

		m_Score = 0;
		m_LastStageNo = 0;
		m_BannerLock = 0;
		m_CameraRev = 0;
		m_ReTutorial = 1;	// 初期ゲーム時は Re チュートリアルを出す

		// Tutorial
		for (i = 0; i < 4; i++) {
			m_Tutorial[i] = 0;
		}

		// MapLock
		for (i = 0; i < 9; i++) {
			m_MapLock[i] = 0;
		}
		// After the reset, map 0 is the only unlocked map.
		m_MapLock[0] = 1;

		// Whale Lock/Size
		for (i = 0; i < 24; i++) {
			m_WhaleLock[i] = 0;
			m_WhaleSize[i] = 0;
		}

		m_MoreCount = 0;
		m_ReviewCount = 0;
		// Builds the first-launch hour stamp with the same formula as CheckLater1Day. For example,
		// year digits 5, day of year 10 and hour 3 give 5*8760 + 10*24 + 3 = 44043.
		System.DateTime date = System.DateTime.Now;
		// 下位２桁を365でかけた数 * 24時間
		int	work = (date.Year % 100) * 365 * 24;
		// 通算日 * 24時間
		work += (date.DayOfYear) * 24;
		// 時間 * 1
		work += date.Hour;
		m_WakeupDate = work;
		m_Work04 = 0;

		m_PhotoIndex = 0;
		m_PhotoNum = 0;
		// Starts with 12 empty slots, the same headroom Load leaves beyond the stored names.
		m_PhotoList = new string[12];
	}

	//------------------------------------------------------------
	// IsExist
	//------------------------------------------------------------
	public static bool IsExist()
	{
		return FileManage.CheckExistFile(g_FileName);
	}

	//------------------------------------------------------------
	// GetScore
	//------------------------------------------------------------
	public static int GetScore()
	{
		return m_Score;
	}

	//------------------------------------------------------------
	// SetScore
	//------------------------------------------------------------
	public static void SetScore(int score)
	{
		m_Score = score;
	}

	//------------------------------------------------------------
	// AddScore
	//------------------------------------------------------------
	public static void AddScore(int score)
	{
		// Changes only the in-memory value; it is persisted on the next Save.
		m_Score += score;
	}

	//------------------------------------------------------------
	// GetLastStageNo
	//------------------------------------------------------------
	public static int GetLastStageNo()
	{
		return m_LastStageNo;
	}

	//------------------------------------------------------------
	// SetLastStageNo
	//------------------------------------------------------------
	public static void SetLastStageNo(int stage_no)
	{
		m_LastStageNo = stage_no;
	}

	//------------------------------------------------------------
	// CheckBannerLock
	//------------------------------------------------------------
	public static bool CheckBannerLock()
	{
		// Flags are kept as ints (1 or 0) so they fit the int-only file layout; any value other
		// than 1 counts as false.
		return 1 == m_BannerLock;
	}

	//------------------------------------------------------------
	// SetBannerLock
	//------------------------------------------------------------
	public static void SetBannerLock()
	{
		m_BannerLock = 1;
	}

	//------------------------------------------------------------
	// CheckCameraRev
	//------------------------------------------------------------
	public static bool CheckCameraRev()
	{
		return 1 == m_CameraRev;
	}

	//------------------------------------------------------------
	// SetCameraRev
	//------------------------------------------------------------
	public static void SetCameraRev()
	{
		m_CameraRev = 1;
	}

	//------------------------------------------------------------
	// ResetCameraRev
	//------------------------------------------------------------
	public static void ResetCameraRev()
	{
		m_CameraRev = 0;
	}

	//------------------------------------------------------------
	// GetCameraRev
	//------------------------------------------------------------
	public static float GetCameraRev()
	{
		// Returns a sign multiplier, -1 when reversed and 1 otherwise, so callers can multiply an
		// axis value by it directly.
		if (m_CameraRev == 1) return -1.0f;
		return 1.0f;
	}

	//------------------------------------------------------------
	// CheckReTutorial
	//------------------------------------------------------------
	public static bool CheckReTutorial()
	{
		return 1 == m_ReTutorial;
	}

	//------------------------------------------------------------
	// SetReTutorial
	//------------------------------------------------------------
	public static void SetReTutorial()
	{
		m_ReTutorial = 1;
		// Re-arming the re-tutorial also clears tutorial index 1, so that tutorial counts as not
		// done again.
		m_Tutorial[1] = 0;
	}

	//------------------------------------------------------------
	// ResetReTutorial
	//------------------------------------------------------------
	public static void ResetReTutorial()
	{
		m_ReTutorial = 0;
	}

	//------------------------------------------------------------
	// GetReTutorial
	//------------------------------------------------------------
	public static bool GetReTutorial()
	{
		return 1 == m_ReTutorial;
	}

	//------------------------------------------------------------
	// CheckTutorial
	//------------------------------------------------------------
	public static bool CheckTutorial(eTutorial tutorial)
	{
		// Cast to int and used as an index into a 4-slot array; a value outside 0..3 throws
		// IndexOutOfRangeException.
		return 1 == m_Tutorial[(int)tutorial];
	}

	//------------------------------------------------------------
	// SetTutorialDone
	//------------------------------------------------------------
	public static void SetTutorialDone(eTutorial tutorial)
	{
		m_Tutorial[(int)tutorial] = 1;
	}

	//------------------------------------------------------------
	// CheckMapLock
	//------------------------------------------------------------
	public static bool CheckMapLock(int map)
	{
		// The map index must be in 0..8 or the array access throws.
		return 1 == m_MapLock[map];
	}

	//------------------------------------------------------------
	// LockMapLock
	//------------------------------------------------------------
	public static void LockMapLock(int map)
	{
		m_MapLock[map] = 0;
	}

	//------------------------------------------------------------
	// UnlockMapLock
	//------------------------------------------------------------
	public static void UnlockMapLock(int map)
	{
		m_MapLock[map] = 1;
	}

	//------------------------------------------------------------
	// CheckWhaleLock
	//------------------------------------------------------------
	public static bool CheckWhaleLock(eWhaleType whale_type)
	{
		return 1 == m_WhaleLock[(int)whale_type];
	}

	//------------------------------------------------------------
	// LockWhaleLock
	//------------------------------------------------------------
	public static void LockWhaleLock(eWhaleType whale_type)
	{
		m_WhaleLock[(int)whale_type] = 0;
	}

	//------------------------------------------------------------
	// UnlockWhaleLock
	//------------------------------------------------------------
	public static void UnlockWhaleLock(eWhaleType whale_type)
	{
		m_WhaleLock[(int)whale_type] = 1;
	}

	//------------------------------------------------------------
	// Update to size
	//------------------------------------------------------------
	public static bool CheckUpdateSize(eWhaleType whale_type, float new_size)
	{
		// exist type
		if (0 <= (int)whale_type && (int)whale_type < 24) {
			// Converts to hundredths and rounds down; for example, 1.236 becomes 123. A new size
			// replaces the stored one only if it is strictly larger.
			int	size = Mathf.FloorToInt(new_size * 100.0f);
			if (size > m_WhaleSize[(int)whale_type]) {
				m_WhaleSize[(int)whale_type] = size;
				// A new record is saved at once, unlike the other setters in this class.
				Save();
				return true;
			}
		}

		// Returns false both for a type outside 0..23 and for a size that is not larger than the
		// stored one.
		return false;
	}

	//------------------------------------------------------------
	// add more count
	//------------------------------------------------------------
	public static void AddMoreCount()
	{
		m_MoreCount++;
	}

	//------------------------------------------------------------
	// get more count
	//------------------------------------------------------------
	public static int GetMoreCount()
	{
		return m_MoreCount;
	}

	//------------------------------------------------------------
	// AddReviewCount
	//------------------------------------------------------------
	public static void AddReviewCount()
	{
		m_ReviewCount++;
	}

	//------------------------------------------------------------
	// GetReviewCount
	//------------------------------------------------------------
	public static int GetReviewCount()
	{
		return m_ReviewCount;
	}

	//------------------------------------------------------------
	// CheckLater1Day
	//------------------------------------------------------------
	public static bool CheckLater1Day()
	{
		System.DateTime date = System.DateTime.Now;
		// 下位２桁を365でかけた数 * 24時間
		int	work = (date.Year % 100) * 365 * 24;
		// 通算日 * 24時間
		work += (date.DayOfYear) * 24;
		// 時間 * 1
		work += date.Hour;
		// True once at least 24 hours have passed since the stamp; for example, a stamp of 44043
		// and a current count of 44067 give true, while 44066 gives false.
		return (m_WakeupDate + 24 <= work);
	}

	//------------------------------------------------------------
	// AddPhoto
	//------------------------------------------------------------
	public static bool AddPhoto(string name)
	{
		// check length
		if (m_PhotoNum >= m_PhotoList.Length) {
			// copy array
			string[] copy_list = new string[m_PhotoList.Length + 10];
			// Grows the array by 10 slots when it is full and copies the live names across; for
			// example, a 12-slot array holding 12 names becomes 22 slots.
			for (int i = 0; i < m_PhotoNum; i++) {
				copy_list[i] = m_PhotoList[i];
			}
			m_PhotoList = copy_list;
		}

		// add array
		m_PhotoList[m_PhotoNum] = name;
		// Names are not checked for duplicates, so the same name can be added more than once.
		m_PhotoNum++;

		return true;
	}

	//------------------------------------------------------------
	// DecPhoto
	//------------------------------------------------------------
	public static bool DecPhoto(string name)
	{
		// Finds the first match and then shifts every later name one slot left. For example,
		// removing b from [a, b, c] copies c into slot 1 and drops the count to 2. If a name
		// appears twice, only its first occurrence is removed.
		bool	flag = false;

		// remove photo
		for (int i = 0; i < m_PhotoNum; i++) {
			// find target
			if (name == m_PhotoList[i]) {
				flag = true;
			}
			// copy name
			if (flag && (i + 1) < m_PhotoNum) {
				// The last live slot is not cleared; it falls outside the live range once the
				// count is decremented.
				m_PhotoList[i] = m_PhotoList[i + 1];
			}
		}

		if (flag) {
			m_PhotoNum--;
			return true;
		}

		return false;
	}

	//------------------------------------------------------------
	// GetPhotoIndex
	//------------------------------------------------------------
	public static int GetPhotoIndex()
	{
		return m_PhotoIndex;
	}

	//------------------------------------------------------------
	// AddPhotoIndex
	//------------------------------------------------------------
	public static void AddPhotoIndex(int value)
	{
		// A separate running counter that AddPhoto and DecPhoto never change; it is saved and
		// loaded along with the photo list.
		m_PhotoIndex += value;
	}

	//------------------------------------------------------------
	// GetPhotoNum
	//------------------------------------------------------------
	public static int GetPhotoNum()
	{
		return m_PhotoNum;
	}

	//------------------------------------------------------------
	// GetPhotoName
	//------------------------------------------------------------
	public static string GetPhotoName(int idx)
	{
		if (0 <= idx && idx < m_PhotoNum) {
			return m_PhotoList[idx];
		}

		// An index outside the live range returns null instead of throwing.
		return null;
	}
}
