/*
 * A photo selection screen run as a five-state machine: fade in, a thumbnail list, a swipeable
 * full-size preview, a yes/no confirmation, and a fade out to the Title scene. Start builds the UI
 * once: up to 12 thumbnail slots, plus one preview page per local photo laid side by side under a
 * shared root. It then registers the state callbacks, and Update only advances the machine. List
 * and preview share m_IsCheck and m_Index, keeping both checkbox textures in step. On confirmation
 * the flags go to PhotoManage.SaveOrDelete.
 */
using UnityEngine;

public class SeqSave : StateBehaviour {
	enum eState : int{
		FadeIn,
		List,
		Preview,
		Confirm,
		FadeOut,
	}
	
	public GameObject	m_SaveUI;
	public GameObject	m_PreviewUI;

	Camera				m_GUICamera;

	GameObject 				m_PreviewRoot;
	Easy2DSimpleSprite[]	m_Preview;
	Easy2DButton[]			m_PrevCheck;
	Easy2DButton		m_BtnOK;

	// 写真一覧
	BoxCollider[]		m_Thumb;
	Easy2DButton[]		m_Check;
	/// <summary>
	/// One flag per photo. True is shown as Btn_CheckON on both the list checkbox and the preview
	/// checkbox of that photo.
	/// </summary>
	bool[]				m_IsCheck;
	// 選択中写真の番号.
	int					m_Index;

	// 確認画面
	GameObject			m_Confirm;
	Easy2DButton		m_Btn_Yes;
	Easy2DButton		m_Btn_No;

	/// <summary>
	/// Screen x where the current preview drag began; the drag offset is measured from here.
	/// </summary>
	float				m_ListStartPosX;

