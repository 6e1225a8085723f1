/*
 * Runs a screenshot tool as a three-state machine: pick a stage, load its map, then set up a whale
 * and the camera for a still. Start registers an init and an exec function for each eState with
 * the StateBehaviour base, and OnGUI calls UpdateState, so every exec function and all of its
 * IMGUI drawing run inside OnGUI. Inside Setting, a second layer of steps (eSelect) goes from
 * choosing a whale to loading it, choosing a motion and playing it. Changes to that layer are
 * requested during OnGUI and applied in Update. PAUSE freezes time and hides every control until
 * the input button is triggered, and UpdateCamera re-places the whale in front of the camera after
 * each camera change.
 */
using UnityEngine;
using System;

/// <summary>
/// Prefab_Ship and Prefab_ShipEffect are instantiated on each entry to Setting.
/// </summary>
public class ScreenShot : StateBehaviour
{
	public GameObject		Prefab_Ship;		//! 船
	public GameObject		Prefab_ShipEffect;	//! 船のエフェクト

	/// <summary>
	/// Chosen in stage selection; it picks the map to load and decides which whales are offered.
	/// </summary>
	private eStageID		m_StageID;			//! マップID
	private eSelect			m_Select;			//! 選択項目
	/// <summary>
	/// Written during OnGUI and copied into m_Select by Update, so the set of controls drawn
	/// changes only on the next frame.
	/// </summary>
	private eSelect			m_SelectReq;		//! 選択項目REQ

	private Camera			m_Camera;			//! カメラとカメラの角度
	private GameObject		m_ShipHide;			//! 船を隠すために使う
	/// <summary>
	/// True from a PAUSE press until the input trigger; while it is true, StateExec_Setting draws
	/// nothing.
	/// </summary>
	private bool			m_Shutter;			//! スクリーンショットを撮れる状態か
	/// <summary>
	/// Counts seconds after the clip has ended, in the Play step.
	/// </summary>
	private float			m_Timer;			//! 経過時間

	/// <summary>
	/// Euler angles in degrees, applied to the camera by UpdateCamera; the height is kept between 1
	/// and 100 there.
	/// </summary>
	private float			m_Camera_RotX;		//! カメラの角度X
	private float			m_Camera_RotY;		//! カメラの角度Y
	private float			m_Camera_PosY;		//! カメラの高さ

	/// <summary>
	/// -1 means nothing is loaded; it is also the value that makes the whale list stay up after a
	/// load request.
	/// </summary>
	private int				m_Whale_LoadID = -1;	// 現在表示してるモデルのロードID
	private eWhaleType		m_Whale_Type = eWhaleType.None;	// クジラの種類
	private GameObject		m_Whale_Inst;			// 現在表示してるモデルのオブジェクト
	private Animation		m_Whale_Anime;			// モーションのAnimation
	private WhaleEffect		m_Whale_Effect;			// エフェクト

	void Start()
	{
		// Each eState value maps to its init and exec function with no third function, and
		// StageSel is the starting state.
		SetStateFuncs(
			new StateBehaviour.StateFuncs[]{
				new StateBehaviour.StateFuncs((int)eState.StageSel, StateInit_StageSel, StateExec_StageSel, null),
				new StateBehaviour.StateFuncs((int)eState.StageLoad, StateInit_StageLoad, StateExec_StageLoad, null),
				new StateBehaviour.StateFuncs((int)eState.Setting, StateInit_Setting, StateExec_Setting, null)
			},
			(int)eState.StageSel
		);
	}

	void Update()
	{
		// Applying the request here keeps the same GUILayout controls across the Layout and
		// Repaint events of one frame; GUILayout reports errors when they differ.
		if(m_Select != m_SelectReq){ m_Select = m_SelectReq; }
		
		// Any trigger ends a pause: time runs again and the controls come back.
		if(InputManage.GetButtonTrigger()){
			Time.timeScale = 1.0f;
			m_Shutter = false;
		}
	}

	void OnGUI()
	{
		// Unity may call OnGUI several times a frame, once per GUI event, so the current exec
		// function does too.
		UpdateState();
	}

	/**
	 * ステージ選択
	 */
	void StateInit_StageSel()
	{
		// Every entry into stage selection starts again from Map01.
		m_StageID = eStageID.Map01;
	}
	void StateExec_StageSel()
	{
		float height = Screen.height;
		// Lines are 10% of the screen height; at 1080 pixels that gives 108-pixel square buttons.
		float lineHeight = height * 0.1f;

		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<<", GUILayout.Width(lineHeight), GUILayout.Height(lineHeight))){
			int stageIdx = (int)m_StageID - 1;
			// Stepping back from 0 wraps to 8 and stepping past 8 wraps to 0, so the ids 0 to 8
			// are reachable.
			if(0 > stageIdx){ stageIdx = 8; }
			m_StageID = (eStageID)stageIdx;
		}
		GUILayout.Label(m_StageID.ToString(), GUILayout.Width(lineHeight), GUILayout.Height(lineHeight * 0.7f));
		if(GUILayout.Button(">>", GUILayout.Width(lineHeight), GUILayout.Height(lineHeight))){
			int stageIdx = (int)m_StageID + 1;
			if(8 < stageIdx){ stageIdx = 0; }
			m_StageID = (eStageID)stageIdx;
		}
		GUILayout.EndHorizontal();

