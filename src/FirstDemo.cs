/*
 * Runs an intro sequence as a three-state machine. Standby waits for a humpback whale model to
 * load. Play runs a camera animation prefab, makes the whale play a supplied clip and spawns timed
 * effects on whale nodes. End unloads the model and fades the screen in. A camera must be given
 * through Play before the Play state first executes, or the sequence goes straight to End. Leaving
 * Play destroys the spawned objects and restores the camera pose saved on entry.
 */
using UnityEngine;

public class FirstDemo : StateBehaviour
{
	enum eState
	{
		Standby = 0,
		Play,
		End,
	}

    public GameObject		Prefab_Demo;
	public AnimationClip	Prefab_Motion;
	
	private Camera			m_Camera;
	private bool			m_FlashFade = false;
	private int				m_LoadID    = -1;
	private Animation		m_Demo_Anime     = null;
	private GameObject		m_Attach_Camera  = null;
	private GameObject		m_Attach_CameraRev = null;
	private GameObject		m_Whale_Object   = null;
	private Animation		m_Whale_Anime    = null;
	private Vector3			m_Backup_Pos = Vector3.zero;
	private Quaternion		m_Backup_Rot = new Quaternion( 0,0,0,0 );
	private float			m_Backup_Fov = 0f;

	private EffectDB.EffectInfo[]	m_Effect_Info = null;
	private GameObject[]			m_Effect_Node = null;
	private int[]					m_Effect_Inst = null;
	private float					m_Effect_Frame = 0f;

    // ---------------------------------------
    public void Play( Camera cam )
    {
		m_Camera = cam;
    }

	/// <summary>
	/// m_Status is the state index kept by the base state machine. End has no exec or exit
	/// function, and nothing here leaves it, so once this is true it stays true.
	/// </summary>
	public bool IsEnd() { return (int)eState.End == m_Status; }

