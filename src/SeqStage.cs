/*
 * Runs one stage of a whale-photographing game as a state machine. Start registers an init, exec
 * and exit handler for each eState value, and Update drives the current one every frame. Standby
 * waits for WhaleManage to load, picks the scene camera and builds every UI object; play then goes
 * through IntroDemo and an optional Tutorial into Wathing. In Wathing a tap on a whale runs AFIn,
 * AFExec and AFOut to zoom onto it and back. The shutter leads to Take, which freezes time and
 * captures a photo, then to Result, which scores it and returns to the state that fired. A time
 * limit, running out of film or a confirmed back press ends in ExitDemo. Camera yaw and pitch, the
 * camera's spot on a fixed polygon and the compass strip are shared through the m_ fields and
 * refreshed by UpdateCamera.
 */
using UnityEngine;

/// <summary>
/// ステージシーケンサ
/// </summary>
public class SeqStage : StateBehaviour {
	//------------------------------------------------------------
	// PUBLIC
	//------------------------------------------------------------
	// ステートの定義
	enum eState {
		Standby,			// 初期化
		IntroDemo,			// イントロデモ
		Tutorial,			// チュートリアル

		/// <summary>
		/// Wathing through Result form the shooting loop; Result returns to whichever of Wathing or
		/// AFExec stored itself in m_ReturnState.
		/// </summary>
		Wathing,			// 見る
		AFIn,				// オートフォーカスへ遷移
		AFExec,				// オートフォーカス
		AFOut,				// 全体へ遷移
		Take,				// 撮る
		Result,				// 結果表示

		ExitDemo,			// 終了デモ
		Return,				// 終了確認
	};

	// プレハブ
	public GameObject	Prefab_StageUI;
	public GameObject	Prefab_ResultUI;
	public GameObject	Prefab_PhotoUI;
	public GameObject	Prefab_WhaleMgr;
	public GameObject	Prefab_Flash;
	public GameObject	Prefab_Demo_OP;
	public GameObject	Prefab_Demo_ED;
	public GameObject	Prefab_Ship;
	public GameObject	Prefab_ShipEffect;
	/// <summary>
	/// Passed with the camera to WhaleManage.JudgSequence when a photo is taken.
	/// </summary>
	public Material		Material_Photo;

	//------------------------------------------------------------
	// パラメータ
	//------------------------------------------------------------
	static float	g_GameLimitTime		= 3600f * 24f;
	/// <summary>
	/// Degrees of yaw (X) and pitch (Y) per full-screen drag; drag deltas are fractions of the
	/// screen, so with m_Move_Rate 1 and a reverse factor of 1, dragging across the whole width
	/// turns the camera 180 degrees.
	/// </summary>
	static float	g_Sensitivity_X		= 180;
	static float	g_Sensitivity_Y		= 45;
	/// <summary>
	/// Pitch is clamped to plus or minus this many degrees in UpdateCamera.
	/// </summary>
	static float	g_Limit_AngleY		= 60;
	/// <summary>
	/// After release, speeds are multiplied each frame by 0.95 * 0.4 = 0.38 (X) and 0.8 * 0.4 =
	/// 0.32 (Y); an X speed of 0.05 takes five multiplications to drop under the 0.001 cutoff, then
	/// it is zeroed.
	/// </summary>
	static float	g_Roll_Inertia		= 0.4f;
	/// <summary>
	/// Pinch zoom clamps the field of view between these two; AF states and Standby reset it to the
	/// maximum.
	/// </summary>
	static float	g_Camera_MinFov		= 20;
	static float	g_Camera_MaxFov		= 45;
	/// <summary>
	/// Degrees of FOV per pixel of change in finger distance; spreading the fingers 200 pixels
	/// further apart narrows the view by 5 degrees.
	/// </summary>
	static float	g_PinchZoom_Rate	= 0.025f;
	/// <summary>
	/// Closed polygon on the XZ plane (x, z) along which the camera slides; UpdateCamera wraps from
	/// the last vertex back to the first.
	/// </summary>
	static Vector2[]	g_Camera_Limiter	= {
		new Vector2(-2.8f,  4.5f),
		new Vector2(   0f,  4.8f),
		new Vector2( 2.8f,  4.5f),
		new Vector2( 2.8f, -4.8f),
		new Vector2(-2.8f, -4.8f),
	};

	// チュートリアル画像のパスのフォーマット
	readonly string		g_TutorialPath	= "Tutorial/Tutorial{0:00}";

	//------------------------------------------------------------
	// 内部パラメータ
	//------------------------------------------------------------
	// ステージID
	eStageID			m_StageID;

	// カメラ
	Camera				m_Camera;
	bool				m_Camera_Return;
	/// <summary>
	/// Target spot on the polygon that UpdateCamera eases toward; AFOut blends the camera back to
	/// it.
	/// </summary>
	Vector3				m_Camera_Pos	= Vector3.zero;		// 本来の位置
	/// <summary>
	/// -1 means no whale is focused; otherwise it is the index returned by WhaleManage.CheckFocus.
	/// </summary>
	int					m_Camera_Focus	= -1;				// フォーカスしているクジラ

	Vector3				m_Focus_Rot		= Vector3.zero;		// オートフォーカス時の角度保存
	float				m_Focus_Rate;						// オートフォーカスの補完進行度
	Vector3				m_Focus_Pos		= Vector3.zero;		// オートフォーカス時のクジラ位置
	float				m_Focus_Dist_Near;					// オートフォーカス時の寄りカメラ位置
	float				m_Focus_Dist_Far;					// オートフォーカス時の引きカメラ位置
	float				m_Focus_Timer;						// オートフォーカス終了タイマー

	/// <summary>
	/// Last touch position in 0..1 screen fractions, used to get the per-frame drag delta.
	/// </summary>
	Vector3				m_Prev_Pos		= Vector3.zero;
	/// <summary>
	/// Scales drag rotation: 1 in Wathing, 0.8 in AFExec.
	/// </summary>
	float				m_Move_Rate		= 1f;
	float				m_Prev_Dist		= -1f;				// マルチタッチのタッチ間の距離（-1はマルチタッチ中でないことを示す）
	/// <summary>
	/// Per-frame drag delta in screen fractions, used directly as rotation speed and decayed for
	/// inertia after release.
	/// </summary>
	float				m_SpeedX;
	float				m_SpeedY;

	// シャッターステップ
	int					m_Take_Step;

	// ゲーム用
	GameObject			m_UIRoot;
	Easy2DButton		m_BtnBack;
	Easy2DButton		m_Shutter;
	Easy2DSprite		m_StageName;
	GameObject			m_DirRoot;
	/// <summary>
	/// Twelve hour markers (No01..No12 at indexes 0..11). Five half markers and ten quarter markers
	/// cover the five hours drawn, one half and two quarters per hour.
	/// </summary>
	GameObject[]		m_DirObj;
	GameObject[]		m_HalfObj;
	GameObject[]		m_QuartObj;
	GameObject			m_FilmText;
	
	// チュートリアル
	GameObject			m_TutorialUI;
	Easy2DSimpleSprite	m_TutorialPage;
	GameObject			m_TutorialText;
	/// <summary>
	/// Page counter 0..2; a click that pushes it to 3 leaves the tutorial.
	/// </summary>
	int					m_TutorialStep;

	// オートフォーカス
	GameObject			m_FinderUI;
	Easy2DSprite		m_FinishUI;
	GameObject			m_FinishPoint;

	// 撮影画面
	GameObject			m_ConfirmUI;
	Easy2DButton		m_Btn_Yes;
	Easy2DButton		m_Btn_No;

	// 写真表示画面
	Easy2DSimpleSprite	m_Result_Picture;
	Easy2DSimpleSprite	m_Photo_Screen;
	GameObject			m_Photo_Camera;
	/// <summary>
	/// State that fired the shutter (Wathing or AFExec); Result's Save step changes back to it.
	/// </summary>
	int					m_ReturnState;		// 結果表示後の遷移先

	// リザルト
	GameObject			m_ResultUI;
	Easy2DSprite		m_Result_Name;
	Easy2DSprite		m_Result_Icon;
	GameObject			m_Result_Length;
	GameObject			m_Result_Action;
	GameObject			m_Result_New;
	GameObject			m_Result_Update;
	Easy2DSprite[]		m_Result_Rank;
	Easy2DButton		m_Result_BtnOK;
	/// <summary>
	/// Current sub-step of the Result screen, advanced in StateExec_Result.
	/// </summary>
	eResult				m_Result_Step;
	enum eResult {
		/// <summary>
		/// Disp_Size through Disp_Total are cast to int and used as indexes 0..4 into
		/// m_Result_Rank, so these five must stay first and in this order.
		/// </summary>
		Disp_Size,
		Disp_Action,
		Disp_Number,
		Disp_Timing,
		Disp_Total,
		Disp_Score,
		Wait_OK,
		Add_Point,
		Save,
	};
	/// <summary>
	/// Ranks, points, whale type and length for the last photo, from WhaleManage.CalcResult.
	/// </summary>
	WhaleManage.ResultInfo	m_Result_Info;
	GameObject			m_Result_Point;
	Easy2DSprite		m_Result_AddPoint;		// 獲得ポイント表示
	GameObject			m_Result_Bonus;			// 複数倍率表示
	GameObject			m_Result_BonusText;
	GameObject			m_Result_NameText;

