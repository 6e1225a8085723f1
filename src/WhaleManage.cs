/*
 * Runs a state machine that loads the whale models a stage can show, waits for StartAction, draws
 * one whale type by its appearance rate, and plays it alone or as a group or family, with hidden
 * dummy players, until every real player ends its timing; then it draws again. Callers reach the
 * real players by index through the focus, timing and size accessors. To score a view,
 * JudgSequence runs as a coroutine: it renders only the whales, each in its own colour, off screen
 * and stores each whale's share of the pixels in m_Whale_ScnRatio. Once IsEndSequence is true,
 * CalcResult turns those shares, the action and the timing into ranks and a point total.
 */
using System.Collections;
using UnityEngine;

public class WhaleManage : StateBehaviour
{
	/// <summary>
	/// Smaller values are better ranks: CalcTotalRank averages the integers, and CalcResult treats
	/// a lower integer as the better result.
	/// </summary>
	public enum eRank
	{
		S = 0,
		A,
		B,
		C,
		D
	}

	private enum eState
	{
		Standby = 0,
		Ready,
		Lottery,
		Action
	}

	/// <summary>
	/// Holds the ranks for one whale, and then the best whale's ranks together with the final
	/// score.
	/// </summary>
	public class ResultInfo
	{
		public eWhaleType			whale_type;			//レア種目
		public eRank				rarity_rank;		//レアランク
		public eRank				size_rank;			//大きさランク
		public eRank				action_rank;		//行動ランク
		public eRank				timing_rank;		//タイミングランク
		public eRank				total_rank;			//トータルランク
		public int					number_bonus;		//見えた数の倍率
		public int					total_point;		//トータルのスコア
		public string				action_name;		//行動の名前
		public float				whale_length;		//体長

		/// <summary>
		/// Every rank starts at D, the bonus at 1 and the points at 0, so a result with no seen
		/// whale scores nothing.
		/// </summary>
		public ResultInfo( eWhaleType type = eWhaleType.None )
		{
			whale_type		= type;
			rarity_rank		= eRank.D;
			size_rank		= eRank.D;
			action_rank		= eRank.D;
			timing_rank		= eRank.D;
			total_rank		= eRank.D;
			number_bonus	= 1;
			total_point		= 0;
			action_name		= "--";
			whale_length	= 0f;
		}

		public void CalcTotalRank()
		{
			// The truncated average favours the better rank: S+A+B+C = 0+1+2+3 = 6, and 6/4 = 1
			// gives A.
			int rank_value = (int)rarity_rank + (int)size_rank + (int)action_rank + (int)timing_rank;
			total_rank = (eRank)(rank_value / 4);
		}
	}

	public GameObject				Prefab_MapRoute;

	/// <summary>
	/// Exists only while JudgSequence runs, and IsEndSequence reports whether it is null.
	/// </summary>
	RenderTexture					m_RenterTex;

	eStageID						m_StageID;
	bool							m_ReqStart;

	/// <summary>
	/// Parallel arrays with one entry per whale type that can appear on the stage, filled in
	/// StateInit_Standby.
	/// </summary>
	eWhaleType[]					m_Whale_Type;
	int[]							m_Whale_LoadID;
	float[]							m_Whale_AppearRate;

	/// <summary>
	/// Count of real players at the front of m_Action_Player; the initial value of m_Action_Max is
	/// overwritten in StateInit_Standby and again in StateInit_Action.
	/// </summary>
	int								m_Action_Num;
	int								m_Action_Max = 3;
	/// <summary>
	/// Length of m_Action_Player; the slots past m_Action_Num hold dummies.
	/// </summary>
	int								m_Action_DummyMax = 10;
	WhalePlayer[]					m_Action_Player;
	WhaleAction.ActionInfo			m_Action_Info;
	float							m_Action_Interval;
	/// <summary>
	/// Index into the m_Whale_ arrays of the type drawn in the lottery.
	/// </summary>
	int								m_Action_WhaleIndex;

