/*
 * Runs the settings screen as a state machine. Standby builds the UI on the first update, then
 * fades in to Setting. In Setting, the buttons toggle camera reversal and tutorial replay, start a
 * banner removal purchase or a purchase restore, or return to the title. Each toggle writes
 * SaveData, saves, and rebuilds the whole UI from the prefab so every button's sprite and label
 * match the saved flags. Store and Restore poll the shop until it finishes, then return to
 * Setting.
 */
using UnityEngine;

public class SeqSetting : StateBehaviour {
	public GameObject Prefab_SettingUI;			// 設定画面UI
	public GameObject Prefab_ParentalGate;		// パレンタルゲートのprefab

	enum eState{
		Standby,		// 起動直後専用
		FadeIn,
		Setting,
		Store,
		Restore,
		FadeOut,
		ParentalGate,
	}

	/// <summary>
	/// Version text drawn by OnGUI; it stays empty unless other code assigns it.
	/// </summary>
	[HideInInspector]
	public string	Bundle_Version = string.Empty;

	private GameObject	  m_UIRoot;			// UIのルートｐオブジェクト

	private Easy2DButton	m_Btn_Back;			// 戻る
	private Easy2DButton	m_Btn_Banner;		// バナー設定
	private Easy2DButton	m_Btn_Camera;		// カメラ設定
	private Easy2DButton	m_Btn_Tutorial;		// チュートリアル設定
	private Easy2DButton	m_Btn_Restore;		// 課金情報リストア

	private GameObject		m_Text_Banner;		// テキスト
	private GameObject		m_Text_Camera;		// テキスト
	private GameObject		m_Text_Tutorial;	// テキスト
	private GameObject		m_Text_Restore;		// テキスト

	/// <summary>
	/// Child name shared by each on/off button, and the two sprite names swapped in to show its
	/// state.
	/// </summary>
	private readonly string		g_Btn_OnOff = "Btn_OnOff";
	private readonly string		g_Btn_Off = "Btn_Hanyou_01";
	private readonly string		g_Btn_On = "Btn_Hanyou_03";

	private eState	m_ParentalNext = eState.Setting;
	private ParentalGate	m_ParentalGate;		// パレンタルゲートのコンポーネント
	private GameObject		m_ParentalGateUI;	// パレンタルゲートのオブジェクト


	// Use this for initialization
	void Start () {
		// Proper広告の為にシーン遷移を記録
		MelletiaAd.SetClickState("Setting");

		// Standby is the start state, so the UI is built in the first Update rather than in Start.
		SetStateFuncs( new StateFuncs[]{
			new StateFuncs( (int)eState.Standby,	new StateFunc(StateInit_Standby),	new StateFunc(StateExec_Standby) ),
			new StateFuncs( (int)eState.FadeIn,		new StateFunc(StateInit_FadeIn),	new StateFunc(StateExec_FadeIn) ),
			new StateFuncs( (int)eState.Setting,	new StateFunc(StateInit_Setting),	new StateFunc(StateExec_Setting) ),
			new StateFuncs( (int)eState.Store,		new StateFunc(StateInit_Store),		new StateFunc(StateExec_Store) ),
			new StateFuncs( (int)eState.Restore,	new StateFunc(StateInit_Restore),	new StateFunc(StateExec_Restore) ),
			new StateFuncs( (int)eState.FadeOut,	new StateFunc(StateInit_FadeOut),	new StateFunc(StateExec_FadeOut) ),
			new StateFuncs( (int)eState.ParentalGate,new StateFunc(StateInit_ParentalGate),	new StateFunc(StateExec_ParentalGate),	new StateFunc(StateExit_ParentalGate) )
		}, (int)eState.Standby );
	}
	
	// Update is called once per frame
	void Update () {
		UpdateState();
	}

	void OnGUI(){
		float CameraWidth = Screen.width;
		float CameraHeight = Screen.height;

		GUI.color = Color.black;
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		// The label fills the bottom-right tenth of the screen; at 1920x1080 it starts at (1728,
		// 972).
		GUI.Label(new Rect(CameraWidth*0.9f,CameraHeight*0.9f,CameraWidth*0.1f,CameraHeight*0.1f),"ver : " + Bundle_Version  );
	}
	void StateInit_Standby(){
		
	}
	void StateExec_Standby(){
		// SetupUI must run before Setting reads any button field.
		SetupUI();

		// ローディング演出の停止
		GlobalDataManage.ClearLoading();

		ChangeState((int)eState.FadeIn);
	}