	// クジラ管理
	WhaleManage			m_WhaleManage;

	// イントロ
	DemoPlayer			m_DemoPlayer;
	GameObject			m_ShipHide;

	// 終了デモ
	int					m_ExitDemo_Stat;

	// ゲーム開始からの経過時間
	float				m_GameTime;			
	/// <summary>
	/// Shared scratch timer for IntroDemo, Take, Result and ExitDemo; each of their init handlers
	/// resets it.
	/// </summary>
	float				m_TempTimer;
	/// <summary>
	/// Real-time stamp, because Result runs while Time.timeScale is 0 and deltaTime stays zero.
	/// </summary>
	float				m_TempTimerOld;
	/// <summary>
	/// Counts up in AFExec; the shutter and tap-to-shoot only work once it passes 1 second.
	/// </summary>
	float				m_ShutterWait;
	/// <summary>
	/// Points earned this session, added in Result and shown on the finish panel.
	/// </summary>
	int					m_TotalPoint;

	//============================================================
	// 基本処理
	//============================================================
	// 初期化
	void Start() {
		MelletiaAd.SetClickState("Stage");

		m_GameTime		= 0f;
		m_TotalPoint	= 0;

		// Each entry binds a state value to its handlers; Standby and Take get no exit handler,
		// and the last argument makes Standby the first state.
		SetStateFuncs(new StateFuncs[] {
			new StateFuncs((int)eState.Standby, StateInit_Standby, StateExec_Standby, null),
			new StateFuncs((int)eState.IntroDemo, StateInit_IntroDemo, StateExec_IntroDemo, StateExit_IntroDemo),
			new StateFuncs((int)eState.Tutorial, StateInit_Tutorial, StateExec_Tutorial, StateExit_Tutorial),

			new StateFuncs((int)eState.Wathing, StateInit_Wathing, StateExec_Wathing, StateExit_Wathing),
			new StateFuncs((int)eState.AFIn, StateInit_AFIn, StateExec_AFIn, StateExit_AFIn),
			new StateFuncs((int)eState.AFExec, StateInit_AFExec, StateExec_AFExec, StateExit_AFExec),
			new StateFuncs((int)eState.AFOut, StateInit_AFOut, StateExec_AFOut, StateExit_AFOut),
			new StateFuncs((int)eState.Take, StateInit_Take, StateExec_Take, null),
			new StateFuncs((int)eState.Result, StateInit_Result, StateExec_Result, StateExit_Result),

			new StateFuncs((int)eState.ExitDemo, StateInit_ExitDemo, StateExec_ExitDemo, StateExit_ExitDemo),
			new StateFuncs((int)eState.Return, StateInit_Return, StateExec_Return, StateExit_Return),
		}, (int)eState.Standby);
	}

	// 更新
	void Update() {
		UpdateState();
	}

	// 終了時の処理
	void OnDestroy() {
		// BGM停止
		SoundManage.StopBGM();

		// 死亡通知
		GlobalDataManage.Camera = null;
	}

	//============================================================
	// ステートメソッド
	//============================================================
	// 初期化
	void StateInit_Standby() {
		// The stage comes from the last stage number stored in save data.
		m_StageID = (eStageID)SaveData.GetLastStageNo();

		// マップ読み込み
		StageManage.LoadMap(m_StageID);

		// オブジェクト生成（クジラマネージャ生成）
		GameObject go = Instantiate(Prefab_WhaleMgr, Vector3.zero, Quaternion.identity) as GameObject;
		// StateExec_Standby polls this component's IsReady before doing anything else.
		m_WhaleManage = go.GetComponent<WhaleManage>();
	}

