/*
 * Runs looping title-screen demos. A state machine loads the whales that can appear on the last
 * saved stage and then waits in Ready. In Play it keeps picking random camera animation prefabs
 * and places randomly chosen whales on attach nodes inside them. Play(cam) enters Play with a
 * camera, Stop returns to Ready, and IsReady tells callers the models are loaded. Whales start
 * their motion when their attach node's animated scale rises. Leaving Play destroys the current
 * demo and its whales and restores the camera pose saved on entry.
 */
using UnityEngine;

public class TitleDemo : StateBehaviour
{
	enum eState
	{
		Standby = 0,
		Ready,
		Play,
	}

	public	GameObject[]	Prefab_DemoAnime	= null;
	public  float[]			Speed_DemoAnime     = null;

	private Camera			    m_Camera			= null;

	private int					m_Whale_Num			= 0;
	private eWhaleType[]		m_Whale_Type		= null;
	private int[]				m_Whale_LoadID		= null;

	private int					m_Demo_Idx			= -1;
	private Animation			m_Demo_Anime		= null;
	private string				m_Demo_WhaleMtnName	= null;
	private GameObject[]		m_Demo_WhaleObject	= null;
	private Animation[]			m_Demo_WhaleAnime	= null;
	private WhaleEffect[]		m_Demo_WhaleEffect  = null;
	private eWhaleType			m_Demo_WhaleType	= eWhaleType.None;
	private eWhaleMotion		m_Demo_WhaleMtnID	= eWhaleMotion.None;

	private GameObject			m_Attach_Camera     = null;
	private GameObject			m_Attach_CameraRev  = null;
	private GameObject[]		m_Attach_Whale      = null;
	
	private Vector3				m_Backup_Pos        = new Vector3( 0,0,0 );
	private Quaternion			m_Backup_Rot        = new Quaternion( 0,0,0,0 );
	private float				m_Backup_Fov        = 0f;

	// ---------------------------------------
	// 問い合わせ
	// ---------------------------------------
	public bool						IsReady() { return (int)eState.Ready == m_Status; }
	/// <summary>
	/// A null camera is refused and the state is left unchanged. Otherwise Play is entered, and its
	/// init saves this camera's pose.
	/// </summary>
	public bool						Play( Camera cam )
	{
		if( null != cam )
		{
			m_Camera = cam;
			// 再生開始
			ChangeState( (int)eState.Play );
			return true;
		}
	
		return false;
	}
	public void						Stop() { ChangeState( (int)eState.Ready ); }

    // ---------------------------------------
    void Start()
    {

		m_Camera = null;
		SetStateFuncs( new StateFuncs[]{
			new StateFuncs( (int)eState.Standby, StateInit_Standby, StateExec_Standby, null         ),
			new StateFuncs( (int)eState.Ready,   null,              null,                     null ),
			new StateFuncs( (int)eState.Play,    StateInit_Play,    StateExec_Play,    StateExit_Play ),
		} , (int)eState.Standby );
    }

	private void Update()
	{
		// 現在のステートを更新
		UpdateState();
	}

	/// <summary>
	/// スタンドバイ：初期化
	/// </summary>
	private void StateInit_Standby()
	{
		{
			// A local counter keeps the field unset until both arrays have been filled.
			int whale_num = 0;
			// Only whale types with a positive appear rate on the last saved stage are kept, in
			// DemoDB's order. Two passes over the list first count them and then fill the arrays.
			eStageID stage_id = (eStageID)SaveData.GetLastStageNo();
			eWhaleType[] used_whale = DemoDB.GetUsedWhale();
			foreach( eWhaleType whale_type in used_whale )
			{
				if( 0.0f < MapDB.GetWhaleAppearRate( stage_id, whale_type ) ) whale_num ++;
			}

			m_Whale_Type   = new eWhaleType[whale_num];
			m_Whale_LoadID = new   int     [whale_num];

			int idx = 0;
			foreach( eWhaleType whale_type in used_whale )
			{
				if( 0.0f < MapDB.GetWhaleAppearRate( stage_id, whale_type ) ) m_Whale_Type[idx ++] = whale_type;
			}

			for( int i=0; i<whale_num; ++i )
			{
				m_Whale_LoadID[i] = ResourceManage.LoadWhale( m_Whale_Type[i] );
			}

			m_Whale_Num = whale_num;
		}

		WDebug.Log( "Demo Whale Num = " + m_Whale_Num );
	}

