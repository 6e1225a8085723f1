/*
 * Drives the stage select screen as a state machine. After a fade-in, the player drags to spin a
 * globe of nine stage icons and taps one to open an info flyer. From the flyer, a playable stage
 * is entered once the checkpoint save check passes. A locked stage is paid for either with saved
 * points, shown as an animated countdown, or through a purchase confirm dialog. Start gathers the
 * icon and UI references that every state handler reads, registers the handlers and begins in
 * FadeIn, and Update only advances the current state. stage_no and m_SubState carry the chosen
 * stage and a per-state sub-step between handlers.
 */
using UnityEngine;

public class SeqSelect : StateBehaviour {
	public GameObject Prefab_SelectUI;
	public GameObject Prefab_ParentalGate;

	/// <summary>
	/// Roll is the idle interactive state; PointAnime, SaveError and AppStore return to StageInfo,
	/// which returns to Roll when closed.
	/// </summary>
	private enum eState{
		FadeIn,
		Roll,
		StageInfo,
		SaveError,
		GoStage,
		PointAnime,
		AppStore,
		Return,
	}
	/// <summary>
	/// Kept in m_SubState while in StageInfo to decide what the flyer button does: enter a playable
	/// stage or pay for a locked one.
	/// </summary>
	private enum eFlyerState{
		GoWacthing = 0,
		GamePoint,
	}
	private Camera		m_Camera;
	private GameObject	m_RollRootX;
	private GameObject	m_RollRootY;
	private GameObject[]	m_TargetIcons;	// ステージアイコンのオブジェクト
	/// <summary>
	/// Parallel to m_TargetIcons; an entry stays null when the icon or its Animation component is
	/// absent.
	/// </summary>
	private Animation[]		m_TargetAnime;
	/// <summary>
	/// Index 0..8 of the tapped icon, set in Roll and read by every later state; it stays -1 until
	/// the first tap.
	/// </summary>
	private int			stage_no = -1;

	/// <summary>
	/// Per-frame drag delta in normalized screen units (fraction of width or height), kept as
	/// momentum after release.
	/// </summary>
	private float		roll_speed_x;
	private float		roll_speed_y;
	/// <summary>
	/// Last normalized touch position, subtracted from the next one to get the delta.
	/// </summary>
	private float		old_pos_x;
	private float		old_pos_y;
	
	/// <summary>
	/// Degrees per full-screen drag: dragging the whole height tilts X by 90, and dragging the
	/// whole width spins Y by 45.
	/// </summary>
	[HideInInspector]public float	m_RollSpeedX = 90.0f;	// 回転速度
	[HideInInspector]public float	m_RollSpeedY = 45.0f;	// 回転速度

	/// <summary>
	/// Starting X tilt and Y spin in degrees for each stage index; indexed by the last played stage
	/// so the globe opens facing it, with one entry per icon.
	/// </summary>
	static Vector2[] g_IconRoll = new Vector2[]{
		new Vector2(330,115),	// World1
		new Vector2(40,122),
		new Vector2(320,18),
		new Vector2(40,345),	// World2
		new Vector2(345,25),
		new Vector2(340,70),
		new Vector2(340,325),	// World3
		new Vector2(320,180),
		new Vector2(335,150),
	};

	/// <summary>
	/// Score currently shown during PointAnime, stepped toward the already-saved score.
	/// </summary>
	private int			m_Score_Disp;


	/// <summary>
	/// Shared by StageInfo (eFlyerState), GoStage (0..2) and AppStore (eStoreState); each of these
	/// init handlers resets it.
	/// </summary>
	private int			m_SubState;		// サブステート

	private Camera		m_GUICamera;
	private GameObject	m_FlyerRoot;		// フライヤー
	private BoxCollider	m_FlyerArea;
	private GameObject	m_TextPts;
	private Easy2DButton	m_BtnBack;
	private Easy2DButton	m_Button;
	private GameObject		m_TextBtn;
	private GameObject		m_TextPrice;
	private Easy2DSimpleSprite	m_FlyerImage;
	
