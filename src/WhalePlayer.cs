/*
 * Drives one whale: it spawns a model from a prefab (or a dummy with no model) and keeps a 2D boid
 * state whose x and y map to world X and Z. Every frame ExecAction steps through an ActionInfo
 * command list, playing one animation clip per command. Between clips it steers the whale by
 * flocking against the shared players array and writes the result back to the transform. One of
 * the InitAction overloads or InitDummy must run before ExecAction, and ExitAction destroys the
 * model. Collision pushes change the other players' positions as well as this one.
 */
using UnityEngine;
using System;


//----------------------------------------------------------
// クジラプレイヤ
//----------------------------------------------------------
[Serializable]
public class WhalePlayer
{
	/// <summary>
	/// Boid positions are held in a ring around the world origin, between this radius plus the
	/// collision radius and m_Boids_Radius_Max minus it.
	/// </summary>
	private const float m_Boids_Radius_Min = 20;
	private const float m_Boids_Radius_Max = 200;

	/// <summary>
	/// A dummy has no GameObject but still flocks and counts as a neighbour; ExecAction returns
	/// this flag.
	/// </summary>
	public bool						m_IsDummy;
	/// <summary>
	/// Regiment members always take the boid branch of ExecAction, whatever motion is playing.
	/// </summary>
	public bool						m_IsRegiment;
	public eWhaleType				m_Whale_Type = eWhaleType.None;
	public GameObject				m_Whale_Instance;
	public Transform				m_Whale_Transform;
	public Animation				m_Whale_Animation;
	public SphereCollider			m_Whale_Collider;
	public GameObject				m_Whale_Koshi;
	public GameObject				m_Whale_Sebire;
	public WhaleEffect				m_Whale_Effect;
	public float					m_Whale_Size;
	public float					m_Whale_ScnRatio;
	public bool						m_Whale_Female;
	public eCmd						m_Action_Command = eCmd.End;
	/// <summary>
	/// Counts down by Time.deltaTime; once it is below zero the current looping clip is switched to
	/// play once, so it ends. float.MaxValue means the clip has no time limit.
	/// </summary>
	public float					m_Action_Timer;
	/// <summary>
	/// Index into ActionInfo.commands of the next command to fetch.
	/// </summary>
	public int						m_Action_Step;
	public eWhaleMotion				m_Action_MtnID = eWhaleMotion.None;
	public string					m_Action_MtnName;
	public float					m_Action_IdleSec;
	/// <summary>
	/// Set when the boid hits the outer radius; the sequence then ends at the next Idle, Rise or
	/// Dive command.
	/// </summary>
	public bool						m_Action_ForceEnd;
	/// <summary>
	/// Dive pitch in degrees, reached gradually over the Dive clip.
	/// </summary>
	public float					m_Action_DiveRot;
	public Vector2					m_Boids_Position = Vector2.zero;
	public float					m_Boids_RotationY;
	public float					m_Boids_Collision;
	public float					m_Boids_Territory;
	/// <summary>
	/// Filled from km/h: 30 km/h gives 30 / 3.6 = 8.33 m/s of travel and 30 * 0.2 = 6 degrees per
	/// second of turning.
	/// </summary>
	public float					m_Boids_Speed_mps;
	public float					m_Boids_Turn_Deg;
	public float					m_Boids_Speed;

	//======================================================
	public WhalePlayer()
	{
	}