	float				m_Page_Rate;

	

	
	// 初期化.
	void Start() {
		MelletiaAd.SetClickState("Save");
		GameObject inst = Instantiate(m_SaveUI, Vector3.zero, Quaternion.identity) as GameObject;
		if(null != inst){
			m_GUICamera			= Utility.SearchChild(inst, "GUICamera").GetComponent<Camera>();

			// 見出し.
			Utility.SetText(Utility.SearchChild(inst, "Title") , TextDB.GetText(TextDB.g_SaveSel_Title) );

			m_BtnOK				= Utility.SearchChild(inst, "Btn_OK").GetComponent<Easy2DButton>();
			
			m_PreviewRoot		= Utility.SearchChild(inst, "PreviewRoot");

			m_Confirm			= Utility.SearchChild(inst, "Confirm");
			if( null != m_Confirm ){
				m_Btn_Yes		= Utility.SearchChild(m_Confirm, "Btn_Yes").GetComponent<Easy2DButton>();
				m_Btn_No		= Utility.SearchChild(m_Confirm, "Btn_No").GetComponent<Easy2DButton>();

				// 確認画面の文言.
				Utility.SetText(Utility.SearchChild(m_Confirm, "Text") , TextDB.GetText(TextDB.g_SaveSel_Confirm) );

				// Stays hidden until the Confirm state shows it, and is hidden again on leaving
				// that state.
				m_Confirm.SetActive(false);
			}

			// 写真数分の配列を確保.
			// -----------------------------
			int photo_num 	= PhotoManage.GetLocalPhotoNum();
			// サムネイル部分のタップ領域.
			m_Thumb 		= new BoxCollider[photo_num];
			// サムネイル上のチェックボックス.
			m_Check 		= new Easy2DButton[photo_num];
			// These arrays are sized to the photo count, but the loop below fills entries only for
			// slots below 12.
			m_IsCheck 		= new bool[photo_num];
			// プレビュー画面.
			m_Preview 		= new Easy2DSimpleSprite[photo_num];
			m_PrevCheck		= new Easy2DButton[photo_num];
			// -----------------------------

			float	screenWidth	= (float)Screen.width / PhotoManage.GetPhotoHeight() * 2.0f;
			// The UI holds fixed slots Pict01 to Pict12; any slot at or past the photo count is
			// hidden.
			for( int i=0;i<12;++i ){
				// サムネイル絵が保存した写真枚数より大きければ、表示しない.
				GameObject pictRoot = Utility.SearchChild(inst, string.Format("Pict{0:00}", i+1));
				if( i < photo_num ){
					pictRoot.SetActive(true);
					Texture2D thumb = PhotoManage.GetLocalThumb(i);
					pictRoot.GetComponent<Easy2DSimpleSprite>().SetTexture(thumb);
					// ２倍なので、縮小.
					pictRoot.GetComponent<Easy2DSimpleSprite>().SetBaseHeight(thumb.height);
					pictRoot.GetComponent<Easy2DSimpleSprite>().SetScale(0.2f);
					// This is a 4-column grid. For example, i=5 gives column 1 and row 1 (i/4 is
					// already integer division).
					float x	= Mathf.Floor(i % 4);
					float y	= Mathf.Floor(i / 4);
					Vector3 pos	= Vector3.zero;
					// Columns 0 to 3 map to -0.75, -0.25, 0.25 and 0.75 times the
					// screen/photo-height ratio. Rows 0 to 2 map to y = 0.5, 0 and -0.5.
					pos.x = ((0.5f * x) - 0.75f ) * ((float)Screen.width / PhotoManage.GetPhotoHeight());
					pos.y = ((0.5f * y) - 0.5f) * -1.0f;
					pictRoot.transform.localPosition = pos;

					m_Thumb[i]	= pictRoot.GetComponent<BoxCollider>();
					// The collider matches the drawn sprite bounds, so the list raycast hits
					// exactly the visible thumbnail.
					m_Thumb[i].size = pictRoot.GetComponent<Easy2DSimpleSprite>().GetBoundSize();
					
					m_Check[i] = Utility.SearchChild(pictRoot, "Check").GetComponent<Easy2DButton>();
					m_Check[i].SetTexture("Btn_CheckOFF");
					// Puts the checkbox at the thumbnail's right edge: its aspect ratio times the
					// same 0.2 scale.
					m_Check[i].transform.localPosition = new Vector3(((float)thumb.width/thumb.height) * 0.2f, 0.2f, -0.1f);

					m_IsCheck[i] = false;

					// 読み込んでおく.
					GameObject preview = Instantiate(m_PreviewUI) as GameObject;
					if(null != preview){
						// thumb is reused here to hold the full-size photo.
						thumb = PhotoManage.GetLocalPhoto(i);

						m_Preview[i] = preview.GetComponent<Easy2DSimpleSprite>();
						m_Preview[i].transform.parent 		= m_PreviewRoot.transform;
						// Page i sits at i*screenWidth. Shifting the root by -m_Index*screenWidth
						// centres the chosen page.
						m_Preview[i].transform.localPosition= new Vector3(screenWidth * i, 0.0f, -1.0f);
						m_Preview[i].transform.localRotation= Quaternion.identity;
						m_Preview[i].transform.localScale	= Vector3.one * 0.85f;
						m_Preview[i].SetBaseHeight(thumb.height);
						m_Preview[i].SetTexture(thumb);
						m_Preview[i].gameObject.SetActive(true);

						m_PrevCheck[i] = Utility.SearchChild(preview, "Check").GetComponent<Easy2DButton>();
						m_PrevCheck[i].transform.localPosition = new Vector3((float)thumb.width/thumb.height, 1.0f, -0.1f);
						m_PrevCheck[i].transform.localRotation= Quaternion.identity;
						m_PrevCheck[i].transform.localScale	= Vector3.one * 2.0f;
						m_PrevCheck[i].m_GUICamera = m_GUICamera;
						m_PrevCheck[i].gameObject.SetActive(true);
					}
				}else{
					pictRoot.SetActive(false);
				}
			}
			// The root stays hidden until the Preview state activates it, and StateExit_Preview
			// hides it again.
			m_PreviewRoot.SetActive(false);
		}

		GlobalDataManage.ClearLoading();

		// ステートリストの作成.
		//--------------------------------------------------
		SetStateFuncs(new StateFuncs[]{
				new StateFuncs((int)eState.FadeIn	, StateInit_FadeIn	, StateExec_FadeIn	, null),
				new StateFuncs((int)eState.List		, StateInit_List	, StateExec_List	, null),
				new StateFuncs((int)eState.Preview	, StateInit_Preview	, StateExec_Preview	, StateExit_Preview),
				new StateFuncs((int)eState.Confirm	, StateInit_Confirm	, StateExec_Confirm	, StateExit_Confirm),
				new StateFuncs((int)eState.FadeOut	, StateInit_FadeOut	, StateExec_FadeOut	, null),
			}, (int)eState.FadeIn);
		//--------------------------------------------------
	}
	