	private GameObject	m_ConfirmRoot;
	private GameObject	m_ConfirmText;
	private Easy2DButton	m_Btn_OK;
	private Easy2DButton	m_Btn_Yes;
	private Easy2DButton	m_Btn_No;

	/// <summary>
	/// Sub-steps of the AppStore state, held in m_SubState.
	/// </summary>
	private enum eStoreState{
		Confirm = 0,
		ParentalGate,
		Store,
	}
	private ParentalGate	m_ParentalGate;
	private GameObject		m_ParentalGateUI;

	// Use this for initialization
	void Start () {
		// Proper広告の為にシーン遷移を記録
		MelletiaAd.SetClickState("StgSel");

		// チェックポイントのロード
		PhotoManage.CheckSaveSequence();

		// カメラを取得
		int layerMask = (1 << LayerMask.NameToLayer("Default"));
		// Takes a camera that renders the Default layer; if several do, the last one found is
		// kept.
		foreach( Camera cam in FindObjectsOfType( typeof(Camera) ) as Camera[] ){
			if( ( layerMask & cam.cullingMask ) != 0 ){
				m_Camera = cam;
			}
		}

		GameObject BGRoot = GameObject.Find("BGRoot");
		m_RollRootX = Utility.SearchChild(BGRoot,"RollRootX");
		m_RollRootY = Utility.SearchChild(BGRoot,"RollRootY");
		// GetLastStageNo must be 0..8, or indexing g_IconRoll throws.
		m_RollRootX.transform.localRotation =  Quaternion.Euler(g_IconRoll[SaveData.GetLastStageNo()].x,0,0);
		m_RollRootY.transform.localRotation =  Quaternion.Euler(0,g_IconRoll[SaveData.GetLastStageNo()].y,0);

		m_TargetIcons = new GameObject[9];
		m_TargetAnime = new Animation[9];

		// Icons are named icon01..icon09, so index i maps to name i+1; for example, i=0 finds
		// icon01.
		for( int i=0;i<9;i++ ){
			int num = i+1;
			// アイコンのオブジェクトを検索
			m_TargetIcons[i] = Utility.SearchChild(BGRoot,string.Format("icon{0:00}",num));
			if( null != m_TargetIcons[i] ){
				m_TargetAnime[i] = m_TargetIcons[i].GetComponent<Animation>();

				if( null != m_TargetAnime[i] ){
					m_TargetAnime[i].Stop();
					// A true result shows the icon as playable (idle) and false as locked;
					// StageInfo uses the same test to choose between entering and paying.
					if( SaveData.CheckMapLock(i) ){
						m_TargetAnime[i].Play("idle");
					}
					else{ 
						m_TargetAnime[i].Play("lock");
					}
				}
			}
		}

		GameObject root;
		GameObject obj;

		// All flyer, confirm and back-button references come from children of this single UI
		// instance; each panel stays hidden until a state shows it.
		root = Instantiate( Prefab_SelectUI, Vector3.zero, Quaternion.identity ) as GameObject;
		m_TextPts = Utility.SearchChild(root,"Text_pts");
		m_GUICamera = Utility.SearchChild( root, "GUICamera" ).GetComponent<Camera>();

		obj = Utility.SearchChild( root, "Btn_Back" );
		if( null != obj ){
			m_BtnBack = obj.GetComponent<Easy2DButton>();
		}
		m_FlyerRoot = Utility.SearchChild( root, "FlyerRoot" );
		if( null != m_FlyerRoot ){
			m_FlyerArea = m_FlyerRoot.GetComponent<BoxCollider>();

			obj = Utility.SearchChild( m_FlyerRoot, "Btn_01" );
			m_Button = obj.GetComponent<Easy2DButton>();
			m_TextBtn = Utility.SearchChild( obj, "Text" );
			m_TextPrice = Utility.SearchChild( m_FlyerRoot, "Text_Price" );
			Utility.SetText(Utility.SearchChild(m_FlyerRoot, "Text_Msg"),TextDB.GetText(TextDB.g_StageSelect_NeedGamePoint));
			m_FlyerImage = Utility.SearchChild( m_FlyerRoot, "Image" ).GetComponent<Easy2DSimpleSprite>();

			m_FlyerImage.gameObject.SetActive(false);

			m_FlyerRoot.SetActive(false);
		}

		m_ConfirmRoot = Utility.SearchChild( root, "Confirm" );
		if( null != m_ConfirmRoot ){
			m_ConfirmText = Utility.SearchChild( m_ConfirmRoot, "Text" );
			m_Btn_Yes = Utility.SearchChild( m_ConfirmRoot, "Btn_Yes" ).GetComponent<Easy2DButton>();
			m_Btn_No = Utility.SearchChild( m_ConfirmRoot, "Btn_No" ).GetComponent<Easy2DButton>();
			m_Btn_OK = Utility.SearchChild( m_ConfirmRoot, "Btn_OK" ).GetComponent<Easy2DButton>();
			m_ConfirmRoot.SetActive( false );
		}

		m_ParentalGateUI = Utility.SearchChild( root, "ParentalGate" );
		m_ParentalGateUI.SetActive(false);

		// 所持ポイントの初期化
		SetPointText(SaveData.GetScore());

		// ローディング演出の停止
		GlobalDataManage.ClearLoading();


		// The last argument is the start state. Each row's id must equal its eState value.
		SetStateFuncs( new StateFuncs[]{
			new StateFuncs( (int)eState.FadeIn,		new StateFunc(StateInit_FadeIn),	new StateFunc(StateExec_FadeIn) ),
			new StateFuncs( (int)eState.Roll,		new StateFunc(StateInit_Roll),		new StateFunc(StateExec_Roll) ),
			new StateFuncs( (int)eState.StageInfo,	new StateFunc(StateInit_StageInfo),	new StateFunc(StateExec_StageInfo) ),
			new StateFuncs( (int)eState.SaveError,	new StateFunc(StateInit_SaveError), new StateFunc(StateExec_SaveError),	new StateFunc(StateExit_SaveError) ),
			new StateFuncs( (int)eState.GoStage,	new StateFunc(StateInit_GoStage),	new StateFunc(StateExec_GoStage) ),
			new StateFuncs( (int)eState.PointAnime,	new StateFunc(StateInit_PointAnime),new StateFunc(StateExec_PointAnime) ),
			new StateFuncs( (int)eState.AppStore,	new StateFunc(StateInit_AppStore),	new StateFunc(StateExec_AppStore),	new StateFunc(StateExit_AppStore) ),
			new StateFuncs( (int)eState.Return,		new StateFunc(StateInit_Return),	new StateFunc(StateExec_Return) )
			}, (int)eState.FadeIn );
	}

