/*
 * Runs the title screen as a state machine built on StateBehaviour. Standby creates the title demo
 * and UI and waits for the demo to be ready. On a first run it then plays the intro demo;
 * otherwise it fades in. Both paths lead to Review, which may offer a rating prompt before Wait.
 * In Wait, menu buttons either fade out to a scene or act through the ParentalGate state, and an
 * idle player drops into the looping Demo state. Each Update runs the current state's exec step
 * and then slides three UI roots by m_MoveRate, which the states steer through m_MoveOut.
 */
using UnityEngine;

//************************************************************
//! @brief	起動シーケンス
//************************************************************
public class SeqTitle : StateBehaviour
{
	//! @brief	タイトルデモプレハブ
	public GameObject Prefab_TitleUI;
	public GameObject Prefab_FirstDemo;
	public GameObject Prefab_TitleDemo;
	public GameObject Prefab_ParentalGate;

	//! @brief	ステート要求状態（ペアレンタルゲートからの戻り）
	private enum eReqState {
		None = 0,
		More,
		Review,
		Reward,
	}
	/// <summary>
	/// Set just before entering ParentalGate to tell that state which action to carry out.
	/// </summary>
	private eReqState m_ReqState = eReqState.None;

	//! @brief	次に読み込むシーン名
	private string m_NextScene = string.Empty;

	//! @brief	タイム.デモ開始までの
	private float m_DemoTimer;

	//! @brief	タイム
	private float m_Timer;

	//! @brief	カメラ
	private Camera m_Camera;

	//! @brief	ファーストデモ
	private FirstDemo m_FirstDemo;

	//! @brief	タイトルデモ
	private TitleDemo m_TitleDemo;

	//! @brief	移動レート
	private float m_MoveRate;

	//! @brief	移動のルートオブジェクト
	private GameObject[] m_MoveRoot;
	private Vector3[] m_MovePos;
	/// <summary>
	/// True drives m_MoveRate toward 1, which puts the roots at their m_MovePos offsets. False
	/// drives it toward 0, which puts them at their local origin.
	/// </summary>
	private bool m_MoveOut = true;

	//! @brief	ボタン
	enum eBtn {
		/// <summary>
		/// The values double as indices into m_Button and map to the child names Btn_01 to Btn_06
		/// (index + 1).
		/// </summary>
		Watching = 0,
		IllustBook,
		Album,
		More,
		Setting,
		Reward,
		Max,
	}
	private Easy2DButton[] m_Button;
	private GameObject m_GetPts;

	//! @brief	ペアレンタルゲート
	private ParentalGate m_ParentalGate;
	private GameObject m_ParentalGateUI;

	//! @brief	レビュー誘導表示可能フラグ
	private bool m_ReviewEnable = false;
	private int m_ReviewState = 0;

	//! @brief	ステート
	private enum eState {
		Standby = 0,
		IntroDemo,
		FadeIn,
		Wait,
		Demo,
		FadeOut,
		ParentalGate,
		Review,
	}

	//! @brief	開始
	void Start()
	{
		MelletiaAd.SetClickState("Title");
		m_DemoTimer = 0.0f;

		// Standby is also the initial state, so SetStateFuncs runs StateInit_Standby immediately,
		// inside Start.
		SetStateFuncs(new StateFuncs[]{
			new StateFuncs((int)eState.Standby,			StateInit_Standby,			StateExec_Standby			, null),
			new StateFuncs((int)eState.IntroDemo,		StateInit_IntroDemo,		StateExec_IntroDemo			, StateExit_IntroDemo),
			new StateFuncs((int)eState.FadeIn,			StateInit_FadeIn,			StateExec_FadeIn			, null),
			new StateFuncs((int)eState.Wait,			StateInit_Wait,				StateExec_Wait				, null),
			new StateFuncs((int)eState.Demo,			StateInit_Demo,				StateExec_Demo				, StateExit_Demo),
			new StateFuncs((int)eState.FadeOut,			StateInit_FadeOut,			StateExec_FadeOut			, null),
			new StateFuncs((int)eState.ParentalGate,	StateInit_ParentalGate,		StateExec_ParentalGate		, StateExit_ParentalGate),

			new StateFuncs((int)eState.Review,			StateInit_Review,			StateExec_Review			, null),
		}, (int)eState.Standby);
	}

