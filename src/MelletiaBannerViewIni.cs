using UnityEngine;

/// <summary>
/// iAd/AdMob/MelletiaAdのパラメータを決めるクラス
/// </summary>
public class MelletiaBannerViewIni
{
	/// <summary>
	/// iAdのサイズを設定
	/// </summary>
	public static MelletiaBannerView.eSizeType m_IniSizeType_iAd;

	/// <summary>
	/// プロパの広告IDを設定
	/// </summary>
	public static int m_IniMelletiaAppliID = 12;

	/// <summary>
	/// バナーの位置を設定
	/// </summary>
	public static MelletiaBannerView.ePosType m_IniPosType = MelletiaBannerView.ePosType.TopCenter;
	
	/// <summary>
	/// プロパのバナー広告のサイズを設定
	/// </summary>
	public static int m_IniBannerHeightSize = 100;
	/// <summary>
	/// プロパの広告が親ゲートを挟むかを設定
	/// </summary>
	public static bool m_IniMelletiaAdParentGate;

	/// <summary>
	/// バナーの広告のサイズをiPhone用に設定
	/// </summary>
	public static bool m_IniBannerHeightiAdAdjust = true;
	
	// AdMob
	/// <summary>
	/// iPhoneのバナー広告のIDを設定
	/// </summary>
	public static string m_IniAdMobPublisherID_IOS = "ca-app-pub-0000000000000000/0000000000";
	/// <summary>
	/// AndroidのバナーのIDを設定
	/// </summary>
	public static string m_IniAdMobPublisherID_ANDROID = "ca-app-pub-0000000000000000/0000000000";

	/// <summary>
	/// AdMobのバナー広告のサイズを設定
	/// </summary>
	public static MelletiaBannerView.eSizeType m_IniSizeType_AdMob = MelletiaBannerView.eSizeType.AdMob_320x50;
	
	/// <summary>
	/// Settings here are read once: MelletiaBannerView copies its fields in Start and MelletiaIcon
	/// the app ID in Awake. Changes must be made before those run to take effect.
	/// </summary>
	public static MelletiaBannerView.eSizeType m_IniSizeType_MelletiaAd = MelletiaBannerView.eSizeType.MelletiaAd_320x50;
}