	// Update is called once per frame
	void Update () {
		UpdateState();
	}

	/// <summary>
	/// Formats a point count with the shared point text into the points label; used for the
	/// starting score and each PointAnime step.
	/// </summary>
	void SetPointText( int point ){
		Utility.SetText( m_TextPts, string.Format( TextDB.GetText(TextDB.g_Common_Point_Format),point ) );
	}

	void StateInit_FadeIn(){
		Fader.SetFadeIn(0.8f);
	}
	void StateExec_FadeIn(){
		if( Fader.IsEnd() ){
			ChangeState((int)eState.Roll);
		}
	}

	/// <summary>
	/// Clearing momentum stops any spin left over from before a dialog was opened.
	/// </summary>
	void StateInit_Roll(){
		roll_speed_x = 0;
		roll_speed_y = 0;
		old_pos_x = 0;
		old_pos_y = 0;
	}
	void StateExec_Roll(){
		Vector2 screen_pos = InputManage.GetScreenPos();

		// Back is checked before icon taps and dragging, so it wins in the same frame.
		if( m_BtnBack.IsClick( InputManage.GetButtonHold(), InputManage.GetScreenPosRaw() ) ){
			SoundManage.SE_MenuBack();
			ChangeState( (int)eState.Return );
			return;
		}
		if( InputManage.GetButtonClick() ){
			// Each icon's own collider is tested up to 69 units along the ray, and the first hit
			// in index order is chosen.
			Ray ray = m_Camera.ScreenPointToRay(InputManage.GetClickPosRaw());
			for( int i=0;i<9;i++ ){
				RaycastHit	hit;

				if( m_TargetIcons[i].collider.Raycast(ray,out hit,69) ){
					Debug.Log( "Hit Dist = " + hit.distance );
					stage_no = i;
					SoundManage.SE_MenuDecide();
					ChangeState((int)eState.StageInfo);
					return;
				}
			}
		}
		// A press records the anchor and stops momentum, a hold measures the per-frame delta, and
		// a release lets the momentum decay.
		if( InputManage.GetButtonTrigger() ){
			old_pos_x = Mathf.Clamp(screen_pos.x / Screen.width ,0,1);
			old_pos_y = Mathf.Clamp(screen_pos.y / Screen.height ,0,1);
			roll_speed_x = 0;
			roll_speed_y = 0;
		}else if( InputManage.GetButtonHold() ){
			float x = Mathf.Clamp(screen_pos.x / Screen.width,0,1);
			float y = Mathf.Clamp(screen_pos.y / Screen.height,0,1);

			// For example, moving from x=0.40 to 0.45 in one frame gives 0.05, which spins Y by
			// -45*0.05 = -2.25 degrees that frame.
			roll_speed_x = x - old_pos_x;
			roll_speed_y = y - old_pos_y;

			old_pos_x = x;
			old_pos_y = y;
		}else{
			// After release, speed shrinks 5% per frame and snaps to zero below 0.001, so a delta
			// of 0.05 stops after roughly 77 frames.
			if(Mathf.Abs(roll_speed_x) > 0.001f ){
				roll_speed_x *= 0.95f;
			}else{
				roll_speed_x = 0;
			}
			if(Mathf.Abs(roll_speed_y) > 0.001f ){
				roll_speed_y *= 0.95f;
			}else{
				roll_speed_y = 0;
			}
		}

		Vector3 euler;

		euler = m_RollRootX.transform.localEulerAngles;
		// X tilt goes through Utility.NormalAngle and is then clamped to -40..40 degrees, while
		// the Y spin has no limit.
		euler.x = Mathf.Clamp(Utility.NormalAngle(euler.x + -m_RollSpeedX * roll_speed_y) , -40 , 40 );
		m_RollRootX.transform.localEulerAngles = euler;

		euler = m_RollRootY.transform.localEulerAngles;
		euler.y = euler.y + -m_RollSpeedY * roll_speed_x;
		m_RollRootY.transform.localEulerAngles = euler;
	}