	//! @brief	更新：メインステート
	void Update()
	{
		UpdateState();
		// Transitions requested during UpdateState take effect only in the base LateUpdate, so
		// this slide still uses this frame's m_MoveOut.
		UpdateMove();
	}

	//! @brief	終了
	void OnDestroy()
	{
		SoundManage.StopBGM();
		GlobalDataManage.Camera = null;
	}

	//! @brief	移動更新
	private void UpdateMove()
	{
		if (m_MoveOut) {
			if (m_MoveRate < 1.0f) {
				// Dividing by 0.5 makes a full 0-to-1 slide take half a second. The last step can
				// overshoot 1 or 0, which the Clamp01 below absorbs.
				m_MoveRate += (Time.deltaTime / 0.5f);
			}
		}
		else {
			if (0.0f < m_MoveRate) {
				m_MoveRate -= (Time.deltaTime / 0.5f);
			}
		}

		if (m_MoveRoot != null) {
			// The count of 3 matches the arrays built in StateInit_Standby, which fills m_MovePos
			// together with m_MoveRoot.
			for (int i = 0; i < 3; i++) {
				if (null != m_MoveRoot[i]) {
					m_MoveRoot[i].transform.localPosition = Vector3.Lerp(Vector3.zero, m_MovePos[i], Mathf.Clamp01(m_MoveRate));
				}
			}
		}
	}


	//! @brief	初期化：待機
	private void StateInit_Standby()
	{
		StageManage.LoadMap((eStageID)SaveData.GetLastStageNo());
		GameObject demo_obj = Instantiate(Prefab_TitleDemo, Vector3.zero, Quaternion.identity) as GameObject;
		m_TitleDemo = demo_obj.GetComponent<TitleDemo>();

		GameObject ui_obj = Instantiate(Prefab_TitleUI, Vector3.zero, Quaternion.identity) as GameObject;

		m_MoveRoot = new GameObject[3];
		m_MoveRoot[0] = Utility.SearchChild(ui_obj, "MoveRoot0");
		m_MoveRoot[1] = Utility.SearchChild(ui_obj, "MoveRoot1");
		m_MoveRoot[2] = Utility.SearchChild(ui_obj, "MoveRoot2");

		m_MovePos = new Vector3[3];
		m_MovePos[0] = new Vector3(0.0f, 0.7f, 0.0f);
		m_MovePos[1] = new Vector3(0.0f, -1.5f, 0.0f);
		m_MovePos[2] = new Vector3(0.0f, -0.7f, 0.0f);
		m_MoveRoot[0].transform.localPosition = m_MovePos[0];
		m_MoveRoot[1].transform.localPosition = m_MovePos[1];
		m_MoveRoot[2].transform.localPosition = m_MovePos[2];
		// Rate 1 matches the offsets just assigned, so UpdateMove does not jump the roots on the
		// next frame.
		m_MoveRate = 1.0f;
		m_MoveOut = true;

		m_Button = new Easy2DButton[(int)eBtn.Max];
		for (int i = 0; i < (int)eBtn.Max; i++) {
			// For example, i = 0 looks up "Btn_01". A missing child leaves that slot null.
			GameObject button = Utility.SearchChild(ui_obj, string.Format("Btn_{0:00}", i + 1));
			if (null != button) {
				m_Button[i] = button.GetComponent<Easy2DButton>();
			}
		}

		m_GetPts = Utility.SearchChild(ui_obj, "GetPts");
		// The points badge shows only when More has never been used and CheckLater1Day passes.
		if (SaveData.GetMoreCount() == 0 && SaveData.CheckLater1Day()) {
			m_GetPts.SetActive(true);
		}
		else {
			m_GetPts.SetActive(false);
		}

		m_ParentalGateUI = Utility.SearchChild(ui_obj, "ParentalGate");
		m_ParentalGateUI.SetActive(false);
	}

	//! @brief	移項：待機
	private void StateExec_Standby()
	{
		if (m_TitleDemo.IsReady()) {
			// The loop keeps the last camera whose culling mask includes the Default layer. With
			// several such cameras, the choice depends on FindObjectsOfType order.
			int layer_mask = 1 << LayerMask.NameToLayer("Default");
			Camera[] camera_list = FindObjectsOfType( typeof(Camera) ) as Camera[];
			foreach(Camera camera in camera_list ) {
				if((layer_mask & camera.cullingMask) != 0){
					m_Camera = camera;
					GlobalDataManage.Camera = camera;
				}
			}
		
			SoundManage.PlayBGM(SoundManage.eBGM.Sea01);
			GlobalDataManage.ClearLoading();

			// A true result skips the intro demo. Otherwise StateInit_IntroDemo marks and saves
			// the tutorial as done before the demo starts.
			if (SaveData.CheckTutorial(eTutorial.Title)) {
				ChangeState((int)eState.FadeIn);
			}
			else {
				ChangeState((int)eState.IntroDemo);
			}
		}
	}


