// Stand-in for the Melletia house-ad banner plug-in (MelletiaAd, MelletiaAdConf): written from the game's calls.
// The banner has nothing to load: shown, it draws as a GUI label over its place; it walks the ad kinds of
// MelletiaAdConf.g_AdList; the "more apps" link opens the company page.
using UnityEngine;

public class MelletiaAdConf
{
	public enum eAdType { iAd, AdMob, MelletiaAd }

	public class AdType
	{
		public eAdType ad_type;
		public float time_sec;
		public AdType(eAdType type, float sec) { ad_type = type; time_sec = sec; }
	}

	//! @brief	the ad kinds the banner view takes turns with, and how long each stays
	public static AdType[] g_AdList = { new AdType(eAdType.AdMob, 30f), new AdType(eAdType.MelletiaAd, 30f) };
}

public class MelletiaAd : MonoBehaviour
{
	public bool IsShown { get; private set; }
	private Rect m_BannerRect;
	private int m_PosType;
	private int m_Height = 100;

	public static void SetMelletiaUID(int uid) {}
	public static void SetClickState(string state) {}
	public static void MoreClickURL() { Application.OpenURL("http://company.example/"); }

	//! @brief	posType: MelletiaBannerView.ePosType (0..2 top left/center/right, 3..5 bottom)
	public void Create(string publisherId, int posType, int height, bool parentGate)
	{
		m_PosType = posType;
		m_Height = height;
		CalcRect(-1);
	}

	public void Show() { IsShown = true; }
	public void Hide() { IsShown = false; }
	public bool Exec() { return true; }
	public bool IsBannerClick() { return false; }
	public void BannerJump(bool jump) {}

	//! @brief	the banner's place on screen: 320x50 scaled to its height, at its corner or centre
	public void CalcRect(int orientation)
	{
		float w = m_Height * 320f / 50f;
		int col = m_PosType % 3;
		float x = 0 == col ? 0f : (1 == col ? (Screen.width - w) * 0.5f : Screen.width - w);
		m_BannerRect = new Rect(x, m_PosType < 3 ? 0f : Screen.height - m_Height, w, m_Height);
	}

	public void Draw()
	{
		if (IsShown) GUI.Label(m_BannerRect, "MelletiaAd banner");
	}

	public MelletiaAdConf.AdType GetAdTypeFirst() { return MelletiaAdConf.g_AdList[0]; }

	public MelletiaAdConf.AdType GetAdTypeNext(ref int idx)
	{
		idx = (idx + 1) % MelletiaAdConf.g_AdList.Length;
		return MelletiaAdConf.g_AdList[idx];
	}
}