	void StateInit_StageInfo(){
		m_FlyerRoot.SetActive(true);
		m_FlyerImage.gameObject.SetActive(true);
		m_Button.gameObject.SetActive(true);

		// Flyer art is loaded by one-based stage number; for example, stage_no 2 loads
		// Flyer/WorldPct_03.
		Texture2D tex = Resources.Load<Texture2D>(string.Format("Flyer/WorldPct_{0:00}",stage_no+1));
		m_FlyerImage.SetTexture(tex);

		if( SaveData.CheckMapLock(stage_no) ){
			Utility.SetText(m_TextPrice,TextDB.GetText(TextDB.g_StageSelect_NonPoint));
			Utility.SetText(m_TextBtn,TextDB.GetText(TextDB.g_StageSelect_GoWatching));
			m_SubState = (int)eFlyerState.GoWacthing;
		}else{
			Utility.SetText(m_TextPrice,string.Format(TextDB.GetText(TextDB.g_Common_Point_Format),MapDB.GetUnlockPoint((eStageID)stage_no)));
			Utility.SetText(m_TextBtn,TextDB.GetText(TextDB.g_StageSelect_UseGamePts));
			m_SubState = (int)eFlyerState.GamePoint;
		}
	}
	void StateExec_StageInfo(){
		bool button_hold = InputManage.GetButtonHold();
		Vector3 screen_pos = InputManage.GetScreenPosRaw();
		RaycastHit	hit;

		// Closes on Back or on a click that misses the flyer collider as seen by the GUI camera.
		// The texture is cleared before UnloadUnusedAssets so the loaded flyer art is no longer
		// referenced.
		if( m_BtnBack.IsClick(button_hold,screen_pos) || (InputManage.GetButtonClick() && !m_FlyerArea.Raycast( m_GUICamera.ScreenPointToRay(screen_pos), out hit, 1000 )) ){
			m_FlyerRoot.SetActive(false);
			m_FlyerImage.gameObject.SetActive(false);
			m_Button.gameObject.SetActive(false);
			
			m_FlyerImage.SetTexture(null);
			Resources.UnloadUnusedAssets();
			
			SoundManage.SE_MenuBack();
			ChangeState((int)eState.Roll);
		}else if( m_Button.gameObject.activeSelf && m_Button.IsClick(button_hold,screen_pos) ){
			switch( (eFlyerState)m_SubState ){
			case eFlyerState.GoWacthing:
				ChangeState((int)eState.GoStage);
				break;
			case eFlyerState.GamePoint:
				// For example, a score of 500 against a price of 800 goes to AppStore, while 800
				// or more goes to PointAnime.
				if( SaveData.GetScore() >= MapDB.GetUnlockPoint((eStageID)stage_no) ){
					ChangeState((int)eState.PointAnime);
				}else{
					ChangeState((int)eState.AppStore);
				}
				break;
			}
			// Plays after either branch of the switch.
			SoundManage.SE_MenuDecide();
		}
	}