	//! @brief	初期化：導入デモ
	private void StateInit_IntroDemo()
	{
		SaveData.SetTutorialDone(eTutorial.Title);
		SaveData.Save();

		GameObject obj = Instantiate( Prefab_FirstDemo, Vector3.zero, Quaternion.identity ) as GameObject;
		m_FirstDemo = obj.GetComponent<FirstDemo>();
		m_FirstDemo.Play(m_Camera);

		Fader.SetFadeIn();
	}

	//! @brief	更新：導入デモ
	private void StateExec_IntroDemo()
	{
		if (Fader.IsEnd()) {
			// Both the fade and the demo must finish; a null demo counts as finished.
			if (null == m_FirstDemo|| m_FirstDemo.IsEnd()) {
				ChangeState((int)eState.Review);
			}
		}
	}

	//! @brief	終了：導入デモ
	private void StateExit_IntroDemo()
	{
		Destroy(m_FirstDemo.gameObject);
		m_FirstDemo = null;
	}


	//! @brief	初期化：フェードイン
	private void StateInit_FadeIn()
	{
		Fader.SetFadeIn();
	}

	//! @brief	更新：フェードイン
	private void StateExec_FadeIn()
	{
		if (Fader.IsEnd()) {
			ChangeState((int)eState.Review);
		}
	}


	//! @brief	初期化：待機
	private void StateInit_Wait()
	{
		m_Timer = 0.0f;
		// Wait slides the UI roots back to their origin.
		m_MoveOut = false;
	}

	//! @brief	更新：待機
	private void StateExec_Wait()
	{
		// Holding input resets the idle timer that leads to the demo.
		if (InputManage.GetButtonHold()) {
			m_Timer = 0.0f;
		}

		if (null != m_Button) {
			for (int i = 0; i < (int)eBtn.Max; i++) {
				if (m_Button[i].IsClick(InputManage.GetButtonHold(), InputManage.GetScreenPosRaw())) {
					SoundManage.SE_MenuDecide();
					// Buttons that set m_NextScene fall through to the shared FadeOut change. More
					// and Reward return early and go through ParentalGate instead.
					switch ((eBtn)i) {
					case eBtn.Watching:	m_NextScene = "StageSel";	MelletiaReward.GetPoints();	break;
					case eBtn.IllustBook:	m_NextScene = "IllustBook";		break;
					case eBtn.Album:	m_NextScene = "Album";		break;
					case eBtn.More:
						m_ReqState = eReqState.More;
						ChangeState((int)eState.ParentalGate);
						return;
					case eBtn.Setting:
						m_NextScene = "Setting";
						break;
					case eBtn.Reward:
						m_ReqState = eReqState.Reward;
						ChangeState((int)eState.ParentalGate);
						return;
					}
					ChangeState((int)eState.FadeOut);
					return;
				}
			}
		}

		m_Timer += Time.deltaTime;
		m_DemoTimer += Time.deltaTime;
		// The demo starts after more than 15 s idle in Wait, and only once m_DemoTimer is
		// positive. After a Reward request sets it to -60, about 60 s of Wait time must pass
		// first.
		if (15.0f < m_Timer && 0.0f < m_DemoTimer) {
			m_MoveOut = true;
			ChangeState((int)eState.Demo);
		}
	}


	//! @brief	初期化：タイトルデモ
	private void StateInit_Demo()
	{ 
		m_TitleDemo.Play(m_Camera);
	}

	//! @brief	更新：タイトルデモ
	private void StateExec_Demo()
	{
		// Any input trigger returns to Wait, whose init resets the idle timer.
		if (InputManage.GetButtonTrigger()) {
			ChangeState((int)eState.Wait);
		}
	}

	//! @brief	終了：タイトルデモ
	private void StateExit_Demo()
	{
		// Runs on every exit from Demo, so the title demo always stops.
		m_TitleDemo.Stop();
	}