	// 実行
	void StateExec_Standby() {
		// ロードが終わるのを待つ
		if (m_WhaleManage.IsReady() == false) {
			// Standby repeats this check every frame; everything below runs once, on the first
			// ready frame.
			return;
		}

		// カメラ検索
		int mask = 1 << LayerMask.NameToLayer("Default");
		// The first camera whose culling mask includes the Default layer becomes the stage camera.
		Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
		for (int no = 0;no < cameras.Length;no++) {
			Camera cam = cameras[no];
			if ((mask & cam.cullingMask) == 0) {
				continue;
			}
			m_Camera = cam;
			m_Camera.fieldOfView = g_Camera_MaxFov;
			// Snaps the camera onto the polygon at once; it runs before the UI exists, so
			// UpdateDirection returns early here.
			CameraControlInit();
			// Published globally for other objects; OnDestroy sets it back to null.
			GlobalDataManage.Camera = cam;
			break;
		}

		// UI生成
		m_UIRoot = Instantiate(Prefab_StageUI, Vector3.zero, Quaternion.identity) as GameObject;
		if (null != m_UIRoot) {
			m_FinderUI				= Utility.SearchChild(m_UIRoot, "Finder");
			m_FinderUI.SetActive(false);
			
			// オートフォーカス	
			GameObject finish_root = Utility.SearchChild(m_UIRoot, "Finish");
			m_FinishUI = Utility.SearchChild(finish_root, "Label").GetComponent<Easy2DSprite>();
			m_FinishUI.gameObject.SetActive(false);
			m_FinishPoint = Utility.SearchChild(finish_root, "BG");
			m_FinishPoint.SetActive(false);

			// オートフォーカス外UI
			// ボタン類
			GameObject go_btn		= Utility.SearchChild(m_UIRoot, "Btn_Back");
			m_BtnBack				= go_btn.GetComponent<Easy2DButton>();
			GameObject go_shutter	= Utility.SearchChild(m_UIRoot, "Btn_Shutter");
			m_Shutter				= go_shutter.GetComponent<Easy2DButton>();
			m_FilmText				= Utility.SearchChild(Utility.SearchChild(go_shutter, "Film"), "Text");
			// Shows the remaining film as max minus taken; Result's Save step refreshes it.
			Utility.SetText(m_FilmText, string.Format("{0}", PhotoManage.GetLocalPhotoMax() - PhotoManage.GetLocalPhotoNum()));
			// ステージ名表示
			GameObject go_stagename	= Utility.SearchChild(m_UIRoot, "StageName");
			m_StageName				= go_stagename.GetComponent<Easy2DSprite>();
			// The name sprite index is Stage_01 offset by the stage ID, so the eGUI stage entries
			// must follow eStageID order.
			m_StageName.SetTexture((int)eGUI.Stage_01 + (int)m_StageID);
			m_StageName.gameObject.SetActive(false);
			// 方位表示
			m_DirRoot				= Utility.SearchChild(m_UIRoot, "Direction");
			if (null != m_DirRoot) {
				m_DirObj			= new GameObject[12];
				for (int i = 0;i < 12;i++) {
					m_DirObj[i]		= Utility.SearchChild(m_DirRoot, string.Format("No{0:00}", i + 1));
					m_DirObj[i].SetActive(false);
				}
				m_HalfObj			= new GameObject[5];
				for (int i = 0;i < 5;i++) {
					m_HalfObj[i] = Utility.SearchChild(m_DirRoot, string.Format("Half{0:00}", i + 1));
				}
				m_QuartObj				= new GameObject[10];
				for (int i = 0;i < 10;i++) {
					m_QuartObj[i] = Utility.SearchChild(m_DirRoot, string.Format("Quart{0:00}", i + 1));
				}
			}
			
			// チュートリアル
			m_TutorialUI			= Utility.SearchChild(m_UIRoot, "Tutorial");
			if (null != m_TutorialUI) {
				m_TutorialPage		= Utility.SearchChild(m_TutorialUI, "Page").GetComponent<Easy2DSimpleSprite>();
				m_TutorialPage.gameObject.SetActive(false);
				m_TutorialText		= Utility.SearchChild(m_TutorialUI, "Text");
				m_TutorialUI.SetActive(false);
			}
			
			// 終了確認
			m_ConfirmUI				= Utility.SearchChild(m_UIRoot, "Confirm");
			if (null != m_ConfirmUI) {
				m_Btn_Yes			= Utility.SearchChild(m_ConfirmUI, "Btn_Yes").GetComponent<Easy2DButton>();
				m_Btn_No			= Utility.SearchChild(m_ConfirmUI, "Btn_No").GetComponent<Easy2DButton>();
				Utility.SetText(Utility.SearchChild(m_ConfirmUI, "Text"), TextDB.GetText(TextDB.g_Stage_Exit_Confirm));
				m_ConfirmUI.SetActive(false);
			}

		}

		// 方向の初期化
		UpdateDirection();

		// フラッシュ生成
		GameObject.Instantiate(Prefab_Flash, Vector3.zero, Quaternion.identity);

		// 結果表示UI生成
		m_ResultUI				= Instantiate(Prefab_ResultUI, new Vector3(0f, 0f, -1f), Quaternion.identity) as GameObject;
		if (null != m_ResultUI) {
			m_Result_BtnOK		= Utility.SearchChild(m_ResultUI, "Btn_OK").GetComponent<Easy2DButton>();
			Utility.SetText(Utility.SearchChild(m_Result_BtnOK.gameObject, "Text"), TextDB.GetText(TextDB.g_Common_Button_OK));
			m_Result_Point		= Utility.SearchChild(Utility.SearchChild(m_ResultUI, "Point"), "Text");
			GameObject top_Left = Utility.SearchChild(m_ResultUI, "Left");
			if (top_Left) {
				m_Result_Name		= Utility.SearchChild(top_Left, "WhaleName").GetComponent<Easy2DSprite>();
				m_Result_Icon		= Utility.SearchChild(top_Left, "WhaleIcon").GetComponent<Easy2DSprite>();
				m_Result_Action		= Utility.SearchChild(top_Left, "ActionName");
				m_Result_Length		= Utility.SearchChild(top_Left, "WhaleLength");
				m_Result_Update		= Utility.SearchChild(top_Left, "Update");
				m_Result_New		= Utility.SearchChild(top_Left, "New");
				m_Result_NameText	= Utility.SearchChild(m_Result_Name.gameObject, "Text");
			}
			GameObject top_Right	= Utility.SearchChild(m_ResultUI, "Right");
			if (null != top_Right) {
				m_Result_Rank		= new Easy2DSprite[5];
				for (int i = 0;i < 5;i++) {
					GameObject item	= Utility.SearchChild(top_Right, string.Format("Item{0:00}", i + 1));
					m_Result_Rank[i]	= Utility.SearchChild(item, "Rank").GetComponent<Easy2DSprite>();
				}
				m_Result_AddPoint	= Utility.SearchChild(top_Right, "AddPoint").GetComponent<Easy2DSprite>();
				m_Result_Bonus		= Utility.SearchChild(top_Right, "Bonus");
				m_Result_BonusText	= Utility.SearchChild(m_Result_Bonus, "Text");
			}
			m_ResultUI.SetActive(false);
		}

		// フォトUI生成
		GameObject go_photo		= Instantiate(Prefab_PhotoUI, Vector3.zero, Quaternion.identity) as GameObject;
		if (null != go_photo) {
			go_photo.transform.localScale = Vector3.one;
			// Fraction of the screen height the photo fills. With a 960-pixel photo on a
			// 1920-pixel screen, height is 0.5: the picture scales to 0.4 (0.8 × 0.5) and moves to
			// y = -0.5.
			float height	= (float)PhotoManage.GetPhotoHeight() / Screen.height;
			m_Result_Picture = Utility.SearchChild(go_photo, "Photo").GetComponent<Easy2DSimpleSprite>();
			float photo_scale = 0.8f;
			if (GlobalDataManage.IsLowSpec()) {
				photo_scale = 0.9f;
			}
			m_Result_Picture.transform.localScale = Vector3.one * photo_scale * height;
			m_Result_Picture.transform.localPosition = new Vector3(0f, -(1f - height), 0f);
			
			// 写真表示あまり部分BG
			Easy2DSimpleSprite photo_BG		= Utility.SearchChild(go_photo, "BG").GetComponent<Easy2DSimpleSprite>();
			// A 2×2 white texture, filled by hand, fills the area around the displayed photo.
			int tex_w		= 2;
			int tex_h		= 2;
			Texture2D tex	= new Texture2D(tex_w, tex_h, TextureFormat.RGB24, false);
			Color[] pixels	= tex.GetPixels();
			for (int i = 0;i < pixels.Length;i++) {
				pixels[i]	= Color.white;
			}
			tex.SetPixels(pixels);
			tex.Apply();
			photo_BG.SetBaseHeight(2f);
			photo_BG.SetTexture(tex);
			// Background width follows the screen-width to photo-height ratio, enlarged 2.5%, and
			// height 5%.
			photo_BG.transform.localScale	= new Vector3((float)Screen.width / PhotoManage.GetPhotoHeight() * 1.025f, 1.05f, 1f);

			m_Photo_Screen	= Utility.SearchChild(go_photo, "Screen").GetComponent<Easy2DSimpleSprite>();
			m_Photo_Screen.gameObject.SetActive(false);
			// Same scale and offset as the picture but at z 1, behind it.
			m_Photo_Screen.transform.localScale	= Vector3.one * height;
			m_Photo_Screen.transform.localPosition	= new Vector3(0f, -(1f - height), 1f);
			m_Photo_Camera	= Utility.SearchChild(go_photo, "GUICamera");
			m_Photo_Camera.SetActive(false);
			m_Result_Picture.gameObject.SetActive(false);
		}

		// Ship生成
		GameObject go_ship = Instantiate(Prefab_Ship, Vector3.zero, Quaternion.identity) as GameObject;
		if (null != go_ship) {
			m_ShipHide	= Utility.SearchChild(go_ship, "ship1");
			// Ship is visible during the intro, hidden when it exits, and shown again in ExitDemo.
			m_ShipHide.SetActive(true);
			GameObject effect = Instantiate(Prefab_ShipEffect, Vector3.zero, Quaternion.identity) as GameObject;
			effect.transform.parent = go_ship.transform;
		}

		// BGM再生
		SoundManage.PlayBGM(SoundManage.eBGM.Sea01);

		// ローディング画面クリア
		GlobalDataManage.ClearLoading();

		// 遷移
		ChangeState((int)eState.IntroDemo);
	}

	// 初期化
	void StateInit_IntroDemo() {
		// フェード
		Fader.SetFadeIn(0.8f);

		// 再生
		m_DemoPlayer	= DemoPlayer.Create(m_Camera, Prefab_Demo_OP);
		m_Shutter.gameObject.SetActive(false);
		m_DirRoot.SetActive(false);
		m_StageName.gameObject.SetActive(true);
		m_BtnBack.gameObject.SetActive(false);
		m_TempTimer		= 0f;
	}

	// 実行
	void StateExec_IntroDemo() {
		m_TempTimer		+= Time.deltaTime;
		// Slides the stage name from x -2.95 to -0.2 over the first second; at 0.5 s it sits at
		// -1.575.
		m_StageName.transform.localPosition	= new Vector3(Mathf.Lerp(-2.95f, -0.2f, Mathf.Clamp01(m_TempTimer)), 0.2f, 0f);

		// Nothing can skip until the fade-in ends; after that the demo ending or any click moves
		// on.
		if (Fader.IsEnd()) {
			if (m_DemoPlayer.IsEnd() || InputManage.GetButtonClick()) {
				// Save data decides whether the tutorial is shown before play.
				if (SaveData.CheckReTutorial()) {
					ChangeState((int)eState.Tutorial);
				}
				else {
					ChangeState((int)eState.Wathing);
				}
			}
		}
	}

	// 終了
	void StateExit_IntroDemo() {
		m_BtnBack.gameObject.SetActive(true);
		m_StageName.gameObject.SetActive(false);
		m_DirRoot.SetActive(true);
		m_Shutter.gameObject.SetActive(true);
		// The demo player is destroyed and the ship hidden as play begins.
		Destroy(m_DemoPlayer);
		m_DemoPlayer	= null;
		m_ShipHide.SetActive(false);
	}

	// 初期化
	void StateInit_Tutorial() {
		// Marked done and saved on entry, so the tutorial counts as seen even if the stage ends
		// during it.
		SaveData.SetTutorialDone(eTutorial.Stage);
		SaveData.Save();
		m_TutorialUI.SetActive(true);
		m_BtnBack.gameObject.SetActive(false);
		m_TutorialStep	= 0;
		// Step 0 loads "Tutorial/Tutorial01"; the path number is the step plus one.
		m_TutorialPage.SetTexture(Resources.Load(string.Format(g_TutorialPath, m_TutorialStep + 1), typeof(Texture2D)) as Texture2D);
		m_TutorialPage.transform.localPosition	= new Vector3(0f, -0.1f, -1.1f);
		m_TutorialPage.gameObject.SetActive(true);
		Utility.SetText(m_TutorialText, TextDB.GetText(TextDB.g_Tutorial_Page01));
	}

	// 実行
	void StateExec_Tutorial() {
		if (InputManage.GetButtonClick()) {
			SoundManage.SE_MenuDecide();
			// The previous page is released and unused assets unloaded before the next page loads.
			m_TutorialPage.SetTexture(null);
			m_TutorialPage.gameObject.SetActive(false);
			Resources.UnloadUnusedAssets();
			m_TutorialStep++;
			// Three pages: the third click makes the step 3 and starts play.
			if (m_TutorialStep >= 3) {
				ChangeState((int)eState.Wathing);
			}
			else {
				m_TutorialPage.SetTexture(Resources.Load(string.Format(g_TutorialPath, m_TutorialStep + 1), typeof(Texture2D)) as Texture2D);
				m_TutorialPage.transform.localPosition	= new Vector3(0f, -0.1f, -1.1f);
				m_TutorialPage.gameObject.SetActive(true);
				// Step 1 shows the second page's text and step 2 the third.
				Utility.SetText(m_TutorialText, TextDB.GetText(m_TutorialStep == 1 ? TextDB.g_Tutorial_Page02 : TextDB.g_Tutorial_Page03));
			}
		}
	}