	/// <summary>
	/// Reuses the confirm dialog with only OK shown; OK goes back to the flyer, and the exit
	/// handler hides the dialog.
	/// </summary>
	void StateInit_SaveError(){
		m_Btn_Yes.gameObject.SetActive(false);
		m_Btn_No.gameObject.SetActive(false);
		m_Btn_OK.gameObject.SetActive(true);
		m_ConfirmRoot.SetActive(true);
		Utility.SetText(m_ConfirmText,TextDB.GetText(TextDB.g_StageSelect_SaveError));
	}
	void StateExec_SaveError(){
		bool button_hold = InputManage.GetButtonHold();
		Vector3 screen_pos = InputManage.GetScreenPosRaw();

		if( (null != m_Btn_OK) && m_Btn_OK.IsClick( button_hold, screen_pos ) ){
			SoundManage.SE_MenuDecide();
			ChangeState((int)eState.StageInfo);
		}
	}
	void StateExit_SaveError(){
		m_ConfirmRoot.SetActive(false);
	}

	void StateInit_GoStage(){
		m_SubState = 0;
	}
	/// <summary>
	/// Case 0 waits for the checkpoint check begun in Start; a failed check shows SaveError instead
	/// of loading.
	/// </summary>
	void StateExec_GoStage(){
		switch( m_SubState ){
		case 0:	// チェックポイントの検査を待つ
			if( PhotoManage.IsEndCheckSequence() ){
				if( PhotoManage.IsCheckSaveResult() ){
					m_SubState = 1;
				}else{
					ChangeState((int)eState.SaveError);
				}
			}
			break;
		case 1:
			// Saving the last stage makes the next visit open facing this stage through
			// g_IconRoll.
			SaveData.SetLastStageNo(stage_no);
			SaveData.Save();
			Fader.SetFadeOut(0.7f);
			m_SubState = 2;
			break;
		case 2:
			if( Fader.IsEnd() ){
				GlobalDataManage.DrawLoading();
				GlobalDataManage.LoadScene("Stage");
			}
			break;
		}
	}
	/// <summary>
	/// Points are deducted, the stage unlocked and the save written immediately; only the on-screen
	/// number animates afterward, starting from the old score.
	/// </summary>
	void StateInit_PointAnime(){
		m_Score_Disp = SaveData.GetScore();
		SaveData.SetScore( m_Score_Disp - MapDB.GetUnlockPoint((eStageID)stage_no) );
		SaveData.UnlockMapLock( stage_no );
		SaveData.Save();

		// ステージセレクトを再生して解放する
		GlobalDataManage.SetReviewUnlock();
	}
	void StateExec_PointAnime(){
		int Score = SaveData.GetScore();

		if( m_Score_Disp != Score ){
			int Diff = Score - m_Score_Disp;
			
			// Counts 10000 points per second; at 60 fps Step is 166, so a 500-point drop takes 4
			// frames. A click or a gap no larger than one step jumps straight to the final value.
			int Step = (int)(10000*Time.deltaTime);
			
			if( Step >= Mathf.Abs(Diff) || InputManage.GetButtonClick() ){
				m_Score_Disp = Score;
			}else{
				m_Score_Disp = m_Score_Disp + (Diff < 0 ? -Step : Step);
			}
			SetPointText( m_Score_Disp );
			
			// ３フレリピート
			if( (Time.frameCount%3) == 0){
				SoundManage.SE_Point();
			}
		}else{
			// Once the display has caught up, the icon switches to idle and the flyer is shown
			// again.
			m_TargetAnime[stage_no].Stop();
			m_TargetAnime[stage_no].Play("idle");
			ChangeState((int)eState.StageInfo);
		}
	}