	//! @brief	初期化：フェードアウト
	private void StateInit_FadeOut()
	{
		Fader.SetFadeOut(0.7f);
	}

	//! @brief	更新：フェードアウト
	private void StateExec_FadeOut()
	{
		if(Fader.IsEnd()) {
			GlobalDataManage.DrawLoading();
			// m_NextScene is the name chosen by the button in StateExec_Wait.
			GlobalDataManage.LoadScene(m_NextScene);
		}
	}


	//! @brief	初期化：ペアレンタルゲート
	private void StateInit_ParentalGate() { }

	//! @brief	更新：ペアレンタルゲート
	private void StateExec_ParentalGate()
	{
		// Carries out the requested action in a single exec call and returns to Wait.
		// m_ParentalGateUI stays inactive throughout.
		switch (m_ReqState) {
		case eReqState.Review:
			SaveData.AddReviewCount();
			SaveData.AddScore(30000);
			SaveData.Save();
			Application.OpenURL("https://market.android.com/details?id=com.dalvador.whalefree");
			break;
		case eReqState.More:
			// The 1000-point bonus is granted only while the badge is visible, and the badge is
			// then hidden.
			if (m_GetPts.activeSelf) {
				SaveData.AddMoreCount();
				SaveData.AddScore(1000);
				SaveData.Save();
				m_GetPts.SetActive(false);
			}
			MelletiaAd.MoreClickURL();
			break;
		case eReqState.Reward:
			MelletiaReward.OpenRewardView();
			// Pushes the idle demo back; see the m_DemoTimer check in StateExec_Wait.
			m_DemoTimer = -60.0f;
			break;
		}
		ChangeState((int)eState.Wait);
	}

	//! @brief	終了：ペアレンタルゲート
	private void StateExit_ParentalGate()
	{
		// Cleared on exit so a stale request cannot apply to a later visit.
		m_ReqState = eReqState.None;
	}


	//! @brief	初期化：レビュー
	private void StateInit_Review()
	{
		// The prompt needs three conditions: no review has been counted yet, CheckReview passes,
		// and at least 3 of stages 0 to 8 satisfy CheckMapLock.
		if(SaveData.GetReviewCount() == 0) {
			if (GlobalDataManage.CheckReview()) {
				int open_stage_num = 0;
				for (int i = 0; i < 9; i++) {
					if (SaveData.CheckMapLock(i)) {
						open_stage_num++;
					}
				}
				if (open_stage_num >= 3) {
					m_ReviewEnable = true;
		            // Adds the AndroidMesWindow component only if the object does not already have
		            // one.
		            AndroidMesWindow mes_win = gameObject.GetComponent<AndroidMesWindow>();
		            if(null == mes_win){
		                gameObject.AddComponent<AndroidMesWindow>();
		            }
				}
			}
		}
		else {
			m_ReviewEnable = false;
		}
		GlobalDataManage.ClearReview();

		// Restarts the prompt sequence at step 0 and slides the UI in.
		m_ReviewState = 0;
		m_MoveOut = false;
	}

	//! @brief	更新：レビュー
	private void StateExec_Review()
	{
		if (m_ReviewEnable == false) {
			// ChangeState only books the change, so the switch below still runs this frame.
			ChangeState((int)eState.Wait);
		}
		
		switch (m_ReviewState) {
		case 0:
			// The prompt waits until the slide-in finishes; from rate 1 that takes about 0.5 s.
			if (m_MoveRate > 0.0f) {
				return;
			}
			AndroidMesWindow.SetMesSelect(
				TextDB.GetText(TextDB.g_Review_Title),
				TextDB.GetText(TextDB.g_Review_Message_Android),
				TextDB.GetText(TextDB.g_Review_OK),
				TextDB.GetText(TextDB.g_Common_Button_Cancel)
				);
			m_ReviewState++;
			break;
		case 1:
			int res = AndroidMesWindow.CheckMessageEnd();
			// 0 means the window is still open. 1 leads to the review request, and any other
			// non-zero value counts as cancel.
			if (res != 0) {
				if (res == 1) {
					SoundManage.SE_MenuDecide();
					m_ReqState = eReqState.Review;
					ChangeState((int)eState.ParentalGate);
				}
				else {
					SoundManage.SE_MenuCancel();
					ChangeState((int)eState.Wait);
				}
			}
			break;
		}
	}

}