	/// <summary>
	/// スタンドバイ：実行
	/// </summary>
	private void StateExec_Standby()
	{
		// Ready is reached only when every issued load has data. An ID of -1 is not waited for.
		for( int i=0; i<m_Whale_Num; ++i )
		{
			if( m_Whale_LoadID[i] != -1 )
			{
				if( null == ResourceManage.GetData(m_Whale_LoadID[i]) ) return;
			}
		}
		
		ChangeState( (int)eState.Ready );
	}

	/// <summary>
	/// プレイ：初期化
	/// </summary>
    private void StateInit_Play()
    {
        if( null != m_Camera )
        {
            m_Backup_Pos = m_Camera.transform.position;
            m_Backup_Rot = m_Camera.transform.rotation;
            m_Backup_Fov = m_Camera.fieldOfView;
        }

		// An index of -1 makes the first StateExec_Play pick a demo at once, from all prefabs.
		m_Demo_Idx = -1;
	}

	/// <summary>
	/// プレイ：実行
	/// </summary>
	private void StateExec_Play()
	{
		// Without a camera nothing runs, not even the demo switch.
		if( null == m_Camera ) return;

		// デモの切り替え
		if( m_Demo_Idx == -1 || null == m_Demo_Anime || false == m_Demo_Anime.isPlaying )
		{
			// A new demo is picked on entry or when the current demo animation stops, and it is
			// never the previous one. With 4 prefabs and a previous index of 1, Range(0,3) yields
			// 0, 1 or 2; values of 1 or more are shifted up, giving 0, 2 or 3. On the first pick
			// the index is -1, so Range(-1,3) shifted up covers 0 to 3.
			int demo_idx = Random.Range( Mathf.Min( m_Demo_Idx, 0 ), Prefab_DemoAnime.Length-1 );
			if( m_Demo_Idx <= demo_idx ) demo_idx ++;
			m_Demo_Idx = demo_idx;

			if( null != m_Demo_WhaleEffect )
			{
				for( int i=0; i<m_Demo_WhaleEffect.Length; ++i )
				{
					m_Demo_WhaleEffect[i] = null;
				}
				m_Demo_WhaleEffect = null;
			}
			if( null != m_Demo_WhaleAnime )
			{
				for( int i=0; i<m_Demo_WhaleAnime.Length; ++i )
				{
					m_Demo_WhaleAnime[i] = null;
				}
				m_Demo_WhaleAnime = null;
			}
			if( null != m_Demo_WhaleObject )
			{
				for( int i=0; i<m_Demo_WhaleObject.Length; ++i )
				{
					Object.Destroy( m_Demo_WhaleObject[i] );
					m_Demo_WhaleObject[i] = null;
				}
			}
			m_Demo_WhaleMtnName = null;
			m_Demo_WhaleMtnID   = eWhaleMotion.None;
			m_Demo_WhaleType    = eWhaleType.None;

			// Destroying the old demo object also removes the Camera Revert node parented under
			// it.
			if( null != m_Demo_Anime )
			{
				Object.Destroy( m_Demo_Anime.gameObject );
				m_Demo_Anime = null;
			}
			GameObject obj = Object.Instantiate( Prefab_DemoAnime[m_Demo_Idx] ) as GameObject;
			m_Demo_Anime = obj.GetComponentInChildren( typeof(Animation) ) as Animation;
			m_Demo_Anime.Play( m_Demo_Anime.clip.name );
			// The speed table is indexed like Prefab_DemoAnime, so both arrays need the same
			// length.
			m_Demo_Anime[m_Demo_Anime.clip.name].speed = Speed_DemoAnime[m_Demo_Idx];

			m_Attach_Camera = Utility.SearchChild( obj, "DemoCam" );

			// Wposi2 may be absent, and then only one whale is spawned below.
			m_Attach_Whale = new GameObject[2];
			m_Attach_Whale[0] = Utility.SearchChild( obj, "Wposi1" );
			m_Attach_Whale[1] = Utility.SearchChild( obj, "Wposi2" );

			m_Attach_CameraRev = new GameObject("Camera Revert");
			m_Attach_CameraRev.transform.parent        = m_Attach_Camera.transform;
			m_Attach_CameraRev.transform.localPosition = Vector3.zero;
			m_Attach_CameraRev.transform.localRotation = Quaternion.Euler(0, 180, 0);
			m_Attach_CameraRev.transform.localScale    = Vector3.one;

			DemoDB.AttachSet[] attach_set = DemoDB.GetAttachSet( m_Demo_Idx );
			
			if( null != attach_set )
			{
				// 最終的に表示対象とするモデルと行動の取得
				int[] candidate_table = new int[attach_set.Length];
				int candidate_num = 0;
				// A set becomes a candidate if its whale type is among the loaded ones, or by a 30
				// percent draw repeated once per loaded type. A set picked only by chance may name
				// a type that is not loaded. In that case the loop below finds no match, and the
				// demo plays without whales.
				for( int i=0; i<attach_set.Length; ++i )
				{
					for( int k=0; k<m_Whale_Num; ++k )
					{
						if( attach_set[i].whale_type == m_Whale_Type[k] || 0.3f > Random.value )
						{
							candidate_table[candidate_num] = i;
							candidate_num ++;
							break;
						}
					}
				}

				DemoDB.AttachSet display_set = attach_set[ candidate_table[ Random.Range(0, candidate_num) ] ];
				
				for( int k=0; k<m_Whale_Num; ++k )
				{
					if( display_set.whale_type == m_Whale_Type[k] )
					{
						// クジラの種類IDとモーションIDを取得
						m_Demo_WhaleType    = display_set.whale_type;
						m_Demo_WhaleMtnID   = display_set.whale_motion;
						m_Demo_WhaleMtnName = WhaleMotion.GetMotionName( m_Demo_WhaleMtnID );

						// グループ数を決定
						int multi = Random.Range( 1, (null != m_Attach_Whale[1])?(3):(2) );

						// オブジェクトを生成
						m_Demo_WhaleObject = new GameObject[multi];
						m_Demo_WhaleAnime  = new Animation[multi];
						m_Demo_WhaleEffect = new WhaleEffect[multi];
						for( int j=0; j<multi; ++j )
						{
							// 最大サイズでオブジェクトを配置しておく
							// 開始時にScal(0,0,0)を入れるとオブジェクトが壊れるのでギリで調整
							float whale_size = WhaleDB.GetWhaleSize_Max( display_set.whale_type );
							// Each clone waits 100 units below the origin, stopped, until its
							// attach node triggers it.
							m_Demo_WhaleObject[j] = GameObject.Instantiate( ResourceManage.GetData(m_Whale_LoadID[k]), Vector3.down * 100.0f, Quaternion.identity ) as GameObject;
							m_Demo_WhaleAnime[j]  = m_Demo_WhaleObject[j].GetComponentInChildren( typeof(Animation) ) as Animation;
							m_Demo_WhaleAnime[j].Stop();
							m_Demo_WhaleObject[j].transform.localScale = new Vector3( whale_size, whale_size, whale_size );
							m_Demo_WhaleObject[j].SetActive(true);
							m_Demo_WhaleEffect[j] = m_Demo_WhaleObject[j].AddComponent<WhaleEffect>();
						}
						break;
					}
				}
			}

			WDebug.Log( string.Format("Demo Play [ Camera{0:00},  {1},  {2} ]", m_Demo_Idx+1, m_Demo_WhaleType.ToString(), m_Demo_WhaleMtnName) );
		}

		// The speed is reapplied every update, so changes to the speed table take effect even
		// after a demo starts.
		m_Demo_Anime[m_Demo_Anime.clip.name].speed = Speed_DemoAnime[m_Demo_Idx];

		// デモ・カメラ調整
		m_Camera.transform.position = m_Attach_CameraRev.transform.position;
		m_Camera.transform.rotation = m_Attach_CameraRev.transform.rotation;
		m_Camera.fieldOfView = m_Attach_Camera.transform.localScale.x;

		// クジラ
		if( null != m_Demo_WhaleObject && null != m_Demo_WhaleAnime )
		{
			for( int j=0; j<m_Demo_WhaleAnime.Length; ++j )
			{
				if( null != m_Demo_WhaleAnime[j] )
				{
					if( false == m_Demo_WhaleAnime[j].isPlaying )
					{
						// The attach node's animated X scale acts as a trigger. At 0.1 or more, a
						// stopped whale plays its motion together with the matching effect.
						if( 0.1f <= m_Attach_Whale[j].transform.localScale.x )
						{
							// モーション
							m_Demo_WhaleAnime[j].Play( m_Demo_WhaleMtnName, PlayMode.StopAll );
							// The motion stops at its end and replays as long as the trigger scale
							// is still at least 0.1.
							m_Demo_WhaleAnime[j].wrapMode = WrapMode.Once;
							m_Demo_WhaleAnime[j][m_Demo_WhaleMtnName].speed = WhaleMotion.GetMotionSpeed( m_Demo_WhaleMtnID, false );
							m_Demo_WhaleEffect[j].Play( m_Demo_WhaleType, m_Demo_WhaleMtnID );
							m_Demo_WhaleEffect[j].speed = WhaleMotion.GetMotionSpeed( m_Demo_WhaleMtnID, false );
						}
					}

					// 姿勢
					if( m_Demo_WhaleAnime[j].isPlaying )
					{
						m_Demo_WhaleObject[j].transform.position = m_Attach_Whale[j].transform.position;
					}
					else
					{
						// A whale that is not playing is parked below the scene again. Its
						// rotation follows the attach node either way.
						m_Demo_WhaleObject[j].transform.position = Vector3.down * 100.0f;
					}
					m_Demo_WhaleObject[j].transform.rotation = m_Attach_Whale[j].transform.rotation;
				}
			}
		}
	}