	// Update is called once per frame
	void Update () {
		UpdateState();
	}
	
	// ステート！.
	void StateInit_FadeIn(){
		Fader.SetFadeIn(0.2f);
	}
	void StateExec_FadeIn(){
		if( Fader.IsEnd() ){
			ChangeState((int)eState.List);
		}
	}
	
	// ステート！.
	void StateInit_List(){
	}
	void StateExec_List(){
		bool		hold		= InputManage.GetButtonHold();
		bool		click		= InputManage.GetButtonClick();
		Vector3		screenPos	= InputManage.GetScreenPosRaw();
		
		Ray 		ray			= m_GUICamera.ScreenPointToRay(screenPos);
		RaycastHit	hit;
		// The checkbox is tested before the thumbnail tap, so tapping a checkbox toggles it
		// instead of opening the preview. Returning after the first hit means one input acts once
		// per frame.
		for( int i=0;i<PhotoManage.GetLocalPhotoNum();++i ){
			// チェックマークの更新.
			if( m_Check[i].IsClick(hold, screenPos) ){
				SoundManage.SE_MenuDecide();

				if( m_IsCheck[i] ){
					m_Check[i].SetTexture("Btn_CheckOFF");
					m_PrevCheck[i].SetTexture("Btn_CheckOFF");
					m_IsCheck[i]	= false;
				}else{
					m_Check[i].SetTexture("Btn_CheckON");
					m_PrevCheck[i].SetTexture("Btn_CheckON");
					m_IsCheck[i]	= true;
				}
				return;
			}
			else if( click &&
					 m_Thumb[i].Raycast(ray, out hit, 1000.0f ) ){
				m_Index	= i;
				ChangeState((int)eState.Preview);
				return;
			}
		}

		if( m_BtnOK.IsClick(hold, screenPos) ){
			SoundManage.SE_MenuDecide();
			ChangeState((int)eState.Confirm);
			return;
		}
	}
	
