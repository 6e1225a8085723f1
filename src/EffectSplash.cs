/*
 * Shoots particles outward and upward from a ring around the object, lets them fall under gravity,
 * and blends their scale and colour from start to end values over each life. Each particle begins
 * with a negative life timer, so releases are staggered over the delay range. With m_Loop set,
 * particles that outlive their life are rebuilt with a new delay. UpdateParticle builds a parent
 * matrix from the follow, billboard and scale options before pushing the array to ParticleManage.
 */
using UnityEngine;

public class EffectSplash : EffectBase
{
	public enum		eCurveType
	{
		Liner,
		Exp,
		Exp2,
		Pow2,
		Pow4,
		SCurve,
		Exp4,
	};

	public float	m_BaseSpeed = 1.0f;				//!< ベース再生スピード
	public Vector3	m_BaseScale = Vector3.one;		//!< ベース再生スケール
	public int		m_MaxParticleNum = 16;			//!< 最大発生数
	public float	m_Gravity = 0.98f;				//!< 引力
	public float	m_PrewarmTime;					//!< 計算済み時間
	public bool		m_Billboard = true;				//!< カメラに対して正面か？
	public bool		m_Follow;						//!< Effectの親にくっつけ続けるか

	public bool		m_FollowScaleLocal;				//!< ローカルスケール

	public float	m_LifeTimeMin = 5.0f;			//!< パーティクルの生存時間 最小
	public float	m_LifeTimeMax = 5.0f;			//!< パーティクルの生存時間 最大
	public bool		m_Loop;							//!< ループ再生するか
	public float	m_DelayTimeMin;					//!< パーティクル発生遅延 最小
	public float	m_DelayTimeMax = 1.0f;			//!< パーティクル発生遅延 最大
	public float	m_StartScaleMin;				//!< スプライトスケール開始値 最小
	public float	m_StartScaleMax = 1.0f;			//!< スプライトスケール開始値 最大
	public float	m_EndScaleMin = 2.0f;			//!< スプライトスケール終了値 最小
	public float	m_EndScaleMax = 3.0f;			//!< スプライトスケール終了値 最大
	public float	m_StartRadiusMin;				//!< 発生半径 最小値
	public float	m_StartRadiusMax = 1.0f;		//!< 発生半径 最大値
	public Color	m_StartColor = Color.white;		//!< スプライト色 開始値
	public Color	m_EndColor = Color.clear;		//!< スプライト色 終了値
	public float	m_VelocityMin = 10.0f;			//!< 射出速度 最小値
	public float	m_VelocityMax = 20.0f;			//!< 射出速度 最大値
	public float	m_EmissiveAngleMin = -90.0f;	//!< 射出角度 最小値
	public float	m_EmissiveAngleMax = 90.0f;		//!< 射出角度 最大値

	public eSpriteType		m_SpriteType;			//!< スプライト生成タイプ

	public eCurveType		m_ScaleCurveType;		//!< スケール変更カーブタイプ

	public bool				m_UVRandomRotate;		//!< UV 90°単位ローテート
	public Material			m_BaseMaterial;			//!< 基本マテリアル

	private Camera	m_Camera;

	private int		m_ParticleNum;					//!< パーティクル数
	private ParticleInfo[]	m_ParticleInst;			//!< パーティクル情報
	private int		m_ParticleNo = -1;				//!< パーティクル登録番号
	/// <summary>
	/// This integer step index cycles from 0 to m_ParticleNum - 1 as particles are built, which
	/// spreads their delays.
	/// </summary>
	private int		m_DelayCounter;					//!< パーティクル発生 遅延時間カウンタ
	private float	m_Timer;						//!< タイマー

	public override void Kill()
	{
		m_Loop = false;
	}

	public override bool IsEnd()
	{
		// ループ再生中と開始（Start）前は終わらない
		if (m_Loop || m_ParticleInst == null)
		{
			return false;
		}

		foreach(ParticleInfo info in m_ParticleInst)
		{
			if (!info.IsEnd())
			{
				return false;
			}
		}

		return true;
	}

	public override void Speed(float speed)
	{
		m_BaseSpeed = speed;
	}

	public override float GetTime()
	{
		return m_Timer;
	}