	//======================================================
	/// 初期化
	public void InitAction( eWhaleType whale_type, GameObject prefab, float scl )
	{
		// Spawned at Vector3.down; the position is overwritten further down from the boid state.
		GameObject whale = UnityEngine.Object.Instantiate( prefab, Vector3.down, Quaternion.identity ) as GameObject;

		// ローエンド向け
		if( GlobalDataManage.IsLowSpec() )
		{
			var smr = whale.GetComponentInChildren<SkinnedMeshRenderer>();
			if( null != smr )
			{
				// Renderer.materials returns an array of instanced materials, so the array must be
				// assigned back below for the shader change to stick.
				var mats = smr.materials;
				for( int i = 0; i < mats.Length; i++ ) if( "WhaleSkin" == mats[i].shader.name ) 
				{
					mats[i].shader = Shader.Find("Specular");
					mats[i].SetColor( "_SpecColor", Color.gray );
					mats[i].SetFloat( "_Shininess", 0.15f );
				}
				smr.materials = mats;
			}
		}

		m_IsDummy				= false;
		m_IsRegiment			= false;
		m_Whale_Type			= whale_type;
		m_Whale_Instance		= whale;
		m_Whale_Transform		= whale.transform;
		m_Whale_Animation		= whale.GetComponentInChildren<Animation>();
		// The collider goes on the "koshi" child, so it follows the animated body rather than the
		// root.
		m_Whale_Koshi			= Utility.SearchChild( whale, "koshi" );
		m_Whale_Sebire			= Utility.SearchChild( m_Whale_Koshi, "sebire_01" );
		m_Whale_Collider		= m_Whale_Koshi.AddComponent<SphereCollider>();
		m_Whale_Effect			= whale.AddComponent<WhaleEffect>();
		m_Whale_Size			= scl;
		m_Whale_ScnRatio		= 0;
		// Only Orca whales can be female, with a 50% chance.
		m_Whale_Female			= whale_type==eWhaleType.Orca ? (0.5f<UnityEngine.Random.value) : false;

		m_Action_Command		= eCmd.End;
		m_Action_Timer			= 0;
		m_Action_Step			= 0;
		m_Action_MtnID			= eWhaleMotion.Underwater;
		m_Action_MtnName		= WhaleMotion.GetMotionName( m_Action_MtnID );
		m_Action_IdleSec		= 0;

		// ランダムボイド要素
		m_Boids_Position		= Vector2.zero;
		// Each axis is ±30 to 60, so the start point lies 42.4 to 84.9 from the origin, e.g. (30,
		// -30) is 42.4 away.
		m_Boids_Position.x		= UnityEngine.Random.Range( 30f, 60f ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_Position.y		= UnityEngine.Random.Range( 30f, 60f ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_RotationY		= UnityEngine.Random.value * 360;
		// Collision radius is half the size and territory three times it; size 10 gives 5 and 30.
		m_Boids_Collision		= m_Whale_Size * 0.5f;
		m_Boids_Territory		= m_Whale_Size * 3;
		m_Boids_Speed_mps		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) / 3.6f;
		m_Boids_Turn_Deg		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) * 0.2f;
		m_Boids_Speed			= 0;

		m_Whale_Transform.position	= new Vector3( m_Boids_Position.x, 0, m_Boids_Position.y );
		m_Whale_Transform.rotation	= Quaternion.Euler( 0, m_Boids_RotationY, 0 );
		m_Whale_Transform.localScale = Vector3.one * scl;
		// Local radius, scaled by the transform; CheckFocus recomputes it.
		m_Whale_Collider.radius		= 0.5f;

		m_Whale_Animation.wrapMode	= WrapMode.Loop;
		m_Whale_Animation.Play( m_Action_MtnName );
		// Sample applies the first frame of the Underwater loop at once, so the model is not shown
		// unposed.
		m_Whale_Animation.Sample();

		m_Whale_Effect.Play( whale_type, m_Action_MtnID );
	}