	// 終了
	void StateExit_Tutorial() {
		m_TutorialUI.SetActive(false);
		m_BtnBack.gameObject.SetActive(true);
	}

	// 初期化
	void StateInit_Wathing() {
		// Runs on every entry, including returns from AFOut, Result and Return.
		m_WhaleManage.StartAction();

		// Full drag sensitivity and no focused whale on each entry.
		m_Move_Rate			= 1f;
		m_Camera_Focus		= -1;

		// Enabled for pinch zoom here and disabled again in StateExit_Wathing.
		InputManage.SetMultiTouchEnable(true);
	}

	// 実行
	void StateExec_Wathing() {
		bool is_hold			= InputManage.GetButtonHold();
		Vector3 touch_pos		= InputManage.GetScreenPosRaw();

		// The game clock only advances in Wathing and the three AF states.
		m_GameTime				+= Time.deltaTime;
		// 時間切れ
		if (m_GameTime >= g_GameLimitTime) {
			// The limit is 3600 × 24 = 86400 seconds of that clock.
			ChangeState((int)eState.ExitDemo);
			return;
		}

		// フィルム切れ
		if (PhotoManage.GetLocalPhotoNum() >= PhotoManage.GetLocalPhotoMax()) {
			// Checked before any button, so a full roll ends the stage even if back or shutter was
			// pressed this frame.
			ChangeState((int)eState.ExitDemo);
			return;
		}

		// 戻るボタン
		else if (null != m_BtnBack && m_BtnBack.IsClick(is_hold, touch_pos)) {
			SoundManage.SE_MenuBack();
			ChangeState((int)eState.Return);
			return;
		}

		// シャッター
		else if (null != m_Shutter && m_Shutter.IsClick(is_hold, touch_pos)) {
			// m_Status holds the current state, so Result will come back to Wathing.
			m_ReturnState	= m_Status;
			SoundManage.SE_Shutter();
			ChangeState((int)eState.Take);
			return;
		}

		// タッチ：オートフォーカス開始
		else if (InputManage.GetButtonClick()) {
			// Returns the index of the whale under the tap ray, or -1. A hit changes state without
			// returning, so CameraControl still runs this frame.
			m_Camera_Focus	= m_WhaleManage.CheckFocus(m_Camera.ScreenPointToRay(touch_pos));
			if (m_Camera_Focus != -1) {
				m_Focus_Rate		= 0f;
				ChangeState((int)eState.AFIn);
			}
		}

		// カメラ操作
		CameraControl();
	}

	// 終了
	void StateExit_Wathing() {
		InputManage.SetMultiTouchEnable(false);
	}

	/// <summary>
	/// Smoothstep easing: t 0.5 stays 0.5 and t 0.25 becomes 0.15625. It does not clamp, so callers
	/// pass values already clamped to 0..1.
	/// </summary>
	Vector3 Lerp(Vector3 from, Vector3 to, float t) {
		// Slow in Slow out
		t = 3.0f * (t * t) - 2.0f * (t * t * t);
		return Vector3.Lerp(from, to, t);
	}

	// 初期化
	void StateInit_AFIn() {
		// Finder frame on, shutter and compass off while zooming in.
		m_FinderUI.SetActive(true);
		m_Shutter.gameObject.SetActive(false);
		m_DirRoot.SetActive(false);

		m_WhaleManage.SetFocus(m_Camera_Focus);
		m_Focus_Rot		= Vector3.zero;
		m_Focus_Rate	= 0f;
		m_Focus_Pos		= m_WhaleManage.GetPosition(m_Camera_Focus);
		// The look-at target is kept at least 0.5 high.
		m_Focus_Pos.y	= Mathf.Max(0.5f, m_Focus_Pos.y);

		// tan of half the maximum FOV (22.5°) is about 0.414, so a whale of size 4 gets a distance
		// of 2 / 0.414 ≈ 4.83, which fits it in the view height.
		float tan		= Mathf.Tan((g_Camera_MaxFov * 0.5f) * Mathf.Deg2Rad);
		m_Focus_Dist_Near	= m_WhaleManage.GetMinSize(m_Camera_Focus) * 0.5f / tan;	// 形状クジラのサイズから補完前後の位置決定
		m_Focus_Dist_Far	= m_WhaleManage.GetMaxSize(m_Camera_Focus) * 0.5f / tan;
	}

	// 実行
	void StateExec_AFIn() {
		m_GameTime				+= Time.deltaTime;
		UpdateCamera(false, false, true);
		if (m_Camera_Focus != -1) {
			// The whale is tracked until its timing ends; after that the focus is dropped and the
			// last position kept.
			if (m_WhaleManage.CheckTimingEnd(m_Camera_Focus) == false) {
				m_Focus_Pos		= m_WhaleManage.GetPosition(m_Camera_Focus);
				m_Focus_Pos.y	= Mathf.Max(0.5f, m_Focus_Pos.y);
				float tan		= Mathf.Tan((g_Camera_MaxFov * 0.5f) * Mathf.Deg2Rad);
				m_Focus_Dist_Near	= m_WhaleManage.GetMinSize(m_Camera_Focus) * 0.5f / tan;	// 形状クジラのサイズから補完前後の位置決定
				m_Focus_Dist_Far	= m_WhaleManage.GetMaxSize(m_Camera_Focus) * 0.5f / tan;
			}
			else {
				m_Camera_Focus	= -1;
			}
		}

		// 原点寄りの時はカメラを近づける
		Vector3 vec	= m_Focus_Pos - m_Camera_Pos;
		// The camera is placed on the line from its polygon spot to the whale, dist back from the
		// whale. Dist goes from near to far as the whale's XZ distance from the origin goes from
		// 20 to 120, so at 70 it is midway.
		float mag	= vec.magnitude;
		vec.Normalize();
		Vector2 vecXZ	= new Vector2(m_Focus_Pos.x, m_Focus_Pos.z);
		float dist	= Mathf.Lerp(m_Focus_Dist_Near, m_Focus_Dist_Far, Mathf.Clamp01((vecXZ.magnitude - 20) / 100f));
		Vector3 pos	= m_Focus_Pos - (vec * Mathf.Min(dist, mag));
		pos.y		= Mathf.Max(pos.y, 1f);

		// Grows 5 per second, so the zoom-in takes 0.2 s.
		m_Focus_Rate			+= Time.deltaTime * 5f;
		if (m_Focus_Rate >= 1) {
			// No return after this, so the blend below still runs with the rate clamped to 1.
			ChangeState((int)eState.AFExec);
		}
		// Blends from wherever the camera is this frame, not a fixed start, so it closes in faster
		// than the smoothstep alone.
		m_Camera.transform.position		= Lerp(m_Camera.transform.position, pos, Mathf.Clamp01(m_Focus_Rate));
		m_Camera.transform.LookAt(m_Focus_Pos);
		// Resets any pinch zoom from Wathing.
		m_Camera.fieldOfView	= g_Camera_MaxFov;
		SoundManage.SetListnerRot(m_Camera.transform.rotation);
	}

	// 終了
	void StateExit_AFIn() {
		m_DirRoot.SetActive(true);
		m_Shutter.gameObject.SetActive(true);
		m_FinderUI.SetActive(false);
	}

	// 初期化
	void StateInit_AFExec() {
		m_FinderUI.SetActive(true);
		m_Shutter.gameObject.SetActive(false);
		m_DirRoot.SetActive(false);
		InputManage.SetMultiTouchEnable(true);

		// Entering from AFIn starts at 0.7, so the shutter unlocks 0.3 s later; any other entry,
		// such as returning from Result, waits the full second.
		m_ShutterWait	= (m_PrevStatus == (int)eState.AFIn) ? 0.7f : 0f;
		m_Focus_Timer	= 0f;
		// Drag rotation is weaker in close-up.
		m_Move_Rate		= 0.8f;
	}