	void StateInit_FadeIn(){
		Fader.SetFadeIn(0.8f);
	}
	void StateExec_FadeIn(){
		if( Fader.IsEnd() ){
			ChangeState((int)eState.Setting);
		}
	}

	void StateInit_Setting(){
	}
	void StateExec_Setting(){
		bool button_hold = InputManage.GetButtonHold();
		Vector3 screen_pos = InputManage.GetScreenPosRaw();
		
		// Buttons are checked in order, and only the first clicked one acts in a frame; the banner
		// button ignores clicks once CheckBannerLock is true.
		if( null != m_Btn_Back && m_Btn_Back.IsClick( button_hold, screen_pos ) ){
			SoundManage.SE_MenuBack();
			ChangeState((int)eState.FadeOut);
		}else if( null != m_Btn_Banner
				 && !SaveData.CheckBannerLock()
				 && m_Btn_Banner.IsClick( button_hold, screen_pos ) ){
			if( ShopManage.RequestBuy( ShopManage.eShopItem.Banner ) ){
				SoundManage.SE_MenuDecide();
				ChangeState((int)eState.Store);
			}else{
				SoundManage.SE_MenuCancel();
				// A refused purchase request re-enters Setting.
				ChangeState((int)eState.Setting);
			}
		}else if( null != m_Btn_Camera && m_Btn_Camera.IsClick( button_hold, screen_pos ) ){
			SoundManage.SE_MenuDecide();
			if( SaveData.CheckCameraRev() ){
				SaveData.ResetCameraRev();
			}else{
				SaveData.SetCameraRev();
			}
			SaveData.Save();
			// The old root is destroyed before SetupUI makes a new one, so a single copy stays on
			// screen and the button fields point at the new one.
			Destroy( m_UIRoot );
			SetupUI();
		}else if( null != m_Btn_Tutorial && m_Btn_Tutorial.IsClick( button_hold, screen_pos ) ){
			SoundManage.SE_MenuDecide();
			if( SaveData.CheckReTutorial() ){
				SaveData.ResetReTutorial();
			}else{
				SaveData.SetReTutorial();
			}
			SaveData.Save();
			Destroy( m_UIRoot );
			SetupUI();
		}else if( null != m_Btn_Restore && m_Btn_Restore.IsClick( button_hold, screen_pos ) ){
			// A refused restore request plays the cancel sound and stays in Setting.
			if( ShopManage.RequestRestore() ){
				SoundManage.SE_MenuDecide();
				ChangeState((int)eState.Restore);
			}else{
				SoundManage.SE_MenuCancel();
			}
		}
	}
	void StateInit_Store(){
	}
	void StateExec_Store(){
		// Polled each frame. On success, the banner is removed, the lock saved and the UI rebuilt
		// with the banner button greyed.
		if( ShopManage.IsEndBuy() ){
			if( ShopManage.IsSuccessBuy() ){
				SoundManage.SE_MenuDecide();
				
				m_Btn_Banner.SetTexture(g_Btn_Off);
				m_Btn_Banner.GetComponent<Easy2DSprite>().SetColor(Color.gray);
				
				GlobalDataManage.DeleteBanner();

				SaveData.SetBannerLock();
				SaveData.Save();
				
				Destroy( m_UIRoot );
				SetupUI();
			}else{
				SoundManage.SE_MenuCancel();
			}
			ChangeState((int)eState.Setting);
		}
	}

	void StateInit_Restore(){
	}
	void StateExec_Restore(){
		if( ShopManage.IsEndBuy() ){
			// The banner lock is re-read after the restore finishes, and the banner is removed if
			// it is set.
			SaveData.Save();

			if( SaveData.CheckBannerLock() ){
				GlobalDataManage.DeleteBanner();
			}

			Destroy( m_UIRoot );
			SetupUI();
			
			ChangeState((int)eState.Setting);
		}
	}