	void Start()
	{
		m_Camera = GlobalDataManage.Camera;

		// 低スペック端末なら数を減らす
		if (GlobalDataManage.IsLowSpec())
		{
			m_MaxParticleNum = Mathf.Max(1, m_MaxParticleNum / 4);
		}

		CreateParticle();
		for (int cnt = 0;cnt < m_ParticleNum;++cnt)
		{
			// Prewarm only advances the timers, so particles with a shorter delay start already
			// active. Positions are not moved forward for that time.
			m_ParticleInst[cnt].m_LifeTimer += m_PrewarmTime;
		}
		UpdateParticle(0.0f);
	}

	void OnDestroy()
	{
		if (m_ParticleNo != -1)
		{
			ParticleManage.DeleteParticle(m_ParticleNo);
		}
	}

	void Update()
	{
		float	delta_time = Time.deltaTime * m_BaseSpeed;

		if (delta_time <= float.Epsilon)
		{
			return;
		}

		UpdateParticle(delta_time);
	}

	//! パーティクル生成
	void CreateParticle()
	{
		m_ParticleNum = m_MaxParticleNum;
		m_ParticleInst = new ParticleInfo[m_ParticleNum];

		m_Timer = 0.0f;

		if (m_ParticleInst != null)
		{
			for (int cnt = 0;cnt < m_ParticleNum;++cnt)
			{
				m_ParticleInst[cnt] = CreateParticleInfo();
			}

			m_ParticleNo = ParticleManage.CreateParticle(this.gameObject, m_ParticleNum, m_BaseMaterial, m_UVRandomRotate);
		}
	}

	//! パーティクル情報生成
	ParticleInfo CreateParticleInfo()
	{
		ParticleInfo	info = new ParticleInfo();

		if (info != null)
		{
			// 位置・速度・角度
			float	direction_xz = Random.value * 2.0f * Mathf.PI;
			float	emissive_xz = Random.Range(m_StartRadiusMin, m_StartRadiusMax);
			float	emissive_velo = Random.Range(m_VelocityMin, m_VelocityMax);
			// Elevation in radians: 90 degrees sends a particle straight up at full speed, 0 sends
			// it level, and -90 sends it straight down.
			float	emissive_angle_y = Random.Range(m_EmissiveAngleMin, m_EmissiveAngleMax) * Mathf.Deg2Rad;

			// Delays are spread evenly. With a range of 0 to 1 and 16 particles, each step is
			// 0.0625 s and jitter adds up to half a step, so particle 3 waits 0.1875 to 0.21875 s.
			float	delay_time_step = (m_DelayTimeMax - m_DelayTimeMin) / (float)m_ParticleNum;
			float	delay_time_rand = delay_time_step * 0.5f;		// 0.0f - 1.0f の範囲を取るように乱数（Unityの乱数は0.0f - 1.0fの範囲だから、0->1でやってた）

			// The delay is negated so the timer counts up from minus the delay; the particle stays
			// clear until the timer crosses zero.
			info.m_LifeTimer = (m_DelayTimeMin + delay_time_step * (float)m_DelayCounter + Random.value * delay_time_rand) * -1.0f;
			info.m_LifeTime = Random.Range(m_LifeTimeMin, m_LifeTimeMax);
			info.m_StartScale = Random.Range(m_StartScaleMin, m_StartScaleMax);
			info.m_EndScale = Random.Range(m_EndScaleMin, m_EndScaleMax);
			info.m_Position = Vector3.zero;
			info.m_Position.x = Mathf.Sin(direction_xz) * emissive_xz;
			info.m_Position.z = Mathf.Cos(direction_xz) * emissive_xz;
			info.m_Rotation = Quaternion.identity;
			info.m_Scale = Vector3.one * info.m_StartScale;
			info.m_Velocity = Vector3.zero;
			info.m_Velocity.x = Mathf.Sin(direction_xz) * Mathf.Cos(emissive_angle_y) * emissive_velo;
			info.m_Velocity.y = Mathf.Sin(emissive_angle_y) * emissive_velo;
			info.m_Velocity.z = Mathf.Cos(direction_xz) * Mathf.Cos(emissive_angle_y) * emissive_velo;
			info.m_Color = m_StartColor;
			info.m_EmissivePos = Vector3.zero;

			m_DelayCounter = (m_DelayCounter + 1) % m_ParticleNum;

			return info;
		}

		return null;
	}