    // ---------------------------------------
    void Start()
    {
		SetStateFuncs( new StateFuncs[]{
			new StateFuncs( (int)eState.Standby, StateInit_Standby, StateExec_Standby, null        ),
			new StateFuncs( (int)eState.Play,    StateInit_Play, StateExec_Play, StateExit_Play ),
			new StateFuncs( (int)eState.End,     StateInit_End, null, null                      ),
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
		m_LoadID = ResourceManage.Load( "Whale/" + WhaleDB.GetWhaleName(eWhaleType.Humpback)+"HD" );
	}

	/// <summary>
	/// スタンドバイ：実行
	/// </summary>
	private void StateExec_Standby()
	{
		// An ID of -1 is treated as nothing to wait for. Otherwise this waits until the loaded
		// data is available.
		if( m_LoadID != -1 )
		{
			if( null == ResourceManage.GetData(m_LoadID) ) return;
		}

		ChangeState( (int)eState.Play );
	}

	/// <summary>
	/// プレイ：初期化
	/// </summary>
    private void StateInit_Play()
    {
        // The pose is saved only if a camera was given before this state began.
        if( null != m_Camera )
        {
            m_Backup_Pos = m_Camera.transform.position;
            m_Backup_Rot = m_Camera.transform.rotation;
            m_Backup_Fov = m_Camera.fieldOfView;
        }

        GameObject obj = Object.Instantiate(Prefab_Demo) as GameObject;
        m_Demo_Anime       = obj.GetComponentInChildren(typeof(Animation)) as Animation;
        m_Demo_Anime.Play( m_Demo_Anime.clip.name );

        m_Attach_Camera    = Utility.SearchChild( obj, "DemoCam" );
        m_Attach_CameraRev = new GameObject("Camera Revert");
        m_Attach_CameraRev.transform.parent        = m_Attach_Camera.transform;
        m_Attach_CameraRev.transform.localPosition = Vector3.zero;
        m_Attach_CameraRev.transform.localRotation = Quaternion.Euler(0, 180, 0);
        m_Attach_CameraRev.transform.localScale    = Vector3.one;

		m_Whale_Object   = Object.Instantiate(ResourceManage.GetData(m_LoadID), Vector3.zero, Quaternion.identity) as GameObject;
		m_Whale_Object.transform.localScale = Vector3.one;
		m_Whale_Anime  = m_Whale_Object.GetComponentInChildren(typeof(Animation)) as Animation;
		// The model's own animation is stopped, and the supplied clip is added under the name
		// "demo" and played in its place.
		m_Whale_Anime.Stop();
		m_Whale_Anime.AddClip( Prefab_Motion, "demo" );
		m_Whale_Anime.Play( "demo" );

		// エフェクト
		m_Effect_Inst = new int[3]{ -1, -1, -1 };
		// Each entry pairs a whale effect with frame numbers and a node name on the whale. The
		// three per-slot arrays share this index, and -1 in m_Effect_Inst means no live effect.
		m_Effect_Info = new EffectDB.EffectInfo[3]{
			new EffectDB.EffectInfo( eWhaleMotion.None, eWhaleEffect.Splash,    217, -1, "koshi",     true,  false ),
			new EffectDB.EffectInfo( eWhaleMotion.None, eWhaleEffect.Spayhop,   105, -1, "Reference", true,  false ),
			new EffectDB.EffectInfo( eWhaleMotion.None, eWhaleEffect.JumpBody,  109, 210, "ago",       false, true ),
		};
		m_Effect_Node = new GameObject[3]{ null, null, null };

        m_FlashFade = false;
	}

	/// <summary>
	/// プレイ：実行
	/// </summary>
	private void StateExec_Play()
	{
        if( null == m_Camera )
		{
			ChangeState( (int)eState.End );
			return;
		}
        if( m_FlashFade && Fader.IsEnd() )
		{
			ChangeState( (int)eState.End );
			return;
		}

        m_Camera.transform.position = m_Attach_CameraRev.transform.position;
        m_Camera.transform.rotation = m_Attach_CameraRev.transform.rotation;
        m_Camera.fieldOfView = m_Attach_Camera.transform.localScale.x;
		AnimationState state = m_Demo_Anime[m_Demo_Anime.clip.name];
		// Clip time becomes frames at 30 per second, so 3.5 seconds is frame 105.
		float now_frame = state.time * 30.0f;
		for( int i=0; i<m_Effect_Info.Length; ++i )
		{
			if( false == EffectManage.CheckAlive( m_Effect_Inst[i] ) )
			{
				m_Effect_Inst[i] = -1;

				// An effect starts only when its start frame was crossed during this update. With
				// a previous frame of 104.6 and a current frame of 105.4, a start frame of 105
				// fires. Later updates lie past that frame, so the effect is not restarted when it
				// dies.
				if( m_Effect_Frame <= m_Effect_Info[i].start_frame && m_Effect_Info[i].start_frame < now_frame )
				{
					m_Effect_Node[i] = Utility.SearchChild( m_Whale_Object, m_Effect_Info[i].node_name );
					if( null != m_Effect_Node[i] )
					{
						eWhaleEffect effect_id = m_Effect_Info[i].effect_id;
						m_Effect_Inst[i] = EffectManage.CreateEffect( effect_id );
						Vector3 pos = m_Effect_Node[i].transform.position;
						// Water effects are put at height 0. Only the whale's yaw is kept, so the
						// effect turns with the whale but stays level.
						if( m_Effect_Info[i].is_water ) pos.y = 0.0f;
						// クジラの向きを反映
						Vector3 angle = m_Whale_Object.transform.eulerAngles;
						angle.x = 0;
						angle.z = 0;
						EffectManage.SetTransform( m_Effect_Inst[i], pos, angle, m_Effect_Node[i].transform.lossyScale );
						// SEの再生は、エフェクトを生成したタイミングで再生する
						if( effect_id == eWhaleEffect.Splash ) SoundManage.Play3D( m_Whale_Object, SoundManage.e3D.Whale_Splash_L );
					}
				}
			}
			else
			{
				// 追従作成
				if( m_Whale_Anime.isPlaying && m_Effect_Info[i].is_follow )
				{
					Vector3 pos = m_Effect_Node[i].transform.position;
					if( m_Effect_Info[i].is_water ) pos.y = 0.0f;
					// クジラの向きを反映
					Vector3 angle = m_Whale_Object.transform.eulerAngles;
					angle.x = 0;
					angle.z = 0;
					EffectManage.SetTransform( m_Effect_Inst[i], pos, angle, m_Effect_Node[i].transform.lossyScale );
				}

				// A positive end frame deletes the effect when it is crossed in the same way.
				// Otherwise the effect runs until EffectManage reports it dead.
				if( 0 < m_Effect_Info[i].end_frame && m_Effect_Frame <= m_Effect_Info[i].end_frame && m_Effect_Info[i].end_frame < now_frame )
				{
					EffectManage.DeleteEffect( m_Effect_Inst[i] );
					m_Effect_Inst[i] = -1;
				}
			}
		}
		// Each update's frame window starts where the previous one ended.
		m_Effect_Frame = now_frame;

		// Within 0.2 seconds of the clip's length, a 0.1-second fade-out starts. The check at the
		// top then waits for the fader before switching to End.
		if( false == m_FlashFade && state.length - 0.2f < state.time )
        {
            Fader.SetFadeOut( 0.1f );
            m_FlashFade = true;
        }
    }

	/// <summary>
	/// プレイ：終了
	/// </summary>
	private void StateExit_Play()
	{
		// Destroys the spawned objects and clears their fields. It then gives the camera the pose
		// saved in StateInit_Play and drops it, so nothing here moves the camera after the
		// sequence.
		m_Whale_Anime = null;
		if( null != m_Whale_Object )
		{
			Object.Destroy( m_Whale_Object );
			m_Whale_Object = null;
		}

        if( null != m_Attach_CameraRev )
        {
            Object.Destroy( m_Attach_CameraRev );
            m_Attach_CameraRev = null;
        }
		m_Attach_Camera = null;
		if( null != m_Demo_Anime )
		{
			Object.Destroy( m_Demo_Anime.gameObject );
			m_Demo_Anime = null;
		}

        if( null != m_Camera )
        {
            m_Camera.transform.position = m_Backup_Pos;
            m_Camera.transform.rotation = m_Backup_Rot;
            m_Camera.fieldOfView = m_Backup_Fov;
			m_Camera = null;
        }
	}

	/// <summary>
	/// エンド：初期化
	/// </summary>
	private void StateInit_End()
	{
		// Releases the loaded model and starts a 0.2-second fade-in after the fade-out from Play.
		m_Whale_Anime = null;
		Object.Destroy( m_Whale_Object );
		ResourceManage.Unload( m_LoadID );
		m_LoadID = -1;

		Fader.SetFadeIn( 0.2f );
	}
}