	// 実行
	void StateExec_AFExec() {
		bool is_hold			= InputManage.GetButtonHold();
		Vector3 touch_pos		= InputManage.GetScreenPosRaw();

		m_GameTime				+= Time.deltaTime;
		// With is_focus true this still eases m_Camera_Pos along the polygon but leaves the camera
		// transform alone.
		UpdateCamera(false, false, true);
		if (m_Camera_Focus != -1) {
			if (m_WhaleManage.CheckTimingEnd(m_Camera_Focus) == false) {
				m_Focus_Pos		= m_WhaleManage.GetPosition(m_Camera_Focus);
				m_Focus_Pos.y	= Mathf.Max(0.5f, m_Focus_Pos.y);
				float tan		= Mathf.Tan((g_Camera_MaxFov * 0.5f) * Mathf.Deg2Rad);
				m_Focus_Dist_Near	= m_WhaleManage.GetMinSize(m_Camera_Focus) * 0.5f / tan;	// 形状クジラのサイズから補完前後の位置決定
				m_Focus_Dist_Far	= m_WhaleManage.GetMaxSize(m_Camera_Focus) * 0.5f / tan;
			}
			else {
				m_Camera_Focus	= -1;
			}
		}

		// 原点寄りの時はカメラを近づける
		Vector3 vec		= m_Focus_Pos - m_Camera_Pos;
		float mag		= vec.magnitude;
		vec.Normalize();
		Vector2 vecXZ	= new Vector2(m_Focus_Pos.x, m_Focus_Pos.z);
		float dist		= Mathf.Lerp(m_Focus_Dist_Near, m_Focus_Dist_Far, Mathf.Clamp01((vecXZ.magnitude - 20) / 100f));
		Vector3 pos		= m_Focus_Pos - (vec * Mathf.Min(dist, mag));
		pos.y			= Mathf.Max(pos.y, 1f);
		// Snapped with no blending so the whale stays framed; CameraControlAF then adds the drag
		// offset on top of LookAt.
		m_Camera.transform.position	= pos;
		m_Camera.transform.LookAt(m_Focus_Pos);

		CameraControlAF();
		SoundManage.SetListnerRot(m_Camera.transform.rotation);

		if (null != m_BtnBack && m_BtnBack.IsClick(is_hold, touch_pos)) {
			SoundManage.SE_MenuBack();
			ChangeState((int)eState.AFOut);
			return;
		}
		
		// 一定時間でオートフォーカスから脱出
		if (m_Camera_Focus == -1) {
			m_Focus_Timer	+= Time.deltaTime;
			if (m_Focus_Timer > 0.8f) {
				ChangeState((int)eState.AFOut);
				return;
			}
		}

		// シャッター
		m_ShutterWait	+= Time.deltaTime;
		// After the wait, the shutter button or any tap anywhere takes a photo.
		if (m_ShutterWait > 1f) {
			// The film check repeats here because AFExec never passes through Wathing's check.
			if (PhotoManage.GetLocalPhotoNum() >= PhotoManage.GetLocalPhotoMax()) {
				ChangeState((int)eState.ExitDemo);
			}
			else if (null != m_Shutter && m_Shutter.IsClick(is_hold, touch_pos)) {
				m_ReturnState	= m_Status;
				SoundManage.SE_Shutter();
				ChangeState((int)eState.Take);
			}
			else if (InputManage.GetButtonClick()) {
				m_ReturnState	= m_Status;
				SoundManage.SE_Shutter();
				ChangeState((int)eState.Take);
			}
		}
	}

	// 終了
	void StateExit_AFExec() {
		InputManage.SetMultiTouchEnable(false);
		m_DirRoot.SetActive(true);
		m_Shutter.gameObject.SetActive(true);
		m_FinderUI.SetActive(false);
	}

	// 初期化
	void StateInit_AFOut() {
		m_FinderUI.SetActive(true);
		m_Shutter.gameObject.SetActive(false);
		m_DirRoot.SetActive(false);
		// AFOut reuses the focus position and distances left by AFExec's last frame.
		m_Focus_Rate	= 0f;
	}

	// 実行
	void StateExec_AFOut() {
		m_GameTime				+= Time.deltaTime;
		UpdateCamera(false, false, true);

		// 原点寄りの時はカメラを近づける
		Vector3 vec		= m_Focus_Pos - m_Camera_Pos;
		float mag		= vec.magnitude;
		vec.Normalize();
		Vector2 vecXZ	= new Vector2(m_Focus_Pos.x, m_Focus_Pos.z);
		float dist		= Mathf.Lerp(m_Focus_Dist_Near, m_Focus_Dist_Far, Mathf.Clamp01((vecXZ.magnitude - 20) / 100f));
		Vector3 pos		= m_Focus_Pos - (vec * Mathf.Min(dist, mag));
		pos.y			= Mathf.Max(pos.y, 1f);

		// 7.5 per second, so the zoom-out takes about 0.13 s.
		m_Focus_Rate			+= Time.deltaTime * 7.5f;
		if (m_Focus_Rate >= 1) {
			ChangeState((int)eState.Wathing);
		}
		// Reverse of AFIn: blends from the close-up spot back to the polygon spot while still
		// facing the whale.
		m_Camera.transform.position		= Lerp(pos, m_Camera_Pos, Mathf.Clamp01(m_Focus_Rate));
		m_Camera.transform.LookAt(m_Focus_Pos);
		m_Camera.fieldOfView	= g_Camera_MaxFov;
		SoundManage.SetListnerRot(m_Camera.transform.rotation);
	}

	// 終了
	void StateExit_AFOut() {
		m_DirRoot.SetActive(true);
		m_Shutter.gameObject.SetActive(true);
		m_FinderUI.SetActive(false);
	}

	// 初期化
	void StateInit_Take() {
		// Stage UI hidden and time frozen. Take and Result then time themselves with
		// fixedDeltaTime or real time, since deltaTime is zero.
		m_UIRoot.SetActive(false);
		m_Result_Picture.gameObject.SetActive(false);
		m_Photo_Camera.SetActive(false);
		Time.timeScale	= 0f;
		FlashEffect.FlashStart();
		m_TempTimer		= 0f;
		m_Take_Step		= 0;
	}

	// 実行
	void StateExec_Take() {
		// Steps: 0 waits for the fader, 1 for WhaleManage's judging, 2 for the flash, 3 for
		// PhotoManage's read, and 4 shows the photo briefly.
		switch (m_Take_Step) {
		case 0:
			if (Fader.IsEnd()) {
				// Starts the judging coroutine with the stage camera and photo material; step 1
				// polls its end.
				StartCoroutine(m_WhaleManage.JudgSequence(m_Camera, Material_Photo));
				m_Take_Step++;
			}
			break;
		case 1:
			if (m_WhaleManage.IsEndSequence()) {
				m_Take_Step++;
			}
			break;
		case 2:
			if (FlashEffect.IsEnd()) {
				m_Take_Step++;
				PhotoManage.ReadSequence();
			}
			break;
		case 3:
			if (PhotoManage.IsEndSequence()) {
				// 低負荷端末でも表示するように変更
				float photo_angle = 5.0f;
				// The newest photo is at index count - 1, which is the one just taken.
				Texture2D tex = PhotoManage.GetLocalPhoto(PhotoManage.GetLocalPhotoNum() - 1);
				// Low-spec devices skip the Screen backdrop and tilt the photo at most ±2 degrees
				// instead of ±5.
				if (GlobalDataManage.IsLowSpec()) {
					photo_angle = 2.0f;		// 大きく角度をつけないように
				} else {
					m_Photo_Screen.SetBaseHeight(tex.height);
					m_Photo_Screen.SetTexture(tex);
					m_Photo_Screen.gameObject.SetActive(true);
				}
				m_Result_Picture.SetBaseHeight(tex.height);
				m_Result_Picture.SetTexture(tex);
				m_Result_Picture.gameObject.SetActive(true);
				m_Result_Picture.transform.localEulerAngles	= new Vector3(0f, 0f, Random.Range(-photo_angle, photo_angle));
				m_Photo_Camera.SetActive(true);
				// The main camera is turned off so the photo GUI camera shows the picture.
				m_Camera.gameObject.SetActive(false);
				m_Take_Step++;
			}
			break;
		case 4:
			// fixedDeltaTime is not scaled, so this timer runs even though timeScale is 0.
			m_TempTimer	+= Time.fixedDeltaTime;
			// One second, or a tap, moves on to scoring.
			if (m_TempTimer > 1f || InputManage.GetButtonTrigger()) {
				ChangeState((int)eState.Result);
			}
			break;
		}
	}

	// 終了
	void StateExit_Take() {
		m_Result_Picture.gameObject.SetActive(false);
		m_Photo_Screen.gameObject.SetActive(false);
		m_Photo_Camera.SetActive(false);
		m_Camera.enabled		= true;
	}