	// ステート！.
	void StateInit_Preview(){
		m_PreviewRoot.SetActive(true);
		// 現在写真の位置に移動.
		Vector3	pos	= m_PreviewRoot.transform.localPosition;
		// Jumps straight to the chosen page with no slide. For example, index 2 with a spacing of
		// 3.56 gives x ≈ -7.11.
		pos.x = m_Index * -1.0f * ((float)Screen.width / PhotoManage.GetPhotoHeight() * 2.0f);
		m_PreviewRoot.transform.localPosition = pos;
	}
	void StateExec_Preview(){
		bool		hold		= InputManage.GetButtonHold();
		bool		click		= InputManage.GetButtonClick();
		Vector3		screenPos	= InputManage.GetScreenPosRaw();
		
		float screenWidth = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2.0f;

		if( null != m_PreviewRoot ){
			Vector3 pos		= m_PreviewRoot.transform.localPosition;
			float	dest	= m_Index * -1.0f * screenWidth;
			float	dt		= (dest - pos.x);
			
			// A gap of 0.1 or less counts as arrived.
			if( 0.1f >= Mathf.Abs(dt)){
				m_Page_Rate	= 1.0f;
			}
			
			// こっちに移動.
			pos.x += dt * 0.175f;
			m_PreviewRoot.transform.localPosition	= pos;
		}

		// Only the checkbox of the current page is tested.
		if( m_PrevCheck[m_Index].IsClick(hold, screenPos) ){
			SoundManage.SE_MenuDecide();

			if( m_IsCheck[m_Index] ){
				m_IsCheck[m_Index]	= false;
				m_PrevCheck[m_Index].SetTexture("Btn_CheckOFF");
				m_Check[m_Index].SetTexture("Btn_CheckOFF");
			}else{
				m_IsCheck[m_Index]	= true;
				m_PrevCheck[m_Index].SetTexture("Btn_CheckON");
				m_Check[m_Index].SetTexture("Btn_CheckON");
			}
			return;
		}
		else if( click ){
			ChangeState((int)eState.List);
			return;
		}
		else if( InputManage.GetButtonTrigger() ){
			m_ListStartPosX = InputManage.GetScreenPos().x;
		}
		else if( hold ){
			Vector3 pos		= m_PreviewRoot.transform.localPosition;
			
			float list_pos	= InputManage.GetScreenPos().x;
			float screen_w	= Screen.width;
			float screen_h	= Screen.height;
			float screen_rate	= screen_w / screen_h;
			
			// Converts the pixel drag into root units. For example, on a 1920x1080 screen a 480 px
			// drag gives 0.25*1.78*2 ≈ 0.89.
			float diff		= ((list_pos - m_ListStartPosX) / screen_w) * screen_rate * 2.0f;
						
			// 両端では伸びしろを半分に.
			if( (0 == m_Index && 0.0f < diff) || ((PhotoManage.GetLocalPhotoNum() - 1) == m_Index && 0.0f > diff) ){
				diff	*= 0.5f;
			}
			
			// While held, the position follows the finger directly. This overrides the easing step
			// that ran earlier in this frame.
			pos.x		= m_Index * -1.0f * screenWidth + diff;
			
			m_PreviewRoot.transform.localPosition = pos;
		}
		else if( InputManage.GetButtonRelease() ){
			// A GetAccVec x value beyond ±8 decides the page first. Otherwise the page changes
			// only if the root was dragged more than 0.8 off its page. A positive value means the
			// previous page.
			float acc		= InputManage.GetAccVec().x;
			float now_x		= m_PreviewRoot.transform.localPosition.x;
			float dt		= (now_x - m_Index * -1.0f * screenWidth);
			int		sel		= m_Index;
			// フリック.
			if( 8.0f < acc ){
				sel--;
			}
			else if( -8.0f > acc ){
				sel++;
			}
			// スライド.
			else if( 0.8f < dt ){
				sel--;
			}
			else if( -0.8f > dt ){
				sel++;
			}

			// The clamp keeps the index in range at either end. The easing above then slides the
			// root to the new page over the next frames.
			m_Index			= Mathf.Clamp(sel, 0, PhotoManage.GetLocalPhotoNum()-1);
			m_Page_Rate		= 0.0f;
		}
	}
	void StateExit_Preview(){
		m_PreviewRoot.SetActive(false);
	}
	
	// ステート！.
	void StateInit_Confirm(){
		m_Confirm.SetActive(true);
	}
	void StateExec_Confirm(){
		bool		hold		= InputManage.GetButtonHold();
		Vector3		screenPos	= InputManage.GetScreenPosRaw();

		if( m_Btn_Yes.IsClick(hold, screenPos) ){
			SoundManage.SE_MenuDecide();

			// 保存or削除.
			PhotoManage.SaveOrDelete(m_IsCheck);

			ChangeState((int)eState.FadeOut);
			return;
		}
		else if( m_Btn_No.IsClick(hold, screenPos) ){
			SoundManage.SE_MenuCancel();
			ChangeState((int)eState.List);
			return;
		}
	}

	void StateExit_Confirm(){
		m_Confirm.SetActive(false);
	}
	
	// ステート！.
	void StateInit_FadeOut(){
		Fader.SetFadeOut(0.7f);
	}
	void StateExec_FadeOut(){
		if( Fader.IsEnd() ){
			GlobalDataManage.DrawLoading();
			// Once the fade has finished, the loading display is shown and the Title scene is
			// loaded.
			GlobalDataManage.LoadScene("Title");
		}
	}
}
