/*
 * Runs a photo album screen as a state machine built on StateBehaviour: fade in, mark the album
 * tutorial as seen on the first visit, browse thumbnails six to a page, view one photo at a time,
 * then fade out to the Title scene. Start builds the UI from prefabs, creates one thumbnail sprite
 * and one preview sprite per saved photo, and registers the state table, while Update only steps
 * the state machine. Textures are kept only near the current position (three pages of thumbnails,
 * three previews) and cleared elsewhere, followed by Resources.UnloadUnusedAssets. The async
 * loaders raise m_CalcLoadThumb or m_CalcLoadPhoto, and the list and view states ignore input
 * while these are set but keep animating the scroll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SeqAlbum : StateBehaviour
{
	/// <summary>
	/// Prefab instantiated once in Start; children are looked up by name (Btn_Back, ListPage,
	/// ViewPage, Confirm, GUICamera), so renaming them in the prefab leaves the matching fields
	/// null.
	/// </summary>
	public GameObject m_AlbumUI = null;
	/// <summary>
	/// Cloned once per photo; the clone needs an Easy2DSimpleSprite and a BoxCollider, which the
	/// loaders resize for tap tests.
	/// </summary>
	public GameObject m_ThumbUI = null;
	public GameObject m_PreviewUI = null;

	/// <summary>
	/// Passed to PhotoManage.AddLogo when a photo is exported from the view page.
	/// </summary>
	public Texture2D m_LogoTex = null;

	/// <summary>
	/// The integer values are the state ids handed to SetStateFuncs and ChangeState.
	/// </summary>
	private enum eState {
		FadeIn 		= 0,
		Tutorial,
		List,
		View,
		FadeOut,
	};

	private Camera m_GUICamera = null;

	private GameObject m_ListPageRoot = null;
	private GameObject m_ViewPageRoot = null;

	private GameObject m_ConfirmRoot = null;

	private Easy2DButton m_BtnBack = null;
	private Easy2DButton m_BtnListLeft = null;
	private Easy2DButton m_BtnListRight = null;
	private GameObject	m_BtnBG = null;
	private Easy2DButton m_BtnViewDust = null;
	private Easy2DButton m_BtnViewLeft = null;
	private Easy2DButton m_BtnViewRight = null;
	private Easy2DButton m_BtnViewPut = null;
	private Easy2DButton m_Btn_Ok = null;
	private Easy2DButton m_Btn_Cancel = null;

	private GameObject m_ThumbnailRoot = null;
	/// <summary>
	/// Indexed by photo index and sized to m_Photo_Num; DeletePhoto replaces both arrays with
	/// shorter ones.
	/// </summary>
	private Easy2DSimpleSprite[] m_Thumbnail = null;
	private GameObject m_PreviewRoot = null;
	private Easy2DSimpleSprite[] m_Preview = null;

	/// <summary>
	/// Zero-based list page, and the count of six-photo pages.
	/// </summary>
	private int m_Page_No = 0;
	private int m_Page_Num = 0;

	private int m_Photo_Num = 0;
	/// <summary>
	/// Photo shown in the view state; StateExit_View also derives the list page from it.
	/// </summary>
	private int m_Photo_No = 0;

	/// <summary>
	/// m_SavedStep: 0 idle, 1 export on the next frame, 2 wait for the message window.
	/// m_DeleteStep: 0 idle, 1 show the confirm box, 2 wait for Yes or No.
	/// </summary>
	private int m_SavedStep = 0;
	private int m_DeleteStep = 0;

	/// <summary>
	/// Drives the slide of the view-page buttons; see the end of StateExec_View.
	/// </summary>
	private float m_ViewTimer = 0f;
	/// <summary>
	/// Screen x where the current drag began; shared by the list and view drags.
	/// </summary>
	private float m_ListStartPosX = 0f;
	
	/// <summary>
	/// Set to 1 once the scroll is within 0.1 of its target and to 0 when a new move starts.
	/// </summary>
	private float m_Page_Rate = 0f;

	/// <summary>
	/// True while a load coroutine runs; the matching state skips all input handling meanwhile.
	/// </summary>
	private bool m_CalcLoadThumb = false;
	private bool m_CalcLoadPhoto = false;

	private void Start()
	{
		MelletiaAd.SetClickState("Album");

		// アルバムのＵＩ生成
		GameObject album_ui = Instantiate(
				 m_AlbumUI,
					Vector3.zero,
					Quaternion.identity) as GameObject;
		if(album_ui != null){
			// 戻るボタン
			GameObject target_go = Utility.SearchChild(album_ui,"Btn_Back");
			if(target_go != null){
				m_BtnBack = target_go.GetComponent<Easy2DButton>();
			}
			
			// リストボタン
			m_ListPageRoot = Utility.SearchChild(album_ui, "ListPage");
			if(m_ListPageRoot != null){
				m_BtnListLeft = Utility.SearchChild(m_ListPageRoot,"Btn_Left").GetComponent<Easy2DButton>();
				m_BtnListRight = Utility.SearchChild(m_ListPageRoot,"Btn_Right").GetComponent<Easy2DButton>();
				m_ThumbnailRoot = Utility.SearchChild(m_ListPageRoot,"ThumbnailRoot");
				
				m_ListPageRoot.SetActive(true);
			}

			// ビューボタン
			m_ViewPageRoot = Utility.SearchChild(album_ui,"ViewPage");
			if(m_ViewPageRoot != null){
				m_BtnViewDust = Utility.SearchChild(m_ViewPageRoot,"Btn_Dust").GetComponent<Easy2DButton>();
				m_BtnViewLeft = Utility.SearchChild(m_ViewPageRoot,"Btn_Left").GetComponent<Easy2DButton>();
				m_BtnViewRight = Utility.SearchChild(m_ViewPageRoot,"Btn_Right").GetComponent<Easy2DButton>();
				m_BtnViewPut = Utility.SearchChild(m_ViewPageRoot,"Btn_Put").GetComponent<Easy2DButton>();

				m_PreviewRoot = Utility.SearchChild(m_ViewPageRoot,"PreviewRoot");
				m_BtnBG = Utility.SearchChild(m_ViewPageRoot, "BG");

				// 保存ボタンは取り出せる環境かチェック
				string path = Application.temporaryCachePath;
				bool is_put = false;
				// The export button appears only if "/sdcard/" occurs past index 0 in the cache
				// path and a DCIM/Camera folder exists under the part before it, e.g.
				// "/mnt/sdcard/Android/..." checks "/mnt/sdcard/DCIM/Camera/"; a path starting
				// with "/sdcard/" gives index 0 and hides the button.
				int find_idx = path.IndexOf("/sdcard/");
				if(0 < find_idx){
					is_put = FileManage.CheckExistDirectory(path.Substring(0,find_idx) + "/sdcard/DCIM/Camera/");
				}
				m_BtnViewPut.gameObject.SetActive(is_put);

				m_ViewPageRoot.SetActive(false);
			}

			// 画像削除の確認窓
			m_ConfirmRoot = Utility.SearchChild(album_ui, "Confirm");
			if(m_ConfirmRoot != null){
				m_Btn_Ok = Utility.SearchChild(m_ConfirmRoot,"Btn_Yes").GetComponent<Easy2DButton>();
				m_Btn_Cancel = Utility.SearchChild(m_ConfirmRoot,"Btn_No").GetComponent<Easy2DButton>();
				
				Utility.SetText(Utility.SearchChild(m_ConfirmRoot,"Text"),TextDB.GetText(TextDB.g_Album_Delete_Confirm));
				Utility.SetText(Utility.SearchChild(m_Btn_Ok.gameObject,"Text"),TextDB.GetText(TextDB.g_Common_Button_OK));
				Utility.SetText(Utility.SearchChild(m_Btn_Cancel.gameObject,"Text"),TextDB.GetText(TextDB.g_Common_Button_Cancel));

				m_ConfirmRoot.SetActive(false);
			}

			m_GUICamera = Utility.SearchChild(album_ui,"GUICamera").GetComponent<Camera>();
		}
		
		// 画像数の取得
		m_Photo_Num = SaveData.GetPhotoNum();
		m_Photo_No = 0;
		// Integer division gives pages of six: 6 photos → 1 page, 7 → 2, 12 → 2; with 0 photos,
		// -1/6 truncates to 0, so the count is still 1.
		m_Page_Num = ((m_Photo_Num - 1) / 6) + 1;
		m_Page_No = 0;

		// サムネイルオブジェクト生成
		float width_size = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2f;
		m_Thumbnail = new Easy2DSimpleSprite[m_Photo_Num];
		for(int i=0; i<m_Photo_Num; i++){
			GameObject obj = Instantiate(m_ThumbUI) as GameObject;
			if(obj != null){
				Vector3 pos = Vector3.zero;
				// Three columns by two rows per page, each page shifted by width_size; e.g. i=7
				// gives page 1, col 1, row 0, so x = width_size and y = 0.3.
				int page = i / 6;
				int col = i % 3;
				int row = (i / 3) % 2;
				pos.x = width_size * page + width_size * (col == 0 ? -0.3f : (col == 1 ? 0f : 0.3f));
				pos.y = (row == 0) ? 0.3f : -0.4f;
				obj.transform.localPosition = pos;
				obj.transform.localRotation = Quaternion.identity;
				obj.transform.localScale = Vector3.one;
				obj.transform.parent = m_ThumbnailRoot.transform;
				obj.name = string.Format("thumbnail{0:00}", i);

				m_Thumbnail[i] = obj.GetComponent<Easy2DSimpleSprite>();
				// Sprites start empty; LoadThumb below fills only those near the current page.
				m_Thumbnail[i].SetTexture(null);
				m_Thumbnail[i].gameObject.SetActive(true);
			}
		}

		// プレビューオブジェクト生成
		m_Preview = new Easy2DSimpleSprite[m_Photo_Num];
		for(int i=0; i<m_Photo_Num; i++){
			GameObject obj = Instantiate(m_PreviewUI) as GameObject;
			if(obj != null){
				// Previews sit in one row spaced width_size + 0.1, the same step the view state
				// uses to centre a photo.
				obj.transform.localPosition = new Vector3((width_size+0.1f)*i, 0f, 0f);
				obj.transform.localRotation = Quaternion.identity;
				obj.transform.localScale = Vector3.one;
				obj.transform.parent = m_PreviewRoot.transform;
				obj.name = string.Format("preview{0:00}", i);

				m_Preview[i] = obj.GetComponent<Easy2DSimpleSprite>();
				m_Preview[i].SetTexture(null);
				m_Preview[i].gameObject.SetActive(true);
			}
		}

		// サムネイル画像ロード
		LoadThumb();
		
		// 保存ステップ初期化
		m_SavedStep = 0;

		// メッセージウィンドウ生成
		GameObject mes = new GameObject("AndroidMesWindow");
		// Host for the message window that the export step drives through AndroidMesWindow's
		// static calls.
		mes.AddComponent<AndroidMesWindow>();
		mes.transform.parent = transform;

		// 戻る＆進むボタンを表示するか？
		m_BtnListLeft.gameObject.SetActive(0 < m_Page_No);
		// Arrows appear only when a previous or next page exists; StateExec_List repeats this test
		// every frame.
		m_BtnListRight.gameObject.SetActive((m_Page_Num-1) > m_Page_No);

		// ロードオブジェ終了
		GlobalDataManage.ClearLoading();

		// Each entry pairs a state id with its init, exec and exit handlers; only List and View
		// have exit handlers, which free textures.
		StateBehaviour.StateFuncs[] func_tbl= {
			new StateBehaviour.StateFuncs((int)eState.FadeIn, StateInit_FadeIn, StateExec_FadeIn, null),
			new StateBehaviour.StateFuncs((int)eState.Tutorial, StateInit_Tutorial, StateExec_Tutorial, null),
			new StateBehaviour.StateFuncs((int)eState.List, StateInit_List, StateExec_List, StateExit_List),
			new StateBehaviour.StateFuncs((int)eState.View, StateInit_View, StateExec_View, StateExit_View),
			new StateBehaviour.StateFuncs((int)eState.FadeOut, StateInit_FadeOut, StateExec_FadeOut, null),
		};

		SetStateFuncs(func_tbl, (int)eState.FadeIn);
	}

	private void Update()
	{
		UpdateState();
	}

	/// <summary>
	/// Destroys each thumbnail and preview sprite component and clears the array slots.
	/// </summary>
	void OnDestroy()
	{
		if(m_Thumbnail != null){
			for(int i=0; i<m_Thumbnail.Length; i++){
				Destroy(m_Thumbnail[i]);
				m_Thumbnail[i] = null;
			}
		}

		if(m_Preview != null){
			for(int i=0; i<m_Preview.Length; i++){
				Destroy(m_Preview[i]);
				m_Preview[i] = null;
			}
		}
	}

	//---------------------------------------------------------
	
	private void StateInit_FadeIn()
	{
		Fader.SetFadeIn(0.8f);
	}

	private void StateExec_FadeIn()
	{
		// The first visit goes through Tutorial, which records and saves that the tutorial was
		// seen and then moves on to List.
		if(Fader.IsEnd() == true){
			// チュートリアルをすでに見たか確認
			if(SaveData.CheckTutorial(eTutorial.Album) == false){
				// 見てない
				ChangeState((int)eState.Tutorial);
			}else{
				// みた
				ChangeState((int)eState.List);
			}
		}
	}
	
	//---------------------------------------------------------
	// チュートリアル

	private void StateInit_Tutorial()
	{
		SaveData.SetTutorialDone(eTutorial.Album);
		SaveData.Save();
	}
	
	private void StateExec_Tutorial()
	{
		ChangeState((int)eState.List);
	}

	//---------------------------------------------------------
	// リスト表示

	private void StateInit_List()
	{
		m_ListPageRoot.SetActive(true);
		m_ViewPageRoot.SetActive(false);
		
		// Snaps the root with no easing so the current page is centred: x = -m_Page_No *
		// width_size.
		Vector3 pos = m_ThumbnailRoot.transform.localPosition;
		float width_size = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2f;
		pos.x = m_Page_No * (-width_size);
		m_ThumbnailRoot.transform.localPosition = pos;
	}
	
	private void StateExec_List()
	{
		bool hold = InputManage.GetButtonHold();
		
		Vector3 pos = InputManage.GetScreenPosRaw();

		float width_size = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2f;

		if(null != m_ThumbnailRoot){
			// Eases toward the page target by 3.5 * deltaTime of the remaining gap each frame,
			// about 6% at 60 fps; while the finger is down, the drag code below overwrites this
			// position later in the same frame.
			if(false == InputManage.GetButtonRelease()){
				Vector3 pos2 = m_ThumbnailRoot.transform.localPosition;
				
				// ページの移動
				float target_x = m_Page_No * (-width_size);
				float move_x = target_x - pos2.x;
				if(0.1f >= Mathf.Abs(move_x)){
					m_Page_Rate = 1f;
				}
				pos2.x += move_x * 3.5f * Time.deltaTime;
				
				m_ThumbnailRoot.transform.localPosition = pos2;
			}
		}
		
		// Returns only after the scroll step, so the page keeps sliding while a load blocks input.
		if( m_CalcLoadThumb == true ) { // サムネイルロード中ダメージェ
			return;
		}

		// 戻る
		if(null != m_BtnBack){
			if(m_BtnBack.IsClick(hold,pos)){
				SoundManage.SE_MenuBack();
				ChangeState((int)eState.FadeOut);
				return;
			}
		}

		// 一つ戻る
		if(null != m_BtnListLeft){
			bool is_show = (0 < m_Page_No);
			m_BtnListLeft.gameObject.SetActive(is_show);

			if(is_show && m_BtnListLeft.IsClick(hold,pos)) {
				m_Page_No--;
				m_Page_Rate = 0f;
				// Reloads thumbnails around the new page; the flag it sets blocks input until
				// loading ends.
				StartCoroutine(LoadThumbAsync());
				SoundManage.SE_MenuDecide();
				return;
			}
		}
		
		// 進む
		if(null != m_BtnListRight){
			bool is_show = ((m_Page_Num - 1) > m_Page_No);
			m_BtnListRight.gameObject.SetActive(is_show);
			
			if(is_show && m_BtnListRight.IsClick(hold,pos)){
				m_Page_No++;
				m_Page_Rate = 0f;
				StartCoroutine(LoadThumbAsync());
				SoundManage.SE_MenuDecide();
				return;
			}
		}
		
		// ページ移動キネマティック
		if(InputManage.GetButtonTrigger() == true){
			m_ListStartPosX = InputManage.GetScreenPos().x;
		}else
		if(true == hold){
			Vector3 list_pos = m_ThumbnailRoot.transform.localPosition;
			float pos_x = InputManage.GetScreenPos().x;
			
			float scr_w = Screen.width;
			float scr_h = PhotoManage.GetPhotoHeight();
			float aspec = scr_w / scr_h;
			// Converts pixels to local units; with a 1280-pixel screen and photo height 720, a
			// 360-pixel drag gives 360/1280 * 1.78 * 2 = 1.0.
			float value = (pos_x - m_ListStartPosX) / scr_w * aspec * 2f;
			// Dragging past the first or last page moves at half speed.
			if(((0 == m_Page_No) && (0<value)) || (((m_Page_Num-1) == m_Page_No) && (0>value))){
				value *= 0.5f;
			}

			list_pos.x = m_Page_No * (-width_size) + value;
			m_ThumbnailRoot.transform.localPosition = list_pos;
		}else
		if(InputManage.GetButtonRelease() == true){
			float acc_x = InputManage.GetAccVec().x;
			float now_x = m_ThumbnailRoot.transform.localPosition.x;
			float swip_v = now_x - m_Page_No * (-width_size);

			// A flick (acc_x beyond ±8) wins over distance; otherwise an offset over 0.8 units
			// changes the page, with a positive offset meaning the previous page. The clamp keeps
			// the range, and loading restarts even when the page is unchanged.
			if(acc_x > 8f){
				m_Page_No--;
			}else
			if(acc_x < -8f){
				m_Page_No++;
			}else
			if(swip_v > 0.8f){
				m_Page_No--;
			}else
			if(swip_v < -0.8f){
				m_Page_No++;
			}

			m_Page_No = Mathf.Clamp(m_Page_No, 0, (m_Page_Num - 1));
			m_Page_Rate = 0f;
			StartCoroutine(LoadThumbAsync());
		}

		// サムネイルタッチ
		if(m_Thumbnail != null){
			if(InputManage.GetButtonClick()){
				// A tap casts a ray through the GUI camera against each active thumbnail's
				// collider; the first hit opens that photo.
				Ray ray = m_GUICamera.ScreenPointToRay(InputManage.GetScreenPosRaw());

				for(int i=0; i<m_Photo_Num; i++){
					if(null != m_Thumbnail[i] && m_Thumbnail[i].gameObject.activeSelf){
						RaycastHit hit;
						if(m_Thumbnail[i].collider.Raycast(ray , out hit , 1000f)){
							SoundManage.SE_MenuDecide();
							m_Photo_No = i;
							ChangeState((int)eState.View);
							return;
						}
					}
				}
			}
		}
	}
	
	private void StateExit_List()
	{
		// Leaving for FadeOut keeps the thumbnails; going to View clears them all, and
		// StateExit_View reloads them.
		if(m_NextStatus == (int)eState.FadeOut){
			return;
		}
		
		// 不要になったサムネイル画像の破棄
		UnloadThumb();
	}

	//---------------------------------------------------------
	// プレビュー

	private void StateInit_View()
	{
		m_ListPageRoot.SetActive(false);
		m_ViewPageRoot.SetActive(true);

		// プレビュー画像ロード
		LoadPhoto();
		
		// 保存ステップ初期化
		m_SavedStep = 0;
		// Both step counters reset so no pending save or delete carries into a new view.
		m_DeleteStep = 0;

		// With the timer at 0 the buttons start in their first positions.
		m_ViewTimer = 0f;
		
		Vector3 pos = m_PreviewRoot.transform.localPosition;
		// The step matches the preview spacing set in Start, so -m_Photo_No * step centres the
		// chosen photo.
		float width_size = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2f + 0.1f;
		pos.x = m_Photo_No * (-width_size);
		
		m_PreviewRoot.transform.localPosition = pos;
	}
	
	private void StateExec_View()
	{
		bool hold = InputManage.GetButtonHold();
		Vector3 pos = InputManage.GetScreenPosRaw();

		float width_size = (float)Screen.width / PhotoManage.GetPhotoHeight() * 2f + 0.1f;

		if(null != m_PreviewRoot){
			if(false == InputManage.GetButtonRelease()){
				Vector3 pos2 = m_PreviewRoot.transform.localPosition;
				
				// ページの移動
				float target_x = m_Photo_No * (-width_size);
				float move_x = target_x - pos2.x;
				if(0.1f >= Mathf.Abs(move_x)){
					m_Page_Rate = 1f;
				}
				pos2.x += move_x * 3.5f * Time.deltaTime;
				
				m_PreviewRoot.transform.localPosition = pos2;
			}
		}

		if( m_CalcLoadPhoto == true ) { // サムネイルロード中ダメージェ
			return;
		}

		// 保存ステップ
		switch (m_SavedStep) {
			case 1: { // 保存！
				string path = Application.temporaryCachePath;
				bool is_put = false;
				int find_idx = path.IndexOf("/sdcard/");
				if(0 < find_idx){
					path = path.Substring(0,find_idx) + "/sdcard/DCIM/Camera/";
					// AddLogo returns the written path or null; null counts as failure and joins
					// the message as an empty string.
					path = PhotoManage.AddLogo(path,SaveData.GetPhotoName(m_Photo_No),m_LogoTex);
					if(null != path){
						is_put = true;
					}
				}
				
				if(is_put){
					if(GlobalDataManage.IsLanguageJP()){
						AndroidMesWindow.SetMessage(string.Empty,"保存しました。\n" + path);
					}else{
						AndroidMesWindow.SetMessage(string.Empty,"Save completion.\n" + path);
					}
				}else{
					if(GlobalDataManage.IsLanguageJP()){
						AndroidMesWindow.SetMessage(string.Empty,"保存に失敗しました。\n" + path);
					}else{
						AndroidMesWindow.SetMessage(string.Empty,"Save failure.\n" + path);
					}
				}
				
				m_SavedStep++;
				return;
			}
		
			case 2: { // メッセージ表示中
				// A nonzero result means the window closed, so the view accepts input again.
				if(AndroidMesWindow.CheckMessageEnd() != 0){
					// 表示終了
					m_SavedStep = 0;
				}
				return;
			}
		}

		// 削除ステップ
		switch (m_DeleteStep) {
			case 1: { // 表示！
				m_ConfirmRoot.SetActive(true);
				m_DeleteStep++;
				return;
			}
		
			case 2: { // 選択中
				if(null != m_Btn_Ok){
					// DeletePhoto may switch to List when no photos remain; the box is hidden
					// either way.
					if(m_Btn_Ok.IsClick(hold,pos)){
						SoundManage.SE_MenuDecide();
						DeletePhoto();
						m_ConfirmRoot.SetActive(false);
						m_DeleteStep = 0;
						return;
					}
				}

				if(null != m_Btn_Cancel){
					if(m_Btn_Cancel.IsClick(hold,pos)){
						SoundManage.SE_MenuCancel();
						m_ConfirmRoot.SetActive(false);
						m_DeleteStep = 0;
						return;
					}
				}

				return;
			}
		}

		// 戻る
		if(null != m_BtnBack){
			if(m_BtnBack.IsClick(hold,pos)){
				SoundManage.SE_MenuBack();
				ChangeState((int)eState.List);
				return;
			}
		}

		// 一つ戻る
		if(null != m_BtnViewLeft){
			// Photo arrows follow the same show-then-click pattern as the list page arrows.
			bool is_show = (0 < m_Photo_No);
			m_BtnViewLeft.gameObject.SetActive(is_show);

			if(is_show && m_BtnViewLeft.IsClick(hold,pos)) {
				m_Photo_No--;
				m_Page_Rate = 0f;
				StartCoroutine(LoadPhotoAsync());
				SoundManage.SE_MenuDecide();
				return;
			}
		}
		
		// 進む
		if(null != m_BtnViewRight){
			bool is_show = ((m_Photo_Num - 1) > m_Photo_No);

			m_BtnViewRight.gameObject.SetActive(is_show);
			
			if(is_show && m_BtnViewRight.IsClick(hold,pos)){
				m_Photo_No++;
				m_Page_Rate = 0f;
				StartCoroutine(LoadPhotoAsync());
				SoundManage.SE_MenuDecide();
				return;
			}
		}
		
		// 削除
		if(null != m_BtnViewDust){
			if(m_BtnViewDust.IsClick(hold,pos)){
				SoundManage.SE_MenuDecide();
				m_DeleteStep = 1;
				return;
			}
		}
		
		// 保存
		if(null != m_BtnViewPut){
			if(m_BtnViewPut.IsClick(hold,pos)){
				SoundManage.SE_MenuDecide();
				m_SavedStep = 1;
				return;
			}
		}
		
		// ページ移動キネマティック
		if(InputManage.GetButtonTrigger() == true){
			m_ListStartPosX = InputManage.GetScreenPos().x;
		}else
		if(true == hold){
			// Same drag mapping as the list, except the aspect ratio here uses Screen.height.
			Vector3 view_pos = m_PreviewRoot.transform.localPosition;
			float pos_x = InputManage.GetScreenPos().x;
			
			float scr_w = Screen.width;
			float scr_h = Screen.height;
			float aspec = scr_w / scr_h;
			float value = (pos_x - m_ListStartPosX) / scr_w * aspec * 2f;
			if(((0 == m_Photo_No) && (0<value)) || (((m_Photo_Num-1) == m_Photo_No) && (0>value))){
				value *= 0.5f;
			}

			view_pos.x = m_Photo_No * (-width_size) + value;
			m_PreviewRoot.transform.localPosition = view_pos;
		}else
		if(InputManage.GetButtonRelease() == true){
			float acc_x = InputManage.GetAccVec().x;
			float now_x = m_PreviewRoot.transform.localPosition.x;
			float swip_v = now_x - m_Photo_No * (-width_size);

			// Same flick and 0.8-unit thresholds as the list, applied to single photos.
			if(acc_x > 8f){
				m_Photo_No--;
			}else
			if(acc_x < -8f){
				m_Photo_No++;
			}else
			if(swip_v > 0.8f){
				m_Photo_No--;
			}else
			if(swip_v < -0.8f){
				m_Photo_No++;
			}

			m_Photo_No = Mathf.Clamp(m_Photo_No, 0, (m_Photo_Num - 1));
			m_Page_Rate = 0f;
			StartCoroutine(LoadPhotoAsync());
		}

		// ボタンちかちか
		m_ViewTimer += Time.deltaTime;
		if(InputManage.GetButtonClick()){
			m_ViewTimer = (m_ViewTimer > 5f) ? 0f : 5f;
		}

		float timer = Mathf.Clamp(m_ViewTimer - 5f,0f,0.2f) * 5f;
		m_BtnBack.transform.localPosition = Vector3.Lerp(new Vector3(-0.014f,-0.034f,-1f),new Vector3(0f,0.300f,-1f),timer);
		m_BtnViewLeft.transform.localPosition = Vector3.Lerp(new Vector3(-0.500f, 0.12f,-1.1f),new Vector3(-0.500f,-0.180f,-1.1f),timer);
		m_BtnViewRight.transform.localPosition =  Vector3.Lerp(new Vector3(0.500f, 0.12f,-1.1f),new Vector3(0.500f,-0.180f,-1.1f),timer);
		m_BtnViewDust.transform.localPosition = Vector3.Lerp(new Vector3(0.1f, 0f,-1.1f),new Vector3(0.100f,-0.300f,-1.1f),timer);
		m_BtnViewPut.transform.localPosition = Vector3.Lerp(new Vector3(-0.05f, 0f,-1.1f),new Vector3(-0.050f,-0.300f,-1.1f),timer);
		m_BtnBG.transform.localPosition = Vector3.Lerp(new Vector3(0f, 0f,-1f),new Vector3(0f,-0.300f,-1f),timer);
	}
	
	private void StateExit_View()
	{
		// Selects the page holding the photo (photo 13 → page 2), reloads its thumbnails and frees
		// previews; the back button is reset because the slide above moves it.
		m_Page_No = m_Photo_No / 6;
		LoadThumb();
		UnloadPhoto();

		m_BtnBack.transform.localPosition = new Vector3(-0.014f,-0.034f,-1f);
	}

	//---------------------------------------------------------
	
	private void StateInit_FadeOut()
	{
		Fader.SetFadeOut(0.7f);
	}

	private void StateExec_FadeOut()
	{
		// After the fade, show the loading display and load the Title scene.
		if(Fader.IsEnd() == true){
			GlobalDataManage.DrawLoading();
			GlobalDataManage.LoadScene("Title");
		}
	}
	
	//---------------------------------------------------------
	
	private IEnumerator LoadThumbAsync()
	{
		m_CalcLoadThumb = true;
		// Raising the flag and yielding a frame before any work lets the state see the load in
		// progress right away.
		yield return 0;

		// 進行方向を読み込む
		int st_idx = (m_Page_No - 1) * 6;
		int ed_idx = (m_Page_No + 2) * 6;
		
		for(int i=0; i<m_Photo_Num; i++){
			if( (st_idx <= i) && (i < ed_idx)){
				if(null == m_Thumbnail[i].GetTexture()){
					// A 2x2 placeholder that FileManage.LoadPhoto fills; the true flag is used for
					// thumbnails. On failure the sprite keeps no texture, and the yield still
					// spreads one load per frame.
					Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
					if(true == FileManage.LoadPhoto(tex,SaveData.GetPhotoName(i),true)){
						
						m_Thumbnail[i].SetBaseHeight(tex.height);
						m_Thumbnail[i].SetTexture(tex);
						// The collider is sized from the sprite bounds after scaling, so taps
						// match the visible image.
						m_Thumbnail[i].gameObject.transform.localScale = Vector3.one * 0.25f;
						m_Thumbnail[i].GetComponent<BoxCollider>().size = m_Thumbnail[i].GetBoundSize();
					}
					yield return 0;
				}
			}else{
				m_Thumbnail[i].SetTexture(null);
			}
		}
		yield return 0;

		// Frees the textures cleared above before lowering the flag.
		Resources.UnloadUnusedAssets();
		m_CalcLoadThumb = false;
	}
	
	/// <summary>
	/// Same window as LoadThumbAsync, done in one call without the loading flag or yields.
	/// </summary>
	private void LoadThumb()
	{
		// 進行方向を読み込む
		int st_idx = (m_Page_No - 1) * 6;
		int ed_idx = (m_Page_No + 2) * 6;
		
		for(int i=0; i<m_Photo_Num; i++){
			if( (st_idx <= i) && (i < ed_idx)){
				if(null == m_Thumbnail[i].GetTexture()){
					Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
					if(true == FileManage.LoadPhoto(tex,SaveData.GetPhotoName(i),true)){
						
						m_Thumbnail[i].SetBaseHeight(tex.height);
						m_Thumbnail[i].SetTexture(tex);
						m_Thumbnail[i].gameObject.transform.localScale = Vector3.one * 0.25f;
						m_Thumbnail[i].GetComponent<BoxCollider>().size = m_Thumbnail[i].GetBoundSize();
					}
				}
			}else{
				m_Thumbnail[i].SetTexture(null);
			}
		}

		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Clears every thumbnail texture, used when switching to the view page.
	/// </summary>
	private void UnloadThumb()
	{
		for(int i=0; i<m_Photo_Num; i++){
			m_Thumbnail[i].SetTexture(null);
		}
		Resources.UnloadUnusedAssets();
	}
	
	//---------------------------------------------------------
	
	private IEnumerator LoadPhotoAsync()
	{
		m_CalcLoadPhoto = true;
		yield return 0;

		// 進行方向を読み込む
		int st_idx = m_Photo_No - 1;
		int ed_idx = m_Photo_No + 1;
		
		for(int i=0; i<m_Photo_Num; i++){
			if(null != m_Preview[i]){
				if((st_idx <= i) && (i <= ed_idx)){
					if(null == m_Preview[i].GetTexture()){
						Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
						// False here selects the preview image, where the thumbnail loaders pass
						// true.
						if(true == FileManage.LoadPhoto(tex,SaveData.GetPhotoName(i),false)){
						
							m_Preview[i].SetBaseHeight(tex.height);
							m_Preview[i].SetTexture(tex);
							m_Preview[i].transform.localScale = new Vector3(1f,1f,1f);
						}
						yield return 0;
					}
				}else{
					m_Preview[i].SetTexture(null);
				}
			}
		}
		yield return 0;

		Resources.UnloadUnusedAssets();
		m_CalcLoadPhoto = false;
	}

	/// <summary>
	/// Same window as LoadPhotoAsync in one call without the flag; used on entering View and after
	/// a delete.
	/// </summary>
	private void LoadPhoto()
	{
		// 進行方向を読み込む
		int st_idx = m_Photo_No - 1;
		int ed_idx = m_Photo_No + 1;
		
		for(int i=0; i<m_Photo_Num; i++){
			if(null != m_Preview[i]){
				if((st_idx <= i) && (i <= ed_idx)){
					if(null == m_Preview[i].GetTexture()){
						Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
						if(true == FileManage.LoadPhoto(tex,SaveData.GetPhotoName(i),false)){
						
							m_Preview[i].SetBaseHeight(tex.height);
							m_Preview[i].SetTexture(tex);
							m_Preview[i].transform.localScale = new Vector3(1f,1f,1f);
						}
					}
				}else{
					m_Preview[i].SetTexture(null);
				}
			}
		}

		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Clears every preview texture when leaving the view page.
	/// </summary>
	private void UnloadPhoto()
	{
		for(int i=0; i<m_Photo_Num; i++){
			m_Preview[i].SetTexture(null);
		}
		Resources.UnloadUnusedAssets();
	}
	
	//---------------------------------------------------------
	
	private void DeletePhoto()
	{
		string file =  SaveData.GetPhotoName(m_Photo_No);
		// Both files must delete; && stops after a failed first call, and then save data and
		// arrays stay unchanged.
		if( FileManage.DeletePhoto(file,false) && 
			FileManage.DeletePhoto(file,true) ) {
			
			// セーブデータからも消す
			SaveData.DecPhoto(file);
			SaveData.Save();
			
			// The count is re-read after DecPhoto. Sprites are kept by position and the extras
			// destroyed; textures are cleared so each slot reloads the name SaveData gives for its
			// index.
			int photo_num = SaveData.GetPhotoNum();
			
			Easy2DSimpleSprite[] thumbnail_tmp = new Easy2DSimpleSprite[photo_num];
			Easy2DSimpleSprite[] preview_tmp = new Easy2DSimpleSprite[photo_num];

			for(int i=0; i<m_Photo_Num; i++){
				m_Thumbnail[i].SetTexture(null);
				m_Preview[i].SetTexture(null);
				
				if(i < photo_num){
					thumbnail_tmp[i] = m_Thumbnail[i];
					preview_tmp[i] = m_Preview[i];
				}else{
					Destroy(m_Thumbnail[i].gameObject);
					Destroy(m_Preview[i].gameObject);
				}
			}
			
			m_Thumbnail = thumbnail_tmp;
			m_Preview = preview_tmp;
			m_Photo_Num = photo_num;
			
			// Steps back one photo: deleting photo 3 shows photo 2, deleting photo 0 stays at 0.
			m_Photo_No = Mathf.Clamp((m_Photo_No - 1),0,m_Photo_Num);
			m_Page_Num = ((m_Photo_Num - 1) / 6) + 1;
			m_Page_No = m_Photo_No / 6;
			
			LoadPhoto();
			
			// With nothing left to view, return to the list.
			if(m_Photo_Num == 0){
				ChangeState((int)eState.List);
			}
		}
		
		Resources.UnloadUnusedAssets();
	}

	//---------------------------------------------------------
}