	/// <summary>
	/// Yes/No dialog; the sub-step starts at Confirm.
	/// </summary>
	void StateInit_AppStore(){
		m_ConfirmRoot.SetActive(true);
		m_Btn_Yes.gameObject.SetActive(true);
		m_Btn_No.gameObject.SetActive(true);
		m_Btn_OK.gameObject.SetActive(false);
		Utility.SetText(m_ConfirmText,TextDB.GetText(TextDB.g_StageSelect_PlayStore));

		m_SubState = (int)eStoreState.Confirm;
	}
	void StateExec_AppStore(){
		switch( (eStoreState)m_SubState ){
		case eStoreState.Confirm:
			bool button_hold = InputManage.GetButtonHold();
			Vector3 screen_pos = InputManage.GetScreenPosRaw();
			if( m_Btn_No != null && m_Btn_No.IsClick( button_hold, screen_pos ) ){
				SoundManage.SE_MenuCancel();
				ChangeState((int)eState.StageInfo);
			}else if( (null != m_Btn_Yes) && m_Btn_Yes.IsClick( button_hold, screen_pos ) ){
				// The shop item is stage_no offset by one, so stage_no 0 requests item value 1; a
				// refused request returns to the flyer at once.
				if( ShopManage.RequestBuy( 1 + (ShopManage.eShopItem)stage_no ) ){
					SoundManage.SE_MenuDecide();
					m_SubState = (int)eStoreState.Store;
				}else{
					SoundManage.SE_MenuCancel();
					ChangeState((int)eState.StageInfo);
				}
			}
			break;
		case eStoreState.ParentalGate:
			ChangeState((int)eState.StageInfo);
			break;
		case eStoreState.Store:
			// Polls the shop each frame. On success, the flyer labels, icon and save are switched
			// to unlocked; either way, control returns to the flyer.
			if( ShopManage.IsEndBuy() ){
				if( ShopManage.IsSuccessBuy() ){
					Utility.SetText(m_TextPrice,TextDB.GetText(TextDB.g_StageSelect_NonPoint));
					Utility.SetText(m_TextBtn,TextDB.GetText(TextDB.g_StageSelect_GoWatching));

					m_TargetAnime[stage_no].Stop();
					m_TargetAnime[stage_no].Play("idle");

					SaveData.UnlockMapLock( stage_no );
					SaveData.Save();

					// ステージセレクトを再生して解放する
					GlobalDataManage.SetReviewUnlock();
				}else{
					SoundManage.SE_MenuCancel();
				}
				ChangeState((int)eState.StageInfo);
			}
			break;
		}
	}
	/// <summary>
	/// Hides the dialog however AppStore is left.
	/// </summary>
	void StateExit_AppStore(){
		m_ConfirmRoot.SetActive(false);
	}

	/// <summary>
	/// Back-button path: fade out, then load the Title scene.
	/// </summary>
	void StateInit_Return(){
		Fader.SetFadeOut(0.7f);
	}
	void StateExec_Return(){
		if( Fader.IsEnd() ){
			GlobalDataManage.DrawLoading();
			GlobalDataManage.LoadScene("Title");
		}
	}
}