	// 初期化
	void StateInit_Result() {
		// The photo view stays up behind the result panel.
		m_ResultUI.SetActive(true);
		m_Result_Picture.gameObject.SetActive(true);
		m_Photo_Screen.gameObject.SetActive(!GlobalDataManage.IsLowSpec());		// 低負荷端末では写真下の部分を表示しないように・・・
		m_Photo_Camera.SetActive(true);
		m_Camera.gameObject.SetActive(false);

		// Ranks, points and the whale type come from the judging done in Take.
		m_Result_Info			= m_WhaleManage.CalcResult();

		// ポイント
		Utility.SetText(m_Result_Point, string.Format(TextDB.GetText(TextDB.g_Common_Point_Format), SaveData.GetScore()));

		// クジラ関連のUI類
		if (m_Result_Info.whale_type != eWhaleType.None) {
			// None as the whale type hides the name, icon and New badge.
			m_Result_Name.gameObject.SetActive(true);
			m_Result_Icon.gameObject.SetActive(true);
			m_Result_Name.SetTexture((int)m_Result_Info.whale_type);
			m_Result_Icon.SetTexture((int)m_Result_Info.whale_type);
			// The New badge must be decided before the unlock on the next line, or it would never
			// show.
			m_Result_New.SetActive(!SaveData.CheckWhaleLock(m_Result_Info.whale_type));
			SaveData.UnlockWhaleLock(m_Result_Info.whale_type);
			// 日本語クジラ和名
			if (GlobalDataManage.IsLanguageJP() == true) {
				m_Result_NameText.SetActive(true);
				Utility.SetText(m_Result_NameText, string.Format(TextDB.GetText(TextDB.g_Result_NameJP_Format), WhaleDB.GetWhaleName_JP(m_Result_Info.whale_type)));
			}
			else {
				m_Result_NameText.SetActive(false);
			}
		}
		else {
			m_Result_Name.gameObject.SetActive(false);
			m_Result_Icon.gameObject.SetActive(false);
			m_Result_New.SetActive(false);
		}
		// Rank enum values index these names: 0 is Rank_S through 4 is Rank_D.
		string[] rank_names	= new string[] {
			"Rank_S",
			"Rank_A",
			"Rank_B",
			"Rank_C",
			"Rank_D",
		};
		// All five ranks get their texture now but stay hidden until the Disp_ steps reveal them.
		m_Result_Rank[0].SetTexture(rank_names[(int)m_Result_Info.rarity_rank]);
		m_Result_Rank[0].gameObject.SetActive(false);
		m_Result_Rank[1].SetTexture(rank_names[(int)m_Result_Info.size_rank]);
		m_Result_Rank[1].gameObject.SetActive(false);
		m_Result_Rank[2].SetTexture(rank_names[(int)m_Result_Info.action_rank]);
		m_Result_Rank[2].gameObject.SetActive(false);
		Utility.SetText(m_Result_Action, string.Format(TextDB.GetText(TextDB.g_Result_Action_Format), m_Result_Info.action_name));
		m_Result_Rank[3].SetTexture(rank_names[(int)m_Result_Info.timing_rank]);
		m_Result_Rank[3].gameObject.SetActive(false);
		m_Result_Rank[4].SetTexture(rank_names[(int)m_Result_Info.total_rank]);
		m_Result_Rank[4].gameObject.SetActive(false);

		// 追加ポイント表示
		m_Result_AddPoint.gameObject.SetActive(true);
		Utility.SetText(Utility.SearchChild(m_Result_AddPoint.gameObject, "Text"), string.Format(TextDB.GetText(TextDB.g_Common_Point_Format), m_Result_Info.total_point));
		m_Result_AddPoint.gameObject.SetActive(false);
		m_Result_AddPoint.transform.localPosition	= new Vector3(-0.79f, -1.02f, -1f);
		m_Result_AddPoint.transform.localScale		= Vector3.one;
		m_Result_AddPoint.SetColor(Color.white);

		// サイズ更新表示
		m_Result_Update.SetActive(SaveData.CheckUpdateSize(m_Result_Info.whale_type, m_Result_Info.whale_length));

		// クジラサイズ、複数倍率
		m_Result_Length.SetActive(eWhaleType.None != m_Result_Info.whale_type);
		Utility.SetText(m_Result_Length, string.Format(TextDB.GetText(TextDB.g_Result_Size_Format), m_Result_Info.whale_length));
		// The multiplier badge shows only for a bonus above 1.
		m_Result_Bonus.SetActive(1 < m_Result_Info.number_bonus);
		Utility.SetText(m_Result_BonusText, m_Result_Info.number_bonus.ToString());

		m_Result_BtnOK.gameObject.SetActive(false);
		m_Result_Step		= eResult.Disp_Size;
		m_TempTimer			= 0f;
		// Starting real-time stamp for StateExec_Result's timer.
		m_TempTimerOld		= Time.realtimeSinceStartup;
	}
	
	// 実行
	// サイズ→行動成功度→観察時間→総合点→ポイント加算→セーブ
	void StateExec_Result() {
		bool is_hold			= InputManage.GetButtonHold();
		Vector3 touch_pos		= InputManage.GetScreenPosRaw();

		// Adds the real time passed since last frame, independent of timeScale.
		m_TempTimer				+= Time.realtimeSinceStartup - m_TempTimerOld;
		m_TempTimerOld			= Time.realtimeSinceStartup;

		// Each reveal takes 0.4 s with quadratic easing: at 0.2 s rate is 0.5 and expo 0.25, so
		// the rank is at alpha 0.25 and scale 1.75.
		float rate				= Mathf.Clamp01(m_TempTimer / 0.4f);
		float expo				= rate * rate;
		switch (m_Result_Step) {
		case eResult.Disp_Size:
		case eResult.Disp_Action:
		case eResult.Disp_Number:
		case eResult.Disp_Timing:
		case eResult.Disp_Total:
			// The step value doubles as the rank index, so each step reveals its own item.
			m_Result_Rank[(int)m_Result_Step].gameObject.SetActive(true);
			m_Result_Rank[(int)m_Result_Step].SetColor(1f, 1f, 1f, expo);
			m_Result_Rank[(int)m_Result_Step].transform.localScale = Vector3.one * (2f - expo);
			// When the reveal finishes, the next step starts; after Disp_Total comes Disp_Score.
			if (rate >= 1f) {
				SoundManage.SE_MenuDecide();
				m_TempTimer		= 0f;
				m_Result_Step	= (eResult)((int)m_Result_Step + 1);
			}
			// This runs after the check above, so holding finishes the current rank on the next
			// frame, revealing one rank per frame.
			if (InputManage.GetButtonHold()) {
				m_TempTimer		= 0.4f;
			}
			break;
		case eResult.Disp_Score:
			m_Result_AddPoint.gameObject.SetActive(true);
			// The points label grows from 0 to full size over 0.4 s; holding does not speed this
			// up.
			m_Result_AddPoint.transform.localScale	= Vector3.one * Mathf.Clamp01(expo);
			if (rate >= 1f) {
				m_TempTimer		= 0f;
				m_Result_Step	= (eResult)((int)m_Result_Step + 1);
				m_Result_BtnOK.gameObject.SetActive(true);
			}
			break;
		case eResult.Wait_OK:
			if (null != m_Result_BtnOK && m_Result_BtnOK.IsClick(is_hold, touch_pos)) {
				SoundManage.SE_MenuDecide();
				m_TempTimer		= 0f;
				// Zero points skip the count-up and go straight to Save.
				if (m_Result_Info.total_point > 0) {
					m_Result_Step	= eResult.Add_Point;
				}
				else {
					m_Result_Step	= eResult.Save;
				}
				m_Result_BtnOK.gameObject.SetActive(false);
			}
			break;
		case eResult.Add_Point:
			// Counts the shown score up to saved plus earned over 0.4 s: 1000 saved with 300
			// earned shows 1150 at rate 0.5. Nothing is stored until the end.
			int point		= SaveData.GetScore() + (int)(m_Result_Info.total_point * rate);
			Utility.SetText(m_Result_Point, string.Format(TextDB.GetText(TextDB.g_Common_Point_Format), point));
			// Tick sound on even frames only.
			if ((Time.frameCount % 2) == 0) {
				SoundManage.SE_MenuDecide();
			}
			// The label flies toward x = -aspect × 1.3 and y 0.45 while shrinking and fading. x
			// eases out (1 - (1 - r)²) and y eases in (r²).
			float aspect		= (float)Screen.width / Screen.height;
			float expo2			= 1.0f - rate;
			expo2				= 1.0f - (expo2 * expo2);
			float pos_x			= Mathf.Lerp(-0.79f, -aspect * 1.3f, expo2);
			float pos_y			= Mathf.Lerp(-1.02f, 0.45f, expo);
			m_Result_AddPoint.transform.localScale		= Vector3.one * Mathf.Clamp01(1f - expo);
			m_Result_AddPoint.transform.localPosition	= new Vector3(pos_x, pos_y, -1f);
			m_Result_AddPoint.SetColor(1f, 1f, 1f, 1f - expo);
			if (rate >= 1f) {
				m_TempTimer		= 0f;
				m_Result_AddPoint.gameObject.SetActive(false);
				// Points are committed and saved once, when the count-up completes.
				m_TotalPoint		+= m_Result_Info.total_point;
				SaveData.AddScore(m_Result_Info.total_point);
				SaveData.Save();
				Utility.SetText(m_Result_Point, string.Format(TextDB.GetText(TextDB.g_Common_Point_Format), SaveData.GetScore()));
				m_Result_Step	= eResult.Save;
			}
			break;
		case eResult.Save:
			// The timer was reset on the way in, so Save waits 0.4 s before leaving and refreshes
			// the film counter.
			if (rate >= 1f) {
				int num			= PhotoManage.GetLocalPhotoNum();
				int max			= PhotoManage.GetLocalPhotoMax();
				Utility.SetText(m_FilmText, string.Format("{0}", max - num));
				// Returns to Wathing or AFExec, as stored when the shutter fired.
				ChangeState(m_ReturnState);
			}
			break;
		}
	}