	/// <summary>
	/// Entry i has r + 2g + 4b equal to i, for example yellow (1,1,0) gives 3, and JudgSequence
	/// decodes each pixel with the same sum.
	/// </summary>
	private static Color[] judg_value =
	{
		new Color( 0.0f, 0.0f, 0.0f ),	// 黒
		new Color( 1.0f, 0.0f, 0.0f ),	// 赤
		new Color( 0.0f, 1.0f, 0.0f ),	// 緑
		new Color( 1.0f, 1.0f, 0.0f ),	// 黄
		new Color( 0.0f, 0.0f, 1.0f ),	// 青
		new Color( 1.0f, 0.0f, 1.0f ),	// 紫
		new Color( 0.0f, 1.0f, 1.0f ),	// 水色
		new Color( 1.0f, 1.0f, 1.0f ),	// 白
	};


	//格付け設定
	private static eRank[] g_ActionRank =
	{
		eRank.D,	//GLIDE,				静か
		eRank.D,	//DIVE,					人気
		eRank.D,	//SWIM,					普通
		eRank.D,	//BLOW,					人気
		eRank.D,	//RUN,					普通
		eRank.B,	//PEDUNCLE_ARCH,		凄い
		eRank.A,	//BODY_BEND,			凄い
		eRank.B,	//TAIL_LAND,			凄い
		eRank.A,	//TAIL_LAND_FAST,		凄い
		eRank.S,	//BREACH,				超人気
		eRank.S,	//BREACH_MULTI_JUMP,	超人気
		eRank.S,	//BREACH_RUN,			超人気
		eRank.S,	//BREACH_TAIL_SLAP,		超人気
		eRank.B,	//FLIPPER_FLOP,			凄い
		eRank.C,	//PEC_SLAP,				普通
		eRank.C,	//TAIL_SLAP,			普通
		eRank.C,	//TAIL_SLAP_FAST,		普通
		eRank.C,	//PEDUNCLE_SLAP,		普通
		eRank.A,	//HEAD_SLAP,			凄い
		eRank.C,	//SPY_HOP,				そこそこ人気
		eRank.C,	//PORPOISE,				そこそこ人気
		eRank.B,	//JUMP_IN,				凄い
		eRank.A,	//JUMP_OUT,				凄い
		eRank.S,	//LEAP_ATTACK,			超人気
		eRank.S,	//LEAP_ATTACK_LOOK,		超人気
		eRank.S,	//LEAP_ATTACK_TRAP,		超人気
		eRank.D,	//SAILING,				静か
		eRank.D,	//TURN_LEFT,			人気
		eRank.D,	//TURN_RIGHT,			人気
	};

	//格付けに対するアクション名
	private static string[] g_ActionName =
	{
		"Moving",					//GLIDE
		"DIVE",						//DIVE
		"Moving",					//SWIM
		"BLOW",						//BLOW
		"Moving",					//RUN
		"PEDUNCLE ARCH",			//PEDUNCLE_ARCH
		"PEDUNCLE ARCH",			//BODY_BEND
		"PEDUNCLE ARCH",			//TAIL_LAND
		"PEDUNCLE ARCH",			//TAIL_LAND_FAST
		"BREACH",					//BREACH
		"BREACH",					//BREACH_MULTI_JUMP
		"BREACH",					//BREACH_RUN
		"BREACH",					//BREACH_TAIL_SLAP
		"FLIPPER FLOP",				//FLIPPER_FLOP
		"PEC SLAP",					//PEC_SLAP
		"TAIL SLAP",				//TAIL_SLAP
		"TAIL SLAP",				//TAIL_SLAP_FAST
		"PEDUNCLE SLAP",			//PEDUNCLE_SLAP
		"HEAD SLAP",				//HEAD_SLAP
		"SPY HOP",					//SPY_HOP
		"PORPOISE",					//PORPOISE
		"JUMP",						//JUMP_IN
		"JUMP",						//JUMP_OUT
		"LEAP",						//LEAP_ATTACK
		"LEAP",						//LEAP_ATTACK_LOOK
		"LEAP",						//LEAP_ATTACK_TRAP
		"SAILING",					//SAILING
		"Moving",					//TURN_LEFT
		"Moving",					//TURN_RIGHT
	};