	// クジラ同士で初期化
	public void InitAction( eWhaleType whale_type, GameObject prefab, float scl, WhalePlayer parent )
	{
		GameObject whale = UnityEngine.Object.Instantiate( prefab, Vector3.down, Quaternion.identity ) as GameObject;

		// ローエンド向け
		if( GlobalDataManage.IsLowSpec() )
		{
			var smr = whale.GetComponentInChildren<SkinnedMeshRenderer>();
			if( null != smr )
			{
				var mats = smr.materials;
				for( int i = 0; i < mats.Length; i++ ) if( "WhaleSkin" == mats[i].shader.name )
				{
					mats[i].shader = Shader.Find("Specular");
					mats[i].SetColor( "_SpecColor", Color.gray );
					mats[i].SetFloat( "_Shininess", 0.15f );
				}
				smr.materials = mats;
			}
		}

		m_IsDummy				= false;
		m_IsRegiment			= true;
		m_Whale_Type			= whale_type;
		m_Whale_Instance		= whale;
		m_Whale_Transform		= whale.transform;
		m_Whale_Animation		= whale.GetComponentInChildren<Animation>();
		m_Whale_Koshi			= Utility.SearchChild( whale, "koshi" );
		m_Whale_Sebire			= Utility.SearchChild( m_Whale_Koshi, "sebire_01" );
		m_Whale_Collider		= m_Whale_Koshi.AddComponent<SphereCollider>();
		m_Whale_Effect			= whale.AddComponent<WhaleEffect>();
		m_Whale_Size			= scl;
		m_Whale_ScnRatio		= 0;
		m_Whale_Female			= whale_type==eWhaleType.Orca ? (0.5f<UnityEngine.Random.value) : false;

		m_Action_Command		= eCmd.End;
		// Random 0 to 1 second before the first timer expiry, so members of one group leave the
		// Underwater loop at different moments.
		m_Action_Timer			= UnityEngine.Random.value;
		m_Action_Step			= 0;
		m_Action_MtnID			= eWhaleMotion.Underwater;
		m_Action_MtnName		= WhaleMotion.GetMotionName( m_Action_MtnID );
		m_Action_IdleSec		= 0;

		// ランダムボイド要素
		Vector2 offset		= parent.m_Boids_Position;
		float rotation		= parent.m_Boids_RotationY;
		float min			= parent.m_Boids_Collision * 2;
		float max			= parent.m_Boids_Territory * 1;
		m_Boids_Position	= Vector2.zero;
		m_Boids_Position.x	= offset.x + UnityEngine.Random.Range( min, max ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_Position.y	= offset.y + UnityEngine.Random.Range( min, max ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_RotationY	= rotation;
		m_Boids_Collision		= m_Whale_Size * 0.5f;
		m_Boids_Territory		= m_Whale_Size * 3;
		m_Boids_Speed_mps		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) / 3.6f;
		m_Boids_Turn_Deg		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) * 0.2f;
		m_Boids_Speed			= 0;

		m_Whale_Transform.position	= new Vector3( m_Boids_Position.x, 0, m_Boids_Position.y );
		m_Whale_Transform.rotation	= Quaternion.Euler( 0, m_Boids_RotationY, 0 );
		m_Whale_Transform.localScale = Vector3.one * scl;
		m_Whale_Collider.radius		= 0.5f;

		m_Whale_Animation.wrapMode	= WrapMode.Loop;
		m_Whale_Animation.Play( m_Action_MtnName );
		m_Whale_Animation.Sample();

		m_Whale_Effect.Play( whale_type, m_Action_MtnID );
	}

	//======================================================
	/// 初期化(ダミー
	public void InitDummy( eWhaleType whale_type, float scl )
	{
		// No model is created, so only boid fields matter; every GameObject reference stays null.
		m_IsDummy				= true;
		m_IsRegiment			= false;
		m_Whale_Type			= whale_type;
		m_Whale_Instance		= null;
		m_Whale_Transform		= null;
		m_Whale_Animation		= null;
		m_Whale_Collider		= null;
		m_Whale_Koshi			= null;
		m_Whale_Sebire			= null;
		m_Whale_Effect			= null;
		m_Whale_Size			= scl;
		m_Whale_ScnRatio		= 0;
		m_Whale_Female			= false;

		m_Action_Timer			= 0;
		m_Action_Step			= 0;
		m_Action_MtnID			= eWhaleMotion.Underwater;
		m_Action_MtnName		= null;
		m_Action_IdleSec		= 0;

		// ランダムボイド要素
		m_Boids_Position		= Vector2.zero;
		// Dummies start farther out than real whales: ±50 to 100 on each axis.
		m_Boids_Position.x		= UnityEngine.Random.Range( 50f, 100f ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_Position.y		= UnityEngine.Random.Range( 50f, 100f ) * (0.5f<UnityEngine.Random.value ? 1 : -1);
		m_Boids_RotationY		= UnityEngine.Random.value * 360;
		m_Boids_Collision		= m_Whale_Size * 0.5f;
		m_Boids_Territory		= m_Whale_Size * 3;
		m_Boids_Speed_mps		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) / 3.6f;
		m_Boids_Turn_Deg		= WhaleDB.GetWhaleSpeed_Kmph( m_Whale_Type ) * 0.2f;
		m_Boids_Speed			= 0;
	}