	// 終了
	void StateExit_Result() {
		// The photo texture is released, the main camera restored and unused assets unloaded.
		m_Result_Picture.SetTexture(null);
		m_Result_Picture.gameObject.SetActive(false);
		m_Photo_Screen.gameObject.SetActive(false);
		m_Photo_Camera.SetActive(false);
		m_Camera.gameObject.SetActive(true);
		Resources.UnloadUnusedAssets();
		m_ResultUI.SetActive(false);

		// Take only ever changes to Result, so this is where time resumes after the freeze set in
		// StateInit_Take.
		Time.timeScale		= 1f;
		m_UIRoot.SetActive(true);
	}

	// 初期化
	void StateInit_ExitDemo() {
		// The ship reappears and the ending demo takes the camera; the FINISH label starts
		// invisible at 5× scale.
		m_ShipHide.SetActive(true);
		m_DemoPlayer		= DemoPlayer.Create(m_Camera, Prefab_Demo_ED);
		m_ExitDemo_Stat		= 0;
		m_TempTimer			= 0f;
		m_FinishUI.gameObject.SetActive(true);
		m_FinishUI.SetColor(new Color(1f, 1f, 1f, 0f));
		m_FinishUI.SetScale(5f);

		// フィニッシュを見た！
		GlobalDataManage.SetReviewFinish();
	}

	// 実行
	void StateExec_ExitDemo() {
		// 0 animates the label, 1 waits for a tap, 2 waits for the fade-out and loads the next
		// scene.
		switch (m_ExitDemo_Stat) {
		case 0:		// FINISH表示
			m_TempTimer		+= Time.deltaTime;
			float rate		= Mathf.Clamp01(m_TempTimer / 0.3f);
			// Eases out, but at the clamp end 1 - e^-3 ≈ 0.95, so the label settles at alpha 0.95
			// and scale about 1.2.
			rate			= 1f - Mathf.Exp(-3f * rate);
			Color col		= Color.white;
			col.a			= Mathf.Lerp(0f, 1f, rate);
			float scale		= Mathf.Lerp(5f, 1f, rate);
			m_FinishUI.SetColor(col);
			m_FinishUI.SetScale(scale);
			// The activeSelf check fills and shows the session points once, 0.25 s in.
			if (m_TempTimer >= 0.25f && m_FinishPoint.activeSelf == false) {
				Utility.SetText(Utility.SearchChild(m_FinishPoint, "Text"), string.Format(TextDB.GetText(TextDB.g_Stage_Finish_Point), m_TotalPoint));
				m_FinishPoint.SetActive(true);
			}
			// The timer is not reset here, so the 3-second auto-advance below comes about 2 s
			// later.
			if (m_TempTimer >= 1.0f) {
				m_ExitDemo_Stat	= 1;
			}
			break;
		case 1:		// タップ待ち
			m_TempTimer		+= Time.deltaTime;
			// A tap or the timeout starts the fade-out; it is slower when no photo was taken.
			if (InputManage.GetButtonClick() || m_TempTimer >= 3f) {
				if (PhotoManage.GetLocalPhotoNum() == 0) {
					Fader.SetFadeOut(0.7f);		// 写真を一枚も撮ってないときはじわっとフェードアウト
				}
				else {
					Fader.SetFadeOut(0.2f);
				}
				m_ExitDemo_Stat		= 2;		// ステージ選択画面へ
			}
			break;
		case 2:
			if (Fader.IsEnd()) {
				GlobalDataManage.DrawLoading();
				// No photos means stage select; otherwise the Save scene.
				if (PhotoManage.GetLocalPhotoNum() == 0) {
					GlobalDataManage.LoadScene("StageSel");
				}
				else {
					GlobalDataManage.LoadScene("Save");
				}
			}
			break;
		}
	}

	// 終了
	void StateExit_ExitDemo() {
		// The ending demo player is destroyed when this state exits.
		Destroy(m_DemoPlayer);
		m_DemoPlayer		= null;
	}

	// 初期化
	void StateInit_Return() {
		// Multi-touch is already off, because StateExit_Wathing ran before this.
		m_ConfirmUI.SetActive(true);
	}

	// 実行
	void StateExec_Return() {
		bool is_hold			= InputManage.GetButtonHold();
		Vector3 touch_pos		= InputManage.GetScreenPosRaw();

		if (null != m_Btn_Yes && m_Btn_Yes.IsClick(is_hold, touch_pos)) {
			SoundManage.SE_MenuDecide();
			// Yes ends the stage; No returns to Wathing, which calls StartAction again.
			ChangeState((int)eState.ExitDemo);
		}
		else if (null != m_Btn_No && m_Btn_No.IsClick(is_hold, touch_pos)) {
			SoundManage.SE_MenuCancel();
			ChangeState((int)eState.Wathing);
		}
	}

	// 終了
	void StateExit_Return() {
		m_ConfirmUI.SetActive(false);
	}

	//============================================================
	// 内部メソッド
	//============================================================
	// カメラ操作初期化
	void CameraControlInit() {
		// The touch position is made into 0..1 screen fractions to match CameraControl.
		Vector3	screen_pos	= InputManage.GetScreenPos();
		screen_pos.x		/= Screen.width;
		screen_pos.y		/= Screen.height;
		m_Prev_Pos			= screen_pos;
		m_SpeedX			= 0f;
		m_SpeedY			= 0f;
		// is_init clamps the current angles with zero speed and places the camera on the polygon
		// at once instead of easing.
		UpdateCamera(false, true, false);
	}

	// カメラ操作
	void CameraControl() {
		if (null == m_Camera) {
			return;
		}
		bool is_update			= false;
		Vector3 screen_pos		= InputManage.GetScreenPos();
		screen_pos.x			/= Screen.width;
		screen_pos.y			/= Screen.height;

		// ズーム
		float prev_dist			= m_Prev_Dist;
		// Reset every frame unless two fingers are down, so a new pinch starts from a fresh
		// distance.
		m_Prev_Dist				= -1f;
		if (Input.touchCount >= 2) {
			Touch[] touches			= Input.touches;
			float distance	= Vector2.Distance(touches[0].position, touches[1].position);
			// The first pinch frame only records the distance; zoom starts on the next.
			if (prev_dist >= 0f) {
				float fov		= m_Camera.fieldOfView;
				// Fingers moving apart increase the distance, which lowers the FOV and zooms in.
				float rate		= (distance - prev_dist) * g_PinchZoom_Rate;
				fov				= Mathf.Clamp(fov - rate, g_Camera_MinFov, g_Camera_MaxFov);
				m_Camera.fieldOfView	= fov;
			}
			m_Prev_Dist			= distance;
		}

		// 球面グリグリ
		else if (InputManage.GetButtonTrigger()) {
			// Touch-down rebases the drag and stops inertia, so the first drag frame causes no
			// jump.
			m_Prev_Pos		= screen_pos;
			m_SpeedX		= 0f;
			m_SpeedY		= 0f;
		}
		else if (InputManage.GetButtonHold()) {
			// Speed is this frame's drag delta.
			m_SpeedX		= screen_pos.x - m_Prev_Pos.x;
			m_SpeedY		= screen_pos.y - m_Prev_Pos.y;
			m_Prev_Pos		= screen_pos;
			is_update		= true;
		}
		else {
			// After release, speed decays per g_Roll_Inertia until it drops under 0.001.
			if (Mathf.Abs(m_SpeedX) > 0.001f) {
				m_SpeedX	*= 0.95f * g_Roll_Inertia;
				is_update	= true;
			}
			else {
				m_SpeedX	= 0f;
			}
			if (Mathf.Abs(m_SpeedY) > 0.001f) {
				m_SpeedY	*= 0.8f * g_Roll_Inertia;
				is_update	= true;
			}
			else {
				m_SpeedY	= 0f;
			}
		}
		
		// When idle, is_update is false, so the angles stay but the polygon spot still eases and
		// the compass refreshes.
		UpdateCamera(is_update, false, false);
	}