	/// <summary>
	/// プレイ：終了
	/// </summary>
	private void StateExit_Play()
	{
		// Clears the current demo the same way the switch in StateExec_Play does and resets the
		// index so the next Play picks again from all prefabs. It then restores the saved camera
		// pose and drops the camera.
		if( null != m_Demo_WhaleAnime )
		{
			for( int i=0; i<m_Demo_WhaleAnime.Length; ++i )
			{
				m_Demo_WhaleAnime[i] = null;
			}
			m_Demo_WhaleAnime = null;
		}
		if( null != m_Demo_WhaleObject )
		{
			for( int i=0; i<m_Demo_WhaleObject.Length; ++i )
			{
				Object.Destroy( m_Demo_WhaleObject[i] );
				m_Demo_WhaleObject[i] = null;
			}
		}
		m_Demo_WhaleMtnName = null;
		m_Demo_WhaleMtnID   = eWhaleMotion.None;
		m_Demo_WhaleType    = eWhaleType.None;

		if( null != m_Demo_Anime )
		{
			Object.Destroy( m_Demo_Anime.gameObject );
			m_Demo_Anime = null;
		}
		m_Demo_Idx = -1;

        if( null != m_Camera )
        {
            m_Camera.transform.position = m_Backup_Pos;
            m_Camera.transform.rotation = m_Backup_Rot;
            m_Camera.fieldOfView = m_Backup_Fov;
			m_Camera = null;
        }
	}
}