	//======================================================
	/// 群れ親
	public void InitRegimentParent()
	{
		// The heading aims at the target point (territory.y, territory.x), where territory is a
		// vector of length m_Boids_Territory pointing toward the origin. Example: position (40,0)
		// and territory 30 give (-30,0), swapped to (0,-30). The difference is (-40,-30), so the
		// heading is atan2(-40,-30) = -126.87 degrees.
		m_IsRegiment = true;
		var dist = new Vector2(0,0) - m_Boids_Position;
		dist = dist.normalized * m_Boids_Territory;
		var p2 = new Vector2( dist.y, dist.x );
		dist = p2 - m_Boids_Position;
		m_Boids_RotationY = Mathf.Atan2( dist.x, dist.y ) * Mathf.Rad2Deg;
	}

	//======================================================
	/// 退場
	public void ExitAction()
	{
		// The dummy and regiment flags are left as they are; the next Init call sets them.
		m_Whale_Type			= eWhaleType.None;
		m_Whale_Animation		= null;
		m_Whale_Collider		= null;
		m_Whale_Koshi			= null;
		m_Whale_Sebire			= null;
		m_Whale_Effect			= null;
		m_Whale_Size			= 0;
		m_Whale_ScnRatio		= 0;
		m_Whale_Female			= false;

		m_Action_Timer			= 0;
		m_Action_Step			= 0;
		m_Action_MtnID			= eWhaleMotion.None;
		m_Action_MtnName		= null;
		m_Action_IdleSec		= 0;

		m_Boids_Position		= Vector2.zero;
		m_Boids_RotationY		= 0;
		m_Boids_Collision		= 0;
		m_Boids_Territory		= 0;
		m_Boids_Speed_mps		= 0;
		m_Boids_Turn_Deg		= 0;
		m_Boids_Speed			= 0;

		if( null != m_Whale_Instance ) 
		{
			// Object.Destroy is deferred to the end of the frame, so the fields are cleared first.
			UnityEngine.Object.Destroy( m_Whale_Instance );
		}
		m_Whale_Instance		= null;
	}