		if(GUILayout.Button("GO", GUILayout.Height(lineHeight))){
			ChangeState((int)eState.StageLoad);
		}
	}

	/**
	 * ステージ読み込み画面
	 */
	// 準備
	void StateInit_StageLoad()
	{
		// Runs once on entry and starts the map load for the chosen stage.
		StageManage.LoadMap(m_StageID);
	}
	// 実行
	void StateExec_StageLoad()
	{
		// Leaves for Setting on the first exec call, with no wait in this class.
		ChangeState((int)eState.Setting);
	}

	/**
	 * 画像を撮りたいものを指定する
	 */
	void StateInit_Setting()
	{
		// 読み込みが終わったタイミングで作る
		GameObject inst = Instantiate(Prefab_Ship, Vector3.zero, Quaternion.identity) as GameObject;
		if(null != inst){
			// Only that child is switched off, so the rest of the ship object stays active.
			m_ShipHide = Utility.SearchChild(inst, "ship1");	// 船の種類が変わっても大丈夫なように・・
			m_ShipHide.SetActive(false);

			GameObject instEffect = Instantiate(Prefab_ShipEffect, Vector3.zero, Quaternion.identity) as GameObject;
			// Parenting makes the effect follow the ship's transform.
			instEffect.transform.parent = inst.transform;
		}

		// カメラ、初期値
		int cullingMask = 1 << LayerMask.NameToLayer("Default");
		Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(var camera in cameras){
			// The first camera whose culling mask includes the Default layer is used; if none
			// does, m_Camera stays as it was, and UpdateCamera does nothing while it is null.
			if(0 == (cullingMask & camera.cullingMask)){ continue; }

			m_Camera = camera;
			// UpdateCamera uses this field of view to work out the whale's distance.
			m_Camera.fieldOfView = 45.0f;
			GlobalDataManage.Camera = camera;
			break;
		}

		m_Camera_RotX = 0.0f;
		m_Camera_RotY = 0.0f;
		m_Camera_PosY = 5.7f;
		// Called with no arguments, it applies the angles and height without moving sideways.
		UpdateCamera();

		m_Select = eSelect.Whale;
		m_SelectReq = eSelect.Whale;

		// Clears any earlier whale so the steps start from an empty selection.
		m_Whale_Type = eWhaleType.None;
		m_Whale_LoadID = -1;
		m_Whale_Inst = null;
		m_Whale_Anime = null;
		m_Whale_Effect = null;

		// システム回り
		Time.timeScale = 1.0f;
		m_Shutter = false;
	}

	/**
	 * 画像を撮りたいものを指定する
	 */
	void StateExec_Setting()
	{
		float width = Screen.width;
		float height = Screen.height;
		float lineHeight = height * 0.08f;
		// Here a line is 8% of the screen height and a button is 1.5 lines wide; at 1080 pixels
		// that is 86.4 and 129.6 pixels.
		float buttonWidth = lineHeight * 1.5f;

		// Returning before any GUILayout call draws no controls, so the frame holds only the
		// scene.
		if(m_Shutter){ return; }	// スクショ撮影中は操作できない

		GUILayout.BeginArea(new Rect(width * 0.05f, height * 0.05f, width * 0.9f, height * 0.35f));
		GUILayout.Label("Whale Action Select", GUILayout.Width(buttonWidth * 2.0f));
		switch(m_Select){
		case eSelect.Whale:
			for(int i = 0;i < (int)eWhaleType.None;i++){
				// Only types below None whose appear rate on this stage is above zero get a
				// button.
				if(0.0f >= MapDB.GetWhaleAppearRate(m_StageID, (eWhaleType)i)){ continue; }

				if(GUILayout.Button(WhaleDB.GetWhaleName_JP((eWhaleType)i), GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
					m_Whale_Type = (eWhaleType)i;
					m_Whale_LoadID = ResourceManage.LoadWhale(m_Whale_Type);
					// Any id other than -1 moves on to polling.
					if(-1 != m_Whale_LoadID){ m_SelectReq = eSelect.Loading; }
				}
			}
			GUILayout.FlexibleSpace();
			break;
		case eSelect.Loading:
			// This null check stops a second instance, since this case can run again in the same
			// frame before Update applies the Action request.
			if(null == m_Whale_Inst){
				// Polled on each GUI event until the loaded object is returned.
				GameObject res = ResourceManage.GetData(m_Whale_LoadID);
				if(null != res){
					m_Whale_Inst = Instantiate(res, Vector3.zero, Quaternion.identity) as GameObject;
					m_Whale_Anime = m_Whale_Inst.GetComponentInChildren<Animation>();
					m_Whale_Effect = m_Whale_Inst.AddComponent<WhaleEffect>();
					UpdateCamera();	// 座標の調整
					m_SelectReq = eSelect.Action;
				}
			}
			break;
		case eSelect.Action:
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			// Undoes the load in order: drop the references, destroy the instance, which also
			// removes its added WhaleEffect, unload by id, then return to the list.
			if(GUILayout.Button("Back", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
				m_Whale_Effect = null;
				m_Whale_Anime = null;
				Destroy(m_Whale_Inst);
				m_Whale_Inst = null;
				ResourceManage.Unload(m_Whale_LoadID);
				m_Whale_LoadID = -1;
				m_Whale_Type = eWhaleType.None;
				m_SelectReq = eSelect.Whale;
			}
			// RepeatButton is true on each GUI event while held, turning the model one degree each
			// time about its Y axis.
			if(GUILayout.RepeatButton("<<", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
				Vector3 rot = m_Whale_Inst.transform.localEulerAngles;
				rot.y -= 1;	// 角度の直接変更はEulerAnglesで
				m_Whale_Inst.transform.localEulerAngles = rot;
			}
			if(GUILayout.RepeatButton(">>", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
				Vector3 rot = m_Whale_Inst.transform.localEulerAngles;
				rot.y += 1;	// 角度の直接変更はEulerAnglesで
				m_Whale_Inst.transform.localEulerAngles = rot;
			}
			GUILayout.EndVertical();

			for(int i = 0;i < 5;i++){
				GUILayout.BeginVertical();
				for(int j = 0;j < 6;j++){
					int idx = i * 6 + j;
					// The grid is 5 columns of 6 rows, so a motion index is column × 6 + row; for
					// example, column 2, row 3 gives 15. Indexes from None upward are skipped, so
					// the grid holds at most 30 motions.
					if((int)eWhaleMotion.None <= idx){ continue; }

					string name = WhaleMotion.GetMotionName((eWhaleMotion)idx);
					// The checks come before Button, so a motion gets a button only when the
					// model's Animation has a clip by that name.
					if(null != m_Whale_Anime && null != m_Whale_Anime[name] && GUILayout.Button(name, GUILayout.Width(buttonWidth * 1.5f), GUILayout.Height(lineHeight * 0.6f))){
						// One speed is given to both the clip and the effect so they stay in step.
						float speed = WhaleMotion.GetMotionSpeed((eWhaleMotion)idx, true);
						// Stop resets the clips so Play starts this one from its beginning.
						m_Whale_Anime.Stop();
						m_Whale_Anime.Play(name);
						m_Whale_Anime.wrapMode = WrapMode.Once;	// 終了してたら再生されない
						m_Whale_Anime[name].speed = speed;

						m_Whale_Effect.Stop();
						m_Whale_Effect.Play(m_Whale_Type, (eWhaleMotion)idx);
						m_Whale_Effect.speed = speed;
						
						// Resets the wait that Play counts after the clip ends.
						m_Timer = 0.0f;
						m_SelectReq = eSelect.Play;
					}
				}
				GUILayout.EndVertical();
			}
			GUILayout.EndHorizontal();
			break;
		case eSelect.Play:
			if(GUILayout.Button("PAUSE", GUILayout.Width(buttonWidth * 3.0f), GUILayout.Height(lineHeight * 2.0f))){	// 上書きされるかもしれないから別にしとく
				// Together with m_Shutter, this holds the frame still and hides the controls until
				// Update sees the trigger.
				Time.timeScale = 0.0f;
				m_Shutter = true;
			}

			// The timer counts only after the clip ends, once a frame (on the repaint event), so it
			// returns to the motion list 2 seconds after the end; time used here is frozen at
			// timeScale 0.
			if(!m_Whale_Anime.isPlaying && Event.current.type.Equals(EventType.Repaint)){ m_Timer += Time.deltaTime; }
			// More than 2 seconds after the clip ends, the clip and effect stop and the motion
			// list returns.
			if(2.0f < m_Timer){	// 適当なタイミングで抜ける
				// こいつらも戻す
				m_Whale_Anime.Stop();
				m_Whale_Effect.Stop();

				m_SelectReq = eSelect.Action;
			}
			break;
		}
		GUILayout.EndArea();

		// Bottom quarter of the screen: position controls on the left and rotation controls on the
		// right, split by flexible space.
		GUILayout.BeginArea(new Rect(width * 0.05f, height * 0.75f, width * 0.9f, height * 0.25f));
		GUILayout.BeginHorizontal();
		{
			GUILayout.BeginVertical();
			GUILayout.Space(lineHeight * 0.7f);
			if(GUILayout.RepeatButton("<<", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				// Passes 5 units, which UpdateCamera multiplies by Time.deltaTime; at 60 fps one
				// call moves about 0.083 units.
				UpdateCamera(0.0f, -5.0f);
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			if(GUILayout.RepeatButton("+", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				UpdateCamera(5.0f, 0.0f);
			}
			GUILayout.Label("   POS");
			if(GUILayout.RepeatButton("-", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				UpdateCamera(-5.0f, 0.0f);
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			GUILayout.Space(lineHeight * 0.7f);
			if(GUILayout.RepeatButton(">>", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				UpdateCamera(0.0f, 5.0f);
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			if(GUILayout.RepeatButton("+H", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
				// Steps of 0.1 per call; UpdateCamera clamps the result.
				m_Camera_PosY += 0.1f;
				UpdateCamera();
			}
			GUILayout.Space(lineHeight);
			if(GUILayout.RepeatButton("-H", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight * 0.6f))){
				m_Camera_PosY -= 0.1f;
				UpdateCamera();
			}
			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();
			GUILayout.Space(lineHeight * 0.7f);
			if(GUILayout.RepeatButton("<<", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				m_Camera_RotY -= 1.0f;
				UpdateCamera();
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			if(GUILayout.RepeatButton("+", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				// "+" lowers the X angle, which tilts the view upward.
				m_Camera_RotX -= 1.0f;
				UpdateCamera();
			}
			GUILayout.Label("   ROT");
			if(GUILayout.RepeatButton("-", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				m_Camera_RotX += 1.0f;
				UpdateCamera();
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			GUILayout.Space(lineHeight * 0.7f);
			if(GUILayout.RepeatButton(">>", GUILayout.Width(buttonWidth), GUILayout.Height(lineHeight))){
				m_Camera_RotY += 1.0f;
				UpdateCamera();
			}
			GUILayout.EndVertical();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	/**
	 * カメラ位置を設定
	 */
	private void UpdateCamera(float fwd = 0.0f, float rgt = 0.0f)
	{
		// Without a camera nothing moves, and no whale is placed either.
		if(null != m_Camera){
			// For example, 0.5 becomes 1 and 120 becomes 100.
			m_Camera_PosY = Mathf.Clamp(m_Camera_PosY, 1.0f, 100.0f);
			// Angles are set before forward and right are read, so movement follows the new
			// heading.
			m_Camera.transform.localEulerAngles = new Vector3(m_Camera_RotX, m_Camera_RotY, 0.0f);
			fwd *= Time.deltaTime;
			rgt *= Time.deltaTime;

			Vector3 cF = m_Camera.transform.forward;
			Vector3 cR = m_Camera.transform.right;
			Vector3 pos = m_Camera.transform.localPosition;
			// Only the x and z parts are used, so moving never changes height, even when the
			// camera is pitched.
			pos.x += cF.x * fwd + cR.x * rgt;	// カメラを傾けてから移動するとどうなるだろうかと思って
			pos.y = m_Camera_PosY;
			pos.z += cF.z * fwd + cR.z * rgt;
			m_Camera.transform.position = pos;

			if(null != m_Whale_Inst){
				// 最大サイズから正面のサイズにしてカメラの角度から座標を決定する
				// カメラの向いてる方がZ+だと考える
				float size = WhaleDB.GetWhaleSize_Max(m_Whale_Type);
				float tan = Mathf.Tan(m_Camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
				// This distance fits a whale of maximum size across the vertical view: with 45
				// degrees, tan 22.5° ≈ 0.414, so a size of 10 gives z ≈ 12.07.
				float z = (size * 0.5f) / tan;

				// The whale is placed along the full forward direction and then set to height 0,
				// so when the camera is pitched its horizontal distance differs from z.
				pos += cF * z;
				pos.y = 0.0f;	// 船と同じ高さ
				m_Whale_Inst.transform.localScale = Vector3.one * size;
				m_Whale_Inst.transform.position = pos;
			}
		}
	}

	// 選択項目
	private enum eSelect
	{
		/// <summary>
		/// Whale → Loading → Action → Play → Action; Back goes from Action to Whale.
		/// </summary>
		Whale,
		Loading,
		Action,
		Play,
	}

	// 状態
	private enum eState
	{
		/// <summary>
		/// These values are passed as ints to the state functions, and 0 is the start state.
		/// </summary>
		StageSel = 0,	// ステージ選択
		StageLoad,	// ロード
		Setting,	// 撮影設定
	}
}