	//! パーティクル更新
	void UpdateParticle(float dt)
	{
		float	r;
		float	rotate_y = 0.0f;

		m_Timer += dt;

		if (m_Camera != null)
		{
			Vector3	dir = -m_Camera.transform.forward;
			rotate_y = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		}

		// パーティクル更新
		for (int cnt = 0;cnt < m_ParticleNum;++cnt)
		{
			ParticleInfo	info = m_ParticleInst[cnt];

			if (info != null)
			{
				info.m_LifeTimer += dt;

				if (info.m_LifeTimer <= 0.0f)
				{
					info.m_Color = Color.clear;
				}
				else if (info.m_LifeTimer > info.m_LifeTime)
				{
					// ループ再生なら生成し直し
					if (m_Loop)
					{
						// A rebuilt particle starts over from a ring point with a fresh negative
						// delay. Without loop, a finished particle is left as it is.
						info = CreateParticleInfo();
					}
				}
				else
				{
					// フォローしないならパーティクル位置に発生原点を保持
					if ((info.m_LifeTimer - dt <= 0.0f) && (m_Follow == false))
					{
						info.m_EmissivePos = transform.position;
					}

					r = info.m_LifeTimer / info.m_LifeTime;

					// 移動
					info.m_Velocity += Vector3.down * m_Gravity * dt;
					info.m_Position += info.m_Velocity * dt;

					if (m_Billboard)
					{
						info.m_Rotation = Quaternion.Euler(0.0f, rotate_y, 0.0f);
					}
					// スケーリング
					info.m_Scale = Vector3.one * CurveLerp(m_ScaleCurveType, info.m_StartScale, info.m_EndScale, r);
					// With local-scale follow, the object's scale is applied per particle here and
					// left out of the parent matrix below; otherwise it goes into the matrix
					// instead.
					if (m_FollowScaleLocal)
					{
						info.m_Scale.x *= this.transform.lossyScale.x;
						info.m_Scale.y *= this.transform.lossyScale.y;
						info.m_Scale.z *= this.transform.lossyScale.z;
					}
					info.m_Color = Color.Lerp(m_StartColor, m_EndColor, r);
				}

				m_ParticleInst[cnt] = info;
			}
		}

		Vector3	parent_pos   = Vector3.zero;
		Quaternion	parent_rotate = Quaternion.identity;
		Vector3	parent_scale = m_BaseScale;

		if (m_Follow)
		{
			parent_pos = transform.position;
		}
		if (m_Billboard == false)
		{
			parent_rotate = transform.rotation;
		}
		if (m_FollowScaleLocal == false)
		{
			parent_scale.x *= this.transform.lossyScale.x;
			parent_scale.y *= this.transform.lossyScale.y;
			parent_scale.z *= this.transform.lossyScale.z;
		}

		// The matrix holds position only when following, the object's rotation only when not
		// billboarding, and the base scale times the object's scale unless that scale was applied
		// per particle.
		Matrix4x4	world = Matrix4x4.TRS(parent_pos, parent_rotate, parent_scale);
		ParticleManage.UpdateParticle(m_ParticleNo, world, m_ParticleInst, m_SpriteType);
	}

	//! カーブ補間
	float CurveLerp(eCurveType curve_type, float start_val, float end_val, float r)
	{
		switch(curve_type)
		{
		// 線形補間
		case eCurveType.Liner:
			break;
		// 指数補間
		case eCurveType.Exp:
			// The exponential curves rise fast and stop short of 1. At r = 1, Exp gives 1 - e^-3 ≈
			// 0.95 and Exp2 gives about 0.9975, so the end scale is never quite reached.
			r = 1.0f - Mathf.Exp(-3.0f * r);
			break;
		case eCurveType.Exp2:
			r = 1.0f - Mathf.Exp(-6.0f * r);
			break;
		case eCurveType.Exp4:
			r = 1.0f - Mathf.Exp(-12.0f * r);
			break;
		// 累乗補間
		case eCurveType.Pow2:
			// At r = 0.5, Pow2 gives 0.25 and Pow4 gives 0.0625, so growth is held back until late
			// in life.
			r = r * r;
			break;
		case eCurveType.Pow4:
			r = Mathf.Pow(r, 4);
			break;
		// S字補間
		case eCurveType.SCurve:
			// Smoothstep: slow at both ends, and 0.5 at r = 0.5.
			r = 3 * (r * r) - 2 * (r * r * r);
			break;
		}
		return Mathf.Lerp(start_val, end_val, r);
	}
}