	//======================================================
	/// アクション実行
	public bool ExecAction( WhaleAction.ActionInfo action_info, WhalePlayer[] players )
	{
		// While paused, nothing moves and the sequence reports unfinished.
		if( 0 == Time.timeScale ) return false;

		// メスか？
		if( null!=m_Whale_Sebire && m_Whale_Female ) {
			// Narrows the m_Whale_Sebire child to 0.6 on local X for female whales; this is
			// reapplied every frame.
			m_Whale_Sebire.transform.localScale = new Vector3( 0.6f, 1, 1 );
		}

		// モーションチェンジ
		if( !m_IsDummy && null != m_Whale_Animation && null != m_Whale_Effect )
		{
			// The previous timer is kept to detect the frame on which it crosses 0.8 seconds
			// below.
			float action_timer = m_Action_Timer;
			m_Action_Timer -= Time.deltaTime;

			if( 0 > m_Action_Timer ) 
			{
				m_Whale_Animation.wrapMode = WrapMode.Once;
				// Wrapping the time into one cycle lets Once play out only the rest of that cycle
				// and then stop. Example: time 10.5 on a 4-second clip becomes 2.5, so 1.5 seconds
				// remain.
				m_Whale_Animation[m_Action_MtnName].time %= m_Whale_Animation[m_Action_MtnName].length;
			}

			// 再生終了
			if( !m_Whale_Animation.isPlaying )
			{
				// 動作データ進行
				if( m_Action_Step < action_info.commands.Length ) {
					m_Action_Command = action_info.commands[m_Action_Step];
					m_Action_Step++;
				}

				// 再生終了
				if( m_Action_Command == eCmd.End ) return true;

				// 強制終了チェック
				bool cmd_is_pos = ( m_Action_Command==eCmd.Idle || m_Action_Command==eCmd.Rise || m_Action_Command==eCmd.Dive );
				if( m_Action_ForceEnd && cmd_is_pos ) {
					m_Action_Command = eCmd.End;
					return true;
				}

				// 座標を保存
				if( !cmd_is_pos )
				{
					Vector3 pos = m_Whale_Koshi.transform.position;
					pos.y = 0;
					m_Whale_Transform.position = pos;
					m_Boids_Position.x = pos.x;
					m_Boids_Position.y = pos.z;
				}

				// 回転を保存
				m_Whale_Transform.rotation = Quaternion.Euler( 0, m_Boids_RotationY, 0 );

				// 次の動作を再生
				m_Action_MtnID = WhaleMotion.LotActionCommand( m_Whale_Type, m_Action_Command );
				m_Action_MtnName = WhaleMotion.GetMotionName( m_Action_MtnID );
				// Clips that play once run to their natural end; only the Idle and Underwater
				// branches below set a finite time.
				m_Action_Timer = float.MaxValue;
				m_Whale_Animation.Stop();
				m_Whale_Animation.Play( m_Action_MtnName );

				// 単発再生設定
				m_Whale_Animation.wrapMode = WrapMode.Once;

				// 放置モーション?
				if( eWhaleMotion.Idle == m_Action_MtnID ) {	
					m_Whale_Animation.wrapMode = WrapMode.Loop;
					m_Action_Timer = UnityEngine.Random.Range( 8f, 16f );
				}
				// 潜水モーション?
				else if( m_Action_MtnID == eWhaleMotion.Underwater ) {
					m_Whale_Animation.wrapMode = WrapMode.Loop;
					// Time under water grows with size, for sizes 0 to 50. Size 10: 1 - 0.8^1.5 =
					// 0.2845, times 15 gives 4.27 s, and the wait is drawn from 4.27 to 6.4 s.
					// Size 50 gives 15 s.
					float uw_sec = ( 1 - Mathf.Pow(1 - m_Whale_Size/50, 1.5f) ) * 15;
					m_Action_Timer = UnityEngine.Random.Range( uw_sec, uw_sec * 1.5f );
				}
				// 潜る?
				else if( eWhaleMotion.Dive == m_Action_MtnID ) {
					m_Action_DiveRot = GetDiveRot();
				}

				// 通常再生速度
				SetMotionSpeed_Normal();

				// エフェクト
				m_Whale_Effect.Stop();
				m_Whale_Effect.Play( m_Whale_Type, m_Action_MtnID );

				// 無操作時間
				m_Action_IdleSec = 0;
			}
			// 再生中
			else
			{
				// 再生時間を強制終了
				if( m_Action_ForceEnd && eCmd.Idle == m_Action_Command ) {
					// Zero here becomes negative on the next frame, which ends the idle loop after
					// its current cycle.
					m_Action_Timer = 0;
				}

				// アクション命令
				if( 0.8f<action_timer && 0.8f>=m_Action_Timer ) {
					// m_Action_Step already points at the command that will run next.
					int next_act_step = m_Action_Step;
					if(  next_act_step < action_info.commands.Length ) {
						var next_action_cmd = action_info.commands[next_act_step];
						if(   next_action_cmd != eCmd.End   && next_action_cmd != eCmd.Under  ) {
							DirVoice();
						}
					}
				}
			}
		}

		// ランダムボイド要素
		if( m_IsDummy 
		||  m_IsRegiment 
		||  m_Action_MtnID==eWhaleMotion.Idle 
		||  m_Action_MtnID==eWhaleMotion.Rise 
		||  m_Action_MtnID==eWhaleMotion.Dive 
		||  m_Action_MtnID==eWhaleMotion.Swim 
		||  m_Action_MtnID==eWhaleMotion.Porpoise 
		||  m_Action_MtnID==eWhaleMotion.Underwater ) 
		{
			bool stop_by_territory = ExecBoids( players );

			if( null != m_Whale_Transform )
			{
				// Only ever switches the flag on; it is never cleared here.
				if( !m_Action_ForceEnd ) m_Action_ForceEnd = stop_by_territory;
				float dive_rot = 0;
				// Pitch rises from 0 to m_Action_DiveRot as the clip plays: 30 degrees at
				// normalizedTime 0.5 gives 15.
				if( m_Action_MtnID == eWhaleMotion.Dive ) dive_rot = m_Action_DiveRot * Mathf.Clamp01(m_Whale_Animation[m_Action_MtnName].normalizedTime);
				m_Whale_Transform.position	= new Vector3( m_Boids_Position.x, 0, m_Boids_Position.y );
				m_Whale_Transform.rotation	= Quaternion.Euler( dive_rot, m_Boids_RotationY, 0 );
			}
		}
		else
		{
			CheckCollision( players );
			if( null != m_Whale_Transform )
			{
				m_Whale_Transform.position	= new Vector3( m_Boids_Position.x, 0, m_Boids_Position.y );
			}
		}

		// Real whales return false while the sequence is running; dummies always return true.
		return m_IsDummy;
	}