	/// <summary>
	/// Returns false only in Standby, that is, until every model has loaded.
	/// </summary>
	public bool IsReady()
	{
		if( (int)eState.Standby == m_Status ) return false;

		return true;
	}

	public void StartAction()
	{
		// Read only in the Ready state, and StateInit_Ready clears it, so a call made during
		// Standby is dropped.
		m_ReqStart = true;
	}

	public int CheckFocus( Ray cam_ray )
	{
		// Scans only the real players and returns the first index whose own CheckFocus hits the
		// ray, or -1 if none does or no player array exists yet.
		if( m_Action_Player != null )
		{
			for( int i = 0 ; i < m_Action_Num ; i++ )
			{
				if( m_Action_Player[i].CheckFocus( cam_ray ) )
				{
					return i;
				}
			}
		}

		return -1;
	}

	public void SetFocus( int idx )
	{
		// An empty slot is ignored; ClearFocus undoes this by restoring the normal motion speed.
		if( m_Action_Player[idx] != null )
		{
			m_Action_Player[idx].SetMotionSpeed_Zoom();
		}
	}

	public void ClearFocus( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			m_Action_Player[idx].SetMotionSpeed_Normal();
		}
	}

	public bool CheckTimingEnd( int idx )
	{
		// An empty slot counts as ended, so a caller waiting on it does not stall; CheckAnimeEnd
		// follows the same rule.
		if( m_Action_Player[idx] != null )
		{
			return m_Action_Player[idx].CheckTimingEnd();
		}

		return true;
	}

	public bool CheckAnimeEnd( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			return m_Action_Player[idx].CheckAnimeEnd();
		}

		return true;
	}

	public Vector3 GetPosition( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			return m_Action_Player[idx].GetPosition();
		}

		return Vector3.zero;
	}

	public float GetSize( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			// The 99.9 return marks an empty slot here and in GetMinSize and GetMaxSize; those two
			// read the type's range from WhaleDB, not from the instance.
			return m_Action_Player[idx].GetScale().y;
		}

		return 99.9f;
	}

	public float GetMinSize( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			return WhaleDB.GetWhaleSize_Min( m_Action_Player[idx].m_Whale_Type );
		}

		return 99.9f;
	}

	public float GetMaxSize( int idx )
	{
		if( m_Action_Player[idx] != null )
		{
			return WhaleDB.GetWhaleSize_Max( m_Action_Player[idx].m_Whale_Type );
		}

		return 99.9f;
	}


	public ResultInfo CalcResult()
	{
		// Depends on JudgSequence having run first, because only players with a positive
		// m_Whale_ScnRatio are scored.
		ResultInfo total_info = new ResultInfo();
		if( m_Action_Player == null )
		{
			return total_info;
		}

		int seen_num = 0;
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			WhalePlayer cur_player = m_Action_Player[i];
			if( cur_player == null || 0.0f >= cur_player.m_Whale_ScnRatio )
			{
				continue;
			}

			ResultInfo cur_info = new ResultInfo();
			if( cur_info == null ) continue;

			//種別ランクの設定
			eWhaleType whale_type 	= cur_player.m_Whale_Type;
			cur_info.whale_type 	= cur_player.m_Whale_Type;
			// The WhaleDB point is cast directly to a rank, so points 0 to 4 map to S through D.
			cur_info.rarity_rank 	= (eRank)WhaleDB.GetWhalePoint( whale_type );

			//体長の設定
			cur_info.whale_length	= cur_player.m_Whale_Size;

			//大きさランクの設定
			float scn_ratio = cur_player.m_Whale_ScnRatio;
			// The ratio is a percentage of the judged image; 3.2 is over 1.7 and at most 4.0, so
			// it gives B, and anything above 8.0 gives S.
			if( 0.7f >= scn_ratio ) {
				cur_info.size_rank = eRank.D;
			}
			else if( 1.7f >= scn_ratio ) {
				cur_info.size_rank = eRank.C;
			}
			else if( 4.0f >= scn_ratio ) {
				cur_info.size_rank = eRank.B;
			}
			else if( 8.0f >= scn_ratio ) {
				cur_info.size_rank = eRank.A;
			}
			else {
				cur_info.size_rank = eRank.S;
			}

			//行動ポイントと行動名の設定
			cur_info.action_rank = GetActionPoint( cur_player.m_Action_MtnID );
			cur_info.action_name = GetActionName( cur_player.m_Action_MtnID );

			//潜行してタイミング良ければしっぽ上げモーションをだす
			if( cur_player.m_Action_MtnID == eWhaleMotion.Dive && 10.0f <= cur_player.m_Action_DiveRot ) {
				// Only a Dive with m_Action_DiveRot of at least 10 gets the prefix.
				cur_info.action_name = "TAIL UP " + cur_info.action_name;
			}

			//タイミングランクの設定
			cur_info.timing_rank = (eRank)WhaleTiming.GetTimingRank( whale_type, cur_player.m_Action_MtnID, cur_player.m_Whale_Animation[cur_player.m_Action_MtnName].time * 30.0f );

			//潮吹きタイミング
			eRank blow_rank = cur_player.GetBlowTimingRank();
			// If the blow timing is better than the motion timing, the whale is reported as a blow
			// at the blow's rank: timing C (3) against blow A (1) becomes BLOW with timing A.
			if( (int)cur_info.timing_rank > (int)blow_rank ) {
				cur_info.action_rank = GetActionPoint( eWhaleMotion.Blow );
				cur_info.action_name = GetActionName( eWhaleMotion.Blow );
				cur_info.timing_rank = blow_rank;
			}

			//トータルランクの設定
			cur_info.CalcTotalRank();

			//より良い結果を記録
			if( (int)total_info.total_rank > (int)cur_info.total_rank ) {
				// The strict comparison keeps the best total, and on a tie the earlier whale wins;
				// a whale whose total is D never replaces the default, but seen_num still counts
				// it.
				total_info = cur_info;
			}

			seen_num++;
		}


		//トータルスコアの設定
		switch( total_info.total_rank ) {
		case eRank.S:	total_info.total_point = 2000;	break;
		case eRank.A:	total_info.total_point = 1000;	break;
		case eRank.B:	total_info.total_point = 500;	break;
		case eRank.C:	total_info.total_point = 100;	break;
		default:		total_info.total_point = 0;		break;
		}

		//レアスコアによる倍率
		switch( total_info.rarity_rank ) {
		// Rarity C and D leave the points unchanged. For example, total A gives 1000, rarity B
		// makes it 1500, and three seen whales below make it 4500 with number_bonus 3.
		case eRank.S:	total_info.total_point = (int)(total_info.total_point * 3.0f);	break;
		case eRank.A:	total_info.total_point = (int)(total_info.total_point * 2.0f);	break;
		case eRank.B:	total_info.total_point = (int)(total_info.total_point * 1.5f);	break;
		}

		//出現数による倍率
		total_info.total_point *= seen_num;
		total_info.number_bonus = seen_num;


		return total_info;
	}


	public IEnumerator JudgSequence( Camera base_cam , Material mat )
	{
		// m_RenterTex stays null here, so IsEndSequence is already true.
		if( m_Action_Player == null )
		{
			yield break;
		}

		//描画用のレンダーテクスチャとカメラの生成
		int height = 240;
		// The height is fixed at 240 and the width follows the screen aspect: 1920x1080 gives
		// 460800/1080 = 426.
		int width = height * Screen.width / Screen.height;
		m_RenterTex = new RenderTexture( width , height , 16 , RenderTextureFormat.ARGB32 );

		GameObject go = new GameObject("RenderCamera");
		Camera cam = go.AddComponent<Camera>();
		// The camera copies the player's view but draws only the "Whale" layer over a clear
		// background whose alpha is 0, and it stays disabled so that only the explicit Render
		// below draws.
		cam.CopyFrom(base_cam);
		cam.enabled = false;
		cam.cullingMask = 1 << LayerMask.NameToLayer( "Whale" );
		cam.targetTexture = m_RenterTex;
		cam.backgroundColor = Color.clear;
		go.SetActive( false );


		//クジラのレイヤ設定とマテリアル差し替え
		Material[][] mat_buf = new Material[m_Action_Num][];
		// mat_buf keeps each player's own materials for the restore, and judg_buf keeps the clones
		// so they can be destroyed; both are sized m_Action_Num, so dummies are never recoloured.
		Material[][] judg_buf = new Material[m_Action_Num][];
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			if( m_Action_Player[i] == null )
			{
				continue;
			}

			SkinnedMeshRenderer mesh_render = m_Action_Player[i].m_Whale_Instance.GetComponentInChildren<SkinnedMeshRenderer>();
			if( null == mesh_render )
			{
				continue;
			}

			// Moving the mesh onto "Whale" puts it inside the judging camera's culling mask.
			mesh_render.gameObject.layer = LayerMask.NameToLayer( "Whale" );

			mat_buf[i] = mesh_render.materials;
			Material[] tmp_mat = new Material[mat_buf[i].Length];
			for( int j = 0 ; j < mat_buf[i].Length ; j++ )
			{
				tmp_mat[j] = new Material( mat );
				// The colour slot equals the player index, so the readback can tell whales apart;
				// judg_value holds eight colours, as many as the largest group (GetMaxNum gives
				// at most 8), and the dummy slots past m_Action_Num are never coloured.
				tmp_mat[j].color = judg_value[i];
			}
			mesh_render.materials = tmp_mat;
			judg_buf[i] = tmp_mat;
		}


		//1フレ待機
		yield return new WaitForEndOfFrame();


		//クジラだけを赤から白までのカラーで描画
		RenderTexture.active = m_RenterTex;
		// Render fills the active render texture, and ReadPixels copies from that active texture
		// into tex.
		cam.Render();
		Texture2D tex = new Texture2D( m_RenterTex.width , m_RenterTex.height , TextureFormat.ARGB32 , false , false );
		tex.ReadPixels( new Rect(0, 0, m_RenterTex.width , m_RenterTex.height ) , 0 , 0 , false );
		tex.Apply();
		RenderTexture.active = null;
		cam.targetTexture = null;


		//カラー別のピクセル数を探査
		int[] pixcel_count = new int[m_Action_Num];
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			pixcel_count[i] = 0;
		}

		// The pixel array is taken before tex is destroyed, so the loop below reads only the copy.
		Color[] colors = tex.GetPixels();
		GameObject.Destroy( tex );
		for( int i = 0 ; i < colors.Length ; i++ )
		{
			if( 0.0f < colors[i].a )
			{
				// Background pixels fail the alpha test. The int casts truncate, so a channel
				// counts only at 1.0: blue (0,0,1) gives 4, and the bounds check drops any index
				// of m_Action_Num or more.
				int idx = (int)(colors[i].r) + (int)(colors[i].g * 2) + (int)(colors[i].b * 4);
				if( 0 <= idx && idx < pixcel_count.Length )
				{
					pixcel_count[idx]++;
				}
			}
		}


		//画面全体に対する出現比率を保存
		float pixel_num = (float)colors.Length;
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			if( m_Action_Player[i] != null )
			{
				if( 0 == pixcel_count[i] )
				{
					m_Action_Player[i].m_Whale_ScnRatio = 0.0f;
				}
				else
				{
					// Stored as a percentage of the image: 1000 of 426x240 = 102240 pixels gives
					// about 0.98, which CalcResult ranks as size C.
					float ratio = (pixcel_count[i] * 100.0f) / pixel_num;
					m_Action_Player[i].m_Whale_ScnRatio = ratio;
				}
			}
		}


		//クジラのレイヤ設定とマテリアル復帰
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			if( m_Action_Player[i] == null )
			{
				continue;
			}

			SkinnedMeshRenderer mesh_render = m_Action_Player[i].m_Whale_Instance.GetComponentInChildren<SkinnedMeshRenderer>();
			if( null == mesh_render )
			{
				continue;
			}

			// The mesh returns to "Default" whatever layer it had before, and its own materials go
			// back before the clones are destroyed.
			mesh_render.gameObject.layer = LayerMask.NameToLayer( "Default" );
			mesh_render.materials = mat_buf[i];
			foreach( Material judg_mat in judg_buf[i] ) GameObject.Destroy( judg_mat );
		}



		//判定用のカメラを破棄
		GameObject.Destroy( cam );
		cam = null;
		GameObject.Destroy( go );
		go = null;

		//レンダーテクスチャを破棄して空に
		GameObject.Destroy( m_RenterTex );
		m_RenterTex = null;
	}

	public bool IsEndSequence()
	{
		// Also true before the first JudgSequence creates the texture.
		return ( null == m_RenterTex );
	}

	/// <summary>
	/// Reads the stage from the save data, registers the four states, and starts in Standby; the
	/// base class's UpdateState then drives them each frame.
	/// </summary>
	void Start()
	{
		//最後に解読したマップ番号を見る
		m_StageID = (eStageID)SaveData.GetLastStageNo();

		//状態遷移テーブル
		StateFuncs[] func_table = new StateFuncs[]
		{
			new StateFuncs( (int)eState.Standby	, StateInit_Standby		, StateExec_Standby		, null )				,
			new StateFuncs( (int)eState.Ready	, StateInit_Ready		, StateExec_Ready		, null )				,
			new StateFuncs( (int)eState.Lottery	, StateInit_Lottery		, StateExec_Lottery		, null )				,
			new StateFuncs( (int)eState.Action	, StateInit_Action		, StateExec_Action		, StateExit_Action )	,
		};

		//各状態（初期／実行）の設定
		SetStateFuncs( func_table , (int)eState.Standby );
	}

	void Update()
	{
		//状態遷移処理更新
		UpdateState();
	}


	//待機中状態
	void StateInit_Standby()
	{
		//出現クジラ系統の種類を数える
		int appear_num = 0;
		// A counting pass sizes the arrays; the second pass fills them in the same type order.
		for( int i = 0 ; i < (int)eWhaleType.None ; i++ )
		{
			if( 0.0f < MapDB.GetWhaleAppearRate( m_StageID , (eWhaleType)i ) )
			{
				appear_num++;
			}
		}


		//登場クジラの情報を用意（モデルロード、出現確率）
		m_Whale_Type		= new eWhaleType[appear_num];
		m_Whale_LoadID		= new int[appear_num];
		m_Whale_AppearRate	= new float[appear_num];
		int cur_num = 0;
		for( int i = 0 ; i < (int)eWhaleType.None ; i++ )
		{
			eWhaleType cur_type = (eWhaleType)i;

			//現在のステージで登場するクジラかどうか
			float rate = MapDB.GetWhaleAppearRate( m_StageID , cur_type );
			if( 0.0f < rate )
			{
				m_Whale_Type	   [cur_num] = cur_type;
				// A load ID of -1 is skipped by StateExec_Standby and by the lottery.
				m_Whale_LoadID	   [cur_num] = ResourceManage.LoadWhale( cur_type );
				m_Whale_AppearRate [cur_num] = rate;
				cur_num++;

				WDebug.Log( m_StageID.ToString() + " : " + cur_type.ToString() );
			}
		}

		//モデル３Ｄ
		m_Action_Num = 0;
		// Allocates all ten slots as nulls; StateInit_Action fills them.
		m_Action_Max = 5;
		m_Action_DummyMax = 10;
		m_Action_Player = new WhalePlayer[m_Action_DummyMax];
		for( int i = 0 ; i < m_Action_DummyMax ; i++ )
		{
			m_Action_Player[i] = null;
		}
	}

	void StateExec_Standby()
	{
		// Retried every Update until each valid load ID returns data; only then does Ready begin.
		for( int i = 0 ; i < m_Whale_LoadID.Length ; i++ )
		{
			if( -1 != m_Whale_LoadID[i] && null == ResourceManage.GetData( m_Whale_LoadID[i] ) )
			{
				return;
			}
		}

		ChangeState( (int)eState.Ready );
	}


	//レディー状態
	void StateInit_Ready()
	{
		m_ReqStart = false;
	}

	void StateExec_Ready()
	{
		if( m_ReqStart )
		{
			ChangeState( (int)eState.Lottery );
		}
	}


	//抽選中状態
	void StateInit_Lottery()
	{
		// Starting at 0 makes the very first StateExec_Lottery draw at once.
		m_Action_Interval = 0.0f;
	}

	void StateExec_Lottery()
	{
		m_Action_Interval -= Time.deltaTime;

		if( 0.0f > m_Action_Interval )
		{
			// A cumulative draw: with rates 0.5 and 0.3, a value of 0.6 becomes 0.1 and then -0.2,
			// so index 1 is chosen. A value above the sum of the rates picks nothing and is drawn
			// again next frame, and a hit on an unloaded entry falls through to the next loaded
			// one.
			float rand_value = Random.value;

			for( int i = 0 ; i < m_Whale_AppearRate.Length ; i++ )
			{
				rand_value -= m_Whale_AppearRate[i];

				if( 0.0f >= rand_value && -1 != m_Whale_LoadID[i] )
				{
					m_Action_WhaleIndex = i;

					ChangeState( (int)eState.Action );
					break;
				}
			}
		}
	}


	//行動中状態
	void StateInit_Action()
	{
		int idx = m_Action_WhaleIndex;
		// If the model is missing, nothing is set up and m_Action_Info stays null, so
		// StateExec_Action returns to Lottery.
		GameObject whale = ResourceManage.GetData( m_Whale_LoadID[idx] );
		if( null != whale )
		{
			//行動プレイヤーに情報を設定
			float size_min = WhaleDB.GetWhaleSize_Min( m_Whale_Type[idx] );
			float size_max = WhaleDB.GetWhaleSize_Max( m_Whale_Type[idx] );
			float size = Random.Range( size_min , size_max );
			m_Action_Num = 1;
			// Player 0 is the leader, with a size drawn from the type's range.
			m_Action_Max = GetMaxNum( m_Whale_Type[idx] );
			m_Action_Player[0] = new WhalePlayer();
			m_Action_Player[0].InitAction( m_Whale_Type[idx] , whale , size );

			//行動グループを抽選して２匹目以降の情報をセット
			m_Action_Info = WhaleAction.LotActionInfo( m_Whale_Type[idx] );
			if( null != m_Action_Info )
			{
				if( m_Action_Info.is_group )
				{
					// Group followers are linked to the leader, and each starts its timer at its
					// index plus up to ±0.3, so follower 2 starts between 1.7 and 2.3.
					m_Action_Player[0].InitRegimentParent();
					m_Action_Num = LotGroupNum( 2 , m_Action_Max );
					for( int i = 1 ; i < m_Action_Num ; i++ )
					{
						size = Random.Range( size_min , size_max );
						m_Action_Player[i] = new WhalePlayer();
						m_Action_Player[i].InitAction( m_Whale_Type[idx] , whale , size , m_Action_Player[0] );
						m_Action_Player[i].m_Action_Timer = i + Random.Range( -0.3f , 0.3f );
					}
				}
				else if( m_Action_Info.is_family )
				{
					float parent_size = size;
					m_Action_Num = LotGroupNum( 2 , m_Action_Max );
					for( int i = 1 ; i < m_Action_Num ; i++ )
					{
						// Family members range from half the leader's size up to the type maximum
						// and get no leader link.
						size = Random.Range( parent_size * 0.5f , size_max );
						m_Action_Player[i] = new WhalePlayer();
						m_Action_Player[i].InitAction( m_Whale_Type[idx] , whale , size );
						m_Action_Player[i].m_Action_Timer = i + Random.Range( -0.3f , 0.3f );
					}
				}

			}

			//クジラの最大可視化数分用意しておいて必要なやつだけ使うように
			for( int i = m_Action_Num ; i < m_Action_DummyMax ; i++ )
			{
				// Dummies fill every remaining slot up to m_Action_DummyMax, using the last size
				// drawn.
				m_Action_Player[i] = new WhalePlayer();
				m_Action_Player[i].InitDummy( m_Whale_Type[idx] , size );
			}
		}
	}

	void StateExec_Action()
	{
		if( null == m_Action_Player || null == m_Action_Info )
		{
			ChangeState( (int)eState.Lottery );
			return;
		}

		bool is_end_timing = true;

		//複数クジラアクションのリクエスト受付と描画更新
		for( int i = 0 ; i < m_Action_Num ; i++ )
		{
			// The action ends only when every real player's ExecAction returns true.
			if( false == m_Action_Player[i].ExecAction( m_Action_Info , m_Action_Player ) )
			{
				is_end_timing = false;
			}
		}


		//スクリプトだけ動作させて実体を非表示に
		for( int i = m_Action_Num ; i < m_Action_DummyMax ; i++ )
		{
			// The dummies' results are ignored, so they never hold the state open.
			m_Action_Player[i].ExecAction( m_Action_Info , m_Action_Player );
		}

		if( is_end_timing )
		{
			ChangeState( (int)eState.Lottery );
		}
	}

	void StateExit_Action()
	{
		//モデル３Ｄ解放
		for( int i = 0 ; i < m_Action_DummyMax ; i++ )
		{
			m_Action_Player[i].ExitAction();
			m_Action_Player[i] = null;
		}

		m_Action_Num		= 0;
		m_Action_WhaleIndex	= -1;

		m_Action_Info = null;
	}


	private int LotGroupNum( int min_num , int max_num )
	{
		float rand_value = Random.value;
		float rand_value2 = rand_value * rand_value;
		// Squaring biases the count toward min_num. With 2 and 6 the span is 5: a value of 0.5
		// gives 0.25, so 2+1 = 3, and 0.9 gives 0.81, so 2+4 = 6. The clamp handles a value of
		// 1.0, which would give 7.
		int num = min_num + (int)( ( max_num + 1 - min_num ) * rand_value2 );

		if( max_num < num )
		{
			num = max_num;
		}

		return num;
	}

	private eRank GetActionPoint( eWhaleMotion mtn_id )
	{
		// Both tables are indexed by the motion's integer value, so they must match the order and
		// length of eWhaleMotion.
		return g_ActionRank[(int)mtn_id];
	}

	private string GetActionName( eWhaleMotion mtn_id )
	{
		return g_ActionName[(int)mtn_id];
	}

	private int GetMaxNum( eWhaleType whale_type )
	{
		// The WhaleDB point plus one, doubled for the types listed below: a point of 2 gives 3,
		// and for Bottlenose it gives 6.
		int max_num = WhaleDB.GetWhalePoint( whale_type ) + 1;

		switch( whale_type )
		{
		case eWhaleType.Bottlenose:
		case eWhaleType.Common:
		case eWhaleType.Whitesided:
		case eWhaleType.Beluga:
		case eWhaleType.Spotted:
		case eWhaleType.Risso:
		case eWhaleType.Narwhal:
		case eWhaleType.Dusty:
		case eWhaleType.Falsekw:
		case eWhaleType.Commerson:
		case eWhaleType.Semi:
		case eWhaleType.Hectors:
			return max_num * 2;
		}

		return max_num;
	}
}