	/// <summary>
	/// Fade out, then load the Title scene.
	/// </summary>
	void StateInit_FadeOut(){
		Fader.SetFadeOut(0.7f);
	}
	void StateExec_FadeOut(){
		if( Fader.IsEnd() ){
			GlobalDataManage.DrawLoading();
			GlobalDataManage.LoadScene("Title");
		}
	}

	void StateInit_ParentalGate(){
	}
	/// <summary>
	/// Returns to Setting on its first update.
	/// </summary>
	void StateExec_ParentalGate(){
		ChangeState((int)eState.Setting);
	}
	void StateExit_ParentalGate(){
	}

	/// <summary>
	/// Instantiates the settings prefab and points every button and label field at its children.
	/// Each on/off button takes its sprite and ON/OFF text from the current SaveData flag, and the
	/// banner button also turns grey while its lock is set.
	/// </summary>
	void SetupUI(){
		GameObject ui_root;

		// 設定用UIのインスタンス化
		ui_root = Instantiate( Prefab_SettingUI, Vector3.zero, Quaternion.identity ) as GameObject;
		if( null != ui_root ){
			GameObject obj;

			m_Btn_Back		= Utility.SearchChild(ui_root,"Btn_Back").GetComponent<Easy2DButton>();

			// バナー
			obj				= Utility.SearchChild(ui_root,"Banner");
			m_Btn_Banner	= Utility.SearchChild(obj,g_Btn_OnOff).GetComponent<Easy2DButton>();
			m_Btn_Banner.SetTexture( SaveData.CheckBannerLock() ? g_Btn_Off : g_Btn_On );
			m_Btn_Banner.GetComponent<Easy2DSprite>().SetColor( SaveData.CheckBannerLock() ?  Color.gray : Color.white );
			m_Text_Banner	= Utility.SearchChild(m_Btn_Banner.gameObject,"Test");
			Utility.SetText(m_Text_Banner,TextDB.GetText(SaveData.CheckBannerLock() ? TextDB.g_Setting_Button_OFF : TextDB.g_Setting_Button_ON));

			// カメラ
			obj				= Utility.SearchChild(ui_root,"Camera");
			m_Btn_Camera	= Utility.SearchChild(obj,g_Btn_OnOff).GetComponent<Easy2DButton>();
			m_Btn_Camera.SetTexture( SaveData.CheckCameraRev() ? g_Btn_On : g_Btn_Off );
			m_Text_Camera	= Utility.SearchChild(m_Btn_Camera.gameObject,"Test");
			Utility.SetText(m_Text_Camera,TextDB.GetText(SaveData.CheckCameraRev() ? TextDB.g_Setting_Button_ON : TextDB.g_Setting_Button_OFF));

			// チュートリアル
			obj				= Utility.SearchChild(ui_root,"Tutorial");
			m_Btn_Tutorial	= Utility.SearchChild(obj,g_Btn_OnOff).GetComponent<Easy2DButton>();
			m_Btn_Tutorial.SetTexture( SaveData.CheckReTutorial() ? g_Btn_On : g_Btn_Off );
			m_Text_Tutorial	= Utility.SearchChild(m_Btn_Tutorial.gameObject,"Test");
			Utility.SetText(m_Text_Tutorial,TextDB.GetText(SaveData.CheckReTutorial() ? TextDB.g_Setting_Button_ON : TextDB.g_Setting_Button_OFF));

			// リストア
			obj				= Utility.SearchChild(ui_root,"Restore");	// リストアはたとえ課金済でも必ず押下できるように(OFFにしない)
			m_Btn_Restore	= Utility.SearchChild(obj,g_Btn_OnOff).GetComponent<Easy2DButton>();
			m_Btn_Restore.SetTexture( g_Btn_Off );
			m_Text_Restore	= Utility.SearchChild(m_Btn_Restore.gameObject,"Test");
			Utility.SetText(m_Text_Restore,TextDB.GetText(TextDB.g_Setting_Button_SignIN));


			// The parental gate panel starts hidden and is kept in m_ParentalGateUI.
			obj = Utility.SearchChild(ui_root,"ParentalGate");
			obj.SetActive(false);
			m_ParentalGateUI = obj;
			// This root is what the toggles destroy before rebuilding.
			m_UIRoot = ui_root;
		}
	}
}