	//======================================================
	/// ボイド計算
	private bool ExecBoids( WhalePlayer[] players )
	{
		// True only when the position had to be pulled back inside the outer radius.
		bool ret = false;

		// 最近倍目標を検索
		float tmp = 0;
		float near_dist = float.MaxValue;
		WhalePlayer near_boid = null;
		Vector2 accum_pos = Vector2.zero;
		int accum_num = 0;
		// Dummies are included in the nearest-neighbour search and the group centre.
		foreach( var whale_player in players ) if( this != whale_player )
		{
			tmp = Vector2.Distance( m_Boids_Position, whale_player.m_Boids_Position );
			if( near_dist > tmp ) {
				near_dist = tmp;
				near_boid = whale_player;
			}
			accum_pos += whale_player.m_Boids_Position;
			accum_num += 1;
		}

		// 計算に使えない場合
		if( 0>=accum_num ) { 
			WDebug.LogError( "boids num is " + accum_num );
			return ret; 
		}
		if( near_boid == null ) { 
			WDebug.LogError( "Boids near object is null" );
			return ret; 
		}

		// 群れ目標
		Vector2 group_pos = accum_pos / accum_num;

		// 角度を決める
		float follow_yaw = m_Boids_RotationY;

		// Sums about four unit vectors with equal weight: move away from the nearest boid (only
		// inside territory), match its heading, head for the group centre, and a random direction.
		Vector2 sum_vec = Vector2.zero;

		// 近すぎたら離れる
		if( m_Boids_Territory > near_dist ) {
			sum_vec += ( m_Boids_Position - near_boid.m_Boids_Position ).normalized;
		}

		// 周りに合わせる
		sum_vec.x += Mathf.Sin( near_boid.m_Boids_RotationY * Mathf.Deg2Rad ) ;
		sum_vec.y += Mathf.Cos( near_boid.m_Boids_RotationY * Mathf.Deg2Rad ) ;

		// 集まる
		sum_vec += ( group_pos - m_Boids_Position ).normalized;

		// ランダム要素
		float randam_yaw = UnityEngine.Random.value * 2 * Mathf.PI;
		sum_vec.x += Mathf.Sin( randam_yaw ) ;
		sum_vec.y += Mathf.Cos( randam_yaw ) ;

		// 角度計算
		follow_yaw = Mathf.Atan2( sum_vec.x, sum_vec.y ) * Mathf.Rad2Deg;

		// 移動距離と回頭値を計算
		float dist = m_Boids_Speed_mps * Time.deltaTime;
		float diff = m_Boids_Turn_Deg * Time.deltaTime;

		// リズム中は遅くしておく
		if( m_Action_Command != eCmd.Under ) {
			dist *= 0.5f;
			diff *= 0.5f;
		}

		// 回頭
		m_Boids_RotationY = Utility.ApproachAngDeg( m_Boids_RotationY, follow_yaw, diff );

		// ベクトル分移動する
		m_Boids_Position.x += Mathf.Sin( m_Boids_RotationY * Mathf.Deg2Rad ) * dist;
		m_Boids_Position.y += Mathf.Cos( m_Boids_RotationY * Mathf.Deg2Rad ) * dist;

		// 他のクジラとの衝突判定
		if( !m_IsDummy ) {
			foreach( var whale_player in players ) if( this!=whale_player && !whale_player.m_IsDummy )
			{
				Vector3	pos_a = (Vector3)m_Boids_Position;
				float	col_a = m_Boids_Collision;
				Vector3	pos_b = (Vector3)whale_player.m_Boids_Position;
				float	col_b = whale_player.m_Boids_Collision;
				Vector2	dist_ab = (Vector2)( pos_a - pos_b );
				float	dist_ab_sq = dist_ab.sqrMagnitude;
				float	col_sq = ( col_a + col_b ) * ( col_a + col_b );
				if( col_sq >= dist_ab_sq ) {
					dist_ab = dist_ab.normalized * Mathf.Sqrt( col_sq - dist_ab_sq ) * 0.5f;
					m_Boids_Position		+= dist_ab;
					whale_player.m_Boids_Position-= dist_ab;
				}
			}
		}

		// 制限距離に入るように調整する
		tmp = m_Boids_Position.magnitude;
		float min_r = m_Boids_Radius_Min + m_Boids_Collision;
		float max_r = m_Boids_Radius_Max - m_Boids_Collision;
		if		( min_r > tmp ) {
			m_Boids_Position += m_Boids_Position.normalized * ( min_r - tmp ); 
		}
		else if	( max_r < tmp ) {
			ret = true;
			m_Boids_Position += m_Boids_Position.normalized * ( max_r - tmp ); 
		}

		return ret;
	}