	// RollCameraControl（Focus注視版）
	void CameraControlAF() {
		// Same input handling as CameraControl, but the speeds move a bounded offset added after
		// AFExec's LookAt instead of the free-look angles.
		if (null == m_Camera) {
			return;
		}

		Vector3	screen_pos		= InputManage.GetScreenPos();
		screen_pos.x			/= Screen.width;
		screen_pos.y			/= Screen.height;

		// ズーム
		float prev_dist			= m_Prev_Dist;
		m_Prev_Dist				= -1f;

		if (Input.touchCount >= 2) {
			Touch[] touches			= Input.touches;
			float distance	= Vector2.Distance(touches[0].position, touches[1].position);
			if (prev_dist >= 0f) {
				float fov		= m_Camera.fieldOfView;
				float rate		= (distance - prev_dist) * g_PinchZoom_Rate;
				fov				= Mathf.Clamp(fov - rate, g_Camera_MinFov, g_Camera_MaxFov);
				m_Camera.fieldOfView	= fov;
			}
			m_Prev_Dist		= distance;
		}

		// 球面グリグリ
		else if (InputManage.GetButtonTrigger()) {
			m_Prev_Pos		= screen_pos;
			m_SpeedX		= 0f;
			m_SpeedY		= 0f;
		}
		else if (InputManage.GetButtonHold()) {
			m_SpeedX		= screen_pos.x - m_Prev_Pos.x;
			m_SpeedY		= screen_pos.y - m_Prev_Pos.y;
			m_Prev_Pos		= screen_pos;
		}
		else {
			if (Mathf.Abs(m_SpeedX) > 0.001f) {
				m_SpeedX	*= 0.95f * g_Roll_Inertia;
			}
			else {
				m_SpeedX	= 0f;
			}
			if (Mathf.Abs(m_SpeedY) > 0.001f) {
				m_SpeedY	*= 0.8f * g_Roll_Inertia;
			}
			else {
				m_SpeedY	= 0f;
			}
		}

		// The offset is clamped to ±15 degrees per axis. It builds up over the close-up and is
		// zeroed only in StateInit_AFIn.
		m_Focus_Rot.x		= Mathf.Clamp(Utility.NormalAngle(m_Focus_Rot.x - g_Sensitivity_Y * m_SpeedY * m_Move_Rate * SaveData.GetCameraRev()), -15f, 15f);
		m_Focus_Rot.y		= Mathf.Clamp(Utility.NormalAngle(m_Focus_Rot.y - g_Sensitivity_X * m_SpeedX * m_Move_Rate * SaveData.GetCameraRev()), -15f, 15f);
		m_Focus_Rot.z		= 0f;
		Vector3 angle		= m_Camera.transform.eulerAngles;
		angle				+= m_Focus_Rot;
		m_Camera.transform.eulerAngles	= angle;
	}
	
	// カメラ位置更新
	void UpdateCamera(bool is_update, bool is_init, bool is_focus) {
		// Angles are changed only on a drag, inertia or init; the position step below runs on
		// every call.
		Vector3 eulerAngles	= m_Camera.transform.localEulerAngles;

		// カメラの角度反映
		if (is_update || is_init) {
			// Pitch clamped to ±g_Limit_AngleY, yaw to ±360.
			eulerAngles.x	= Mathf.Clamp(Utility.NormalAngle(eulerAngles.x - g_Sensitivity_Y * m_SpeedY * m_Move_Rate * SaveData.GetCameraRev()), -g_Limit_AngleY, g_Limit_AngleY);
			eulerAngles.y	= Mathf.Clamp(Utility.NormalAngle(eulerAngles.y - g_Sensitivity_X * m_SpeedX * m_Move_Rate * SaveData.GetCameraRev()), -360f, 360f);
			m_Camera.transform.localEulerAngles		= eulerAngles;
			SoundManage.SetListnerRot(m_Camera.transform.rotation);
		}

		// ↓カメラ位置の計算。低負荷化のためにグローバル変数化
		
		// Y軸回転ベクトル
		float rad	= eulerAngles.y * Mathf.Deg2Rad;
		// Yaw becomes an XZ direction with sin as x and cos as z, so yaw 0 points to +z and yaw 90
		// to (100, 0).
		Vector2 vec2= new Vector2(Mathf.Sin(rad), Mathf.Cos(rad)) * 100;		// 100は補完面までの距離余裕

		// 交点計算
		Vector2[] limits	= g_Camera_Limiter;
		float dist			= float.MaxValue;
		Vector3 pos			= Vector3.zero;
		// Every polygon edge is tested against the segment from the origin along the yaw, keeping
		// the nearest hit by squared distance. At yaw 0 the hit is (0, 4.8), so the camera goes to
		// (0, 5.7, 4.8).
		for (int i = 0;i < limits.Length;i++) {
			int next		= i + 1;
			// Wraps to vertex 0 so the polygon is closed.
			if (limits.Length <= next) {
				next		= 0;
			}
			Vector2 result	=new Vector2();
			if (hitSegment(ref result, limits[i], limits[next], Vector2.zero, vec2)) {
				// 交点有り
				float sqr_mag	= result.sqrMagnitude;
				if (dist > sqr_mag) {
					dist		= sqr_mag;
					pos.x		= result.x;
					pos.y		= 5.7f;
					pos.z		= result.y;
				}
			}
		}
		// Init snaps to the spot; otherwise it moves 2% of the gap per call, halving a gap in
		// about 34 calls.
		if (is_init) {
			m_Camera_Pos	= pos;
		}
		else {
			m_Camera_Pos	= Vector3.Lerp(m_Camera_Pos, pos, 0.02f);
		}
		// In AF states the camera transform is set by the state itself; only m_Camera_Pos is
		// updated here.
		if (is_focus == false) {
			m_Camera.transform.position = m_Camera_Pos;
		}

		UpdateDirection();
	}

	// セグメント同士の当たり判定を取る
	bool hitSegment(ref Vector2 pos, Vector2 seg1_p1, Vector2 seg1_p2, Vector2 seg2_p1, Vector2 seg2_p2) {
		// 衝突地点が先に求められなければ、諦める
		Vector2 S1 = seg1_p2 - seg1_p1;
		// Intersects segment p1 + S1·t with segment q1 + S2·u using 2D cross products; it writes
		// pos and returns true only when both parameters lie in [0, 1], ends included.
		Vector2 S2 = seg2_p2 - seg2_p1;
		Vector2 S3 = seg2_p1 - seg1_p1;
		// Zero means parallel or collinear segments, treated as no hit.
		float Z	= Vec2Cross(S1, S2);
		if (Z == 0) {
			return false;
		}
		float t1 = Vec2Cross(S3, S1);
		float t2 = Vec2Cross(S3, S2);
		// x2 is the parameter along the first segment, used to place the hit; x1 is along the
		// second.
		float x2 = t2 / Z;
		float x1 = t1 / Z;

		// ２つの線分が衝突していない
		if ((x2 < 0) || (1 < x2) || (x1 < 0) || (1 < x1)) {
			return false;
		}

		// 衝突地点を計算する
		pos = seg1_p1 + S1 * x2;
		return true;
	}

	// ベクトルの外積計算
	float Vec2Cross(Vector2 v1, Vector2 v2) {
		// z component of the 3D cross product; its sign gives the turn direction from v1 to v2.
		return (v1.x * v2.y) - (v1.y * v2.x);
	}

	// 方向指示の更新
	void UpdateDirection() {
		// Null until Standby builds the UI, which guards calls from CameraControlInit.
		if (null == m_DirObj) {
			return;
		}

		// 全オフにしてから有効なのを再度点灯
		for (int i = 0;i < 12;i++) {
			m_DirObj[i].SetActive(false);
		}

		// 現在向いている方向
		float vAngle	= m_Camera.transform.rotation.eulerAngles.y;
		int currentHour	= Mathf.FloorToInt(vAngle / 30f);
		float ratio		= -(vAngle - (currentHour * 30f)) / 30f;	// currentHourからの補正値
		// An hour (30 degrees) spans 30/fov of the view's height, 2 in the GUI, on any aspect.
		float size_h	= 30f / m_Camera.fieldOfView * 2;

		// 現在+3個で表示
		int halfNum		= 0;
		int quartNum	= 0;
		// Draws hours from one before the current one to three after (five in all). Each hour
		// places two quarter marks and one half mark, which uses exactly the 10 and 5 array slots.
		for (int i = -1;i < 4;i++) {
			int idx			= currentHour + i;
			float pos_h		= size_h * (ratio + i);

			// 時間アイコン
			int hourIdx			= hour2idx(idx);
			// The marker for each drawn hour is shown and positioned; all others stay off from the
			// loop above.
			m_DirObj[hourIdx].SetActive(true);
			m_DirObj[hourIdx].transform.localPosition	= new Vector3(pos_h, 0.9f, 0f);

			// 15分アイコン計算
			float size_q	= size_h * 0.25f;
			// クォータ
			pos_h			-= size_q;
			m_QuartObj[quartNum++].transform.localPosition	= new Vector3(pos_h, 0.9f, 0f);

			// 中間10分アイコン計算
			pos_h			-= size_q;
			m_HalfObj[halfNum++].transform.localPosition	= new Vector3(pos_h, 0.9f, 0f);

			// クォータ
			pos_h			-= size_q;
			m_QuartObj[quartNum++].transform.localPosition	= new Vector3(pos_h, 0.9f, 0f);
		}
	}
	
	// 時間（12時間表記）から配列番号へ
	int hour2idx(int hour) {
		// 0時以下は12を加算, 12時より大きい時はhourから12をマイナス
		if (hour <= 0) {
			// Wraps the hour into 1..12 and then into index 0..11: 0 becomes index 11, 1 becomes
			// 0, -1 becomes 10 and 14 becomes 1.
			hour		+= 12;
		}
		if (hour > 12) {
			hour		-= 12;
		}
		hour--;
		// 1時がidx0
		if (hour < 0) {
			// idx11をNとして表示
			hour		= 11;
		}
		return hour;
	}
}
