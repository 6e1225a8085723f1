using UnityEngine;

//************************************************************
//! @brief	グローバルデータ：the one manager kept for the whole run
//!
//! Sits on the persistent object of the first scene and keeps it alive across scene loads.
//! Holds the world camera of the scene, the device class, the scene load request, the
//! loading display, the language and the review prompt's triggers.
//************************************************************
public class GlobalDataManage : MonoBehaviour
{
	//! @brief	TextDB's language numbers
	const int		g_Language_EN		= 0;
	const int		g_Language_JP		= 1;
	//! @brief	Screens with fewer pixels than 960x540 are low spec
	const int		g_LowSpec_Pixels	= 960 * 540;
	//! @brief	Screens with at least the pixels of 1920x1080 are high spec
	const int		g_HighSpec_Pixels	= 1920 * 1080;
	//! @brief	Text of the loading display
	const string	g_Loading_Text		= "Now Loading...";

	private static GlobalDataManage	s_Instance		= null;
	//! @brief	World camera of the scene
	private static Camera			s_Camera		= null;
	//! @brief	Scene asked for and not loaded yet; null when none
	private static string			s_RequestScene	= null;
	//! @brief	Loading display shown
	private static bool				s_Loading		= false;
	//! @brief	Review prompt triggers: a stage was unlocked, a tour was finished
	private static bool				s_ReviewUnlock	= false;
	private static bool				s_ReviewFinish	= false;


	//! @brief	Camera that draws the world (Default layer) in this scene; null between scenes
	public static Camera Camera
	{
		get { return s_Camera; }
		set { s_Camera = value; }
	}

	//! @brief	Low spec device (small screen): fewer particles, plainer whales and sea
	public static bool IsLowSpec()
	{
		return Screen.width * Screen.height < g_LowSpec_Pixels;
	}

	//! @brief	High spec device (large screen): the sea is worked out every frame
	public static bool IsHighSpec()
	{
		return Screen.width * Screen.height >= g_HighSpec_Pixels;
	}

	//! @brief	Japanese when the system language is Japanese, English otherwise
	public static bool IsLanguageJP()
	{
		return SystemLanguage.Japanese == Application.systemLanguage;
	}

	//! @brief	Loads a scene; callers ask every frame until it changes, it is requested once
	public static void LoadScene(string name)
	{
		if (name == s_RequestScene) {
			return;
		}
		s_RequestScene = name;
		Application.LoadLevel(name);
	}

	//! @brief	Shows the loading display (kept through the scene load)
	public static void DrawLoading()
	{
		s_Loading = true;
	}

	//! @brief	Hides the loading display (the new scene is ready)
	public static void ClearLoading()
	{
		s_Loading = false;
	}

	//! @brief	Loading display shown (for the host's screen print)
	public static bool IsDrawLoading()
	{
		return s_Loading;
	}

	//! @brief	A review prompt trigger happened since the last ClearReview
	public static bool CheckReview()
	{
		return s_ReviewUnlock || s_ReviewFinish;
	}

	//! @brief	Forgets the review prompt triggers
	public static void ClearReview()
	{
		s_ReviewUnlock = false;
		s_ReviewFinish = false;
	}

	//! @brief	Review prompt trigger: a stage was unlocked
	public static void SetReviewUnlock()
	{
		s_ReviewUnlock = true;
	}

	//! @brief	Review prompt trigger: a tour was finished
	public static void SetReviewFinish()
	{
		s_ReviewFinish = true;
	}

	//! @brief	Removes the live banner (bought off); the ad component stays for the other ads
	public static void DeleteBanner()
	{
		MelletiaBannerView banner = FindObjectOfType(typeof(MelletiaBannerView)) as MelletiaBannerView;
		if (null != banner) {
			Destroy(banner);
		}
	}


	//! @brief	生成：one instance for the run, the language into TextDB
	void Awake()
	{
		// A second persistent object (the first scene loaded again) goes away with its managers.
		if (null != s_Instance && this != s_Instance) {
			Destroy(gameObject);
			return;
		}
		s_Instance = this;
		DontDestroyOnLoad(gameObject);

		s_Camera		= null;
		s_RequestScene	= null;
		s_Loading		= false;
		ClearReview();

		TextDB.ChangeLanguage(IsLanguageJP() ? g_Language_JP : g_Language_EN);
	}

	//! @brief	開始：no banner once it is bought off (the save data is loaded by now)
	void Start()
	{
		if (this == s_Instance && SaveData.CheckBannerLock()) {
			DeleteBanner();
		}
	}

	//! @brief	更新：input every frame, the load request done once its scene is in
	void Update()
	{
		InputManage.UpdateFrame();

		if (null != s_RequestScene && s_RequestScene == Application.loadedLevelName) {
			s_RequestScene = null;
		}
	}

	//! @brief	描画：the loading display over the fade
	void OnGUI()
	{
		if (s_Loading && this == s_Instance) {
			GUI.depth = -200;
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), g_Loading_Text);
		}
	}

	//! @brief	破棄
	void OnDestroy()
	{
		if (this == s_Instance) {
			s_Instance = null;
		}
	}
}