	//======================================================
	/// 衝突判定
	public void CheckCollision( WhalePlayer[] players )
	{
		// Same overlap push as in ExecBoids, used while a clip moves the whale on its own. The
		// order of players matters because each push also moves the other whale.
		if( m_IsDummy ) return;

		foreach( var whale_player in players ) if( this!=whale_player && !whale_player.m_IsDummy )
		{
			Vector2	pos_a = m_Boids_Position;
			float	col_a = m_Boids_Collision;
			Vector2	pos_b = whale_player.m_Boids_Position;
			float	col_b = whale_player.m_Boids_Collision;
			Vector2	dist_ab = pos_a - pos_b;
			float	dist_ab_sq = dist_ab.sqrMagnitude;
			float	col_sq = ( col_a + col_b ) * ( col_a + col_b );
			if( col_sq >= dist_ab_sq ) {
				dist_ab = dist_ab.normalized * Mathf.Sqrt( col_sq - dist_ab_sq ) * 0.5f;
				m_Boids_Position += dist_ab;
				whale_player.m_Boids_Position -= dist_ab;
			}
		}
	}

	//======================================================
	/// 射線に接触するか
	public bool CheckFocus( Ray cam_ray )
	{
		// Focus cannot land while the command is Under.
		if( null!=m_Whale_Collider && eCmd.Under!=m_Action_Command )
		{
			// サイズから当たり判定を決める
			float col_size = m_Whale_Collider.transform.position.magnitude / 75;
			if( 10 > m_Whale_Collider.transform.lossyScale.y ) col_size *= 2;
			m_Whale_Collider.radius = Mathf.Max( 0.5f, col_size );

			RaycastHit whale_hit;
			// Tests only this whale's collider, up to 1000 units.
			if( m_Whale_Collider.Raycast( cam_ray, out whale_hit, 1000f ) ) {
				return true;
			}
		}
		return false;
	}

	//======================================================
	/// 条件を満たしているか
	public bool CheckTimingEnd()
	{
		if( null != m_Whale_Animation ) 
		{		
			// True once the current clip passes the WhaleTiming threshold for this type and
			// motion; without an animation this is always true.
			return m_Whale_Animation[m_Action_MtnName].time > WhaleTiming.GetTimingEnd( m_Whale_Type, m_Action_MtnID );
		}
		return true;
	}

	//======================================================
	// アニメーションの再生が終わったかどうか
	public bool CheckAnimeEnd()
	{
		if( null != m_Whale_Animation ) 
		{		
		// True once the clip has stopped, or when there is no animation.
		return m_Whale_Animation.isPlaying == false;
	}
	return true;
	}
	
	//======================================================
	/// 座標を取得
	public Vector3 GetPosition()
	{
		// Dummies have no koshi and report zero.
		return null!=m_Whale_Koshi ? m_Whale_Koshi.transform.position : Vector3.zero;
	}

	//======================================================
	/// スケールを取得
	public Vector3 GetScale()
	{
		return null!=m_Whale_Koshi ? m_Whale_Koshi.transform.localScale : Vector3.zero;
	}

	//======================================================
	/// モーションスピードを早く
	public void SetMotionSpeed_Zoom()
	{
		if( null!=m_Whale_Animation || null!=m_Action_MtnName ) 
		{
			// Uses the zoom speed from WhaleMotion for both the clip and the effect.
			float speed = WhaleMotion.GetMotionSpeed( m_Action_MtnID, true );
			m_Whale_Animation[m_Action_MtnName].speed = speed;
			m_Whale_Effect.speed = speed;
		}
	}
	
	//======================================================
	/// モーションスピードを戻す
	public void SetMotionSpeed_Normal()
	{
		if( null!=m_Whale_Animation || null!=m_Action_MtnName ) 
		{
			// Called for every new clip in ExecAction.
			float speed = WhaleMotion.GetMotionSpeed( m_Action_MtnID, false );
			m_Whale_Animation[m_Action_MtnName].speed = speed;
			m_Whale_Effect.speed = speed;
		}
	}

	//======================================================
	/// 潮吹きタイミング
	public WhaleManage.eRank GetBlowTimingRank()
	{
		float blow_timing = m_Whale_Effect.GetBlowTime();
		if( blow_timing > 0 ) 
		{
			// Rank comes from the distance of the blow time to 0.5, halved and squared: 0.2 gives
			// (0.3 / 2)² = 0.0225, which is rank C. S needs a blow time of at least 2.232, and 0
			// or less gives D.
			float T = Mathf.Abs( 0.5f - blow_timing );
			float rank_f = T / 2;
			rank_f *= rank_f;
			if     ( 0.75f<=rank_f ) return WhaleManage.eRank.S;
			else if( 0.50f<=rank_f ) return WhaleManage.eRank.A;
			else if( 0.25f<=rank_f ) return WhaleManage.eRank.B;
			else if( 0.00f<=rank_f ) return WhaleManage.eRank.C;		
		}
		return WhaleManage.eRank.D;		
	}

	//=============================================================
	/// 方向と啼声
	void DirVoice()
	{
		Vector3 pos = m_Whale_Transform.position;
		Camera cam = GlobalDataManage.Camera;
		// The voice plays only when the whale's direction from the origin points away from the
		// camera's forward.
		if( 0 > Vector3.Dot( cam.transform.forward, pos.normalized ) ) 
		{
			int dir = (int)Utility.NormalizeAngDeg(Mathf.Atan2( pos.x, pos.z ) * Mathf.Rad2Deg);
			// The yaw is split into 30-degree sectors centred on multiples of 30: 100 gives 115 /
			// 30 = 3, and 350 gives 12.
			SoundManage.PlayDir( ((dir%360)+15)/30 );
		}
	}

	//======================================================
	/// 潜る回転を計算
	private float GetDiveRot()
	{
		switch( m_Whale_Type )
		{
		case eWhaleType.Sperm:
		case eWhaleType.Mink:
		case eWhaleType.Bowhead:
		case eWhaleType.Sei:
		case eWhaleType.Gray:
		case eWhaleType.Southernright:
		case eWhaleType.Fin:
		case eWhaleType.Bryde:
		case eWhaleType.Blue:
		case eWhaleType.Humpback:
			// Integer Range excludes 5, so the listed types pitch 0, 10, 20, 30 or 40 degrees, and
			// other types stay level.
			return UnityEngine.Random.Range( 0, 5 ) * 10;
		}
		return 0;
	}

}
