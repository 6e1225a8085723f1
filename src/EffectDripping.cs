/*
 * Emits a single run of particles that fall under gravity from random points around the object,
 * then the effect stays finished. Start registers a batch with ParticleManage and primes it. Each
 * Update scales the frame time by m_BaseSpeed and steps UpdateParticle. UpdateParticle releases
 * one more particle every 0.05 seconds until all slots are used, moves and fades the released
 * ones, and sends the whole array back to ParticleManage. OnDestroy gives the batch back using the
 * number saved in m_ParticleNo.
 */
using UnityEngine;

public class EffectDripping : EffectBase
{
	public float	m_BaseSpeed = 1.0f;				//!< ベース再生スピード
	public float	m_BaseScale = 1.0f;				//!< ベース再生スケール
	public int		m_MaxParticleNum = 16;			//!< 最大発生数

	public float	m_Gravity = 0.98f;				//!< 引力

	public float	m_LifeTimeMin = 5.0f;			//!< パーティクルの生存時間 最小
	public float	m_LifeTimeMax = 5.0f;			//!< パーティクルの生存時間 最大
	
	public eSpriteType		m_SpriteType;			//!< スプライト生成タイプ
	public Material			m_BaseMaterial;			//!< 基本マテリアル

	public AnimationCurve	m_ScaleAnime = new AnimationCurve();	//!< スケールのアニメカーブ
	public Gradient			m_ColorAnime = new Gradient();			//!< 色のアニメカーブ

	private Camera	m_Camera;

	/// <summary>
	/// This count only grows. Once it reaches m_ParticleNum no slot is reused, so the effect does
	/// not repeat.
	/// </summary>
	private int m_ParticleIdx;						//!< 生成し終わっているパーティクル数
	private int	m_ParticleNum;						//!< パーティクル数
	private ParticleInfo[] m_ParticleInst;			//!< パーティクル情報
	private int m_ParticleNo = -1;					//!< パーティクル登録番号
	private float	m_DelayCounter;					//!< パーティクル発生 遅延時間カウンタ

	private float	m_Timer;						//!< タイマー

	public override void Kill()
	{
	}

	public override bool IsEnd()
	{
		// 開始（Start）前は終わらない
		if (m_ParticleInst == null)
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
			// Integer division: 16 becomes 4, while 3 becomes 0 and is raised to 1, so at least
			// one particle exists.
			m_MaxParticleNum = Mathf.Max(1, m_MaxParticleNum / 4);
		}

		CreateParticle();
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

		// A zero or negative speed gives no step at all, which pauses the effect rather than
		// running it backwards.
		if (delta_time <= float.Epsilon)
		{
			return;
		}

		UpdateParticle(delta_time);
	}

	//! パーティクル生成
	void CreateParticle()
	{
		m_ParticleIdx = 0;
		m_ParticleNum = m_MaxParticleNum;
		m_ParticleInst = new ParticleInfo[m_ParticleNum];

		m_Timer = 0.0f;

		if (m_ParticleInst != null)
		{
			for (int cnt = 0;cnt < m_ParticleNum;++cnt)
			{
				m_ParticleInst[cnt] = CreateParticleInfo();
			}

			m_ParticleNo = ParticleManage.CreateParticle(this.gameObject, m_ParticleNum, m_BaseMaterial, true);
		}
	}

	//! パーティクル情報生成
	ParticleInfo CreateParticleInfo()
	{
		ParticleInfo	info = new ParticleInfo();

		if (info != null)
		{
			info.m_LifeTimer = 0.0f;
			info.m_LifeTime = Random.Range(m_LifeTimeMin, m_LifeTimeMax);
			info.m_StartScale = 0.0f;
			info.m_EndScale = 0.0f;
			info.m_Position = Vector3.zero;
			info.m_Rotation = Quaternion.identity;
			info.m_Scale = Vector3.zero;
			info.m_Velocity = Vector3.zero;
			info.m_Color = Color.clear;
			info.m_EmissivePos = Vector3.zero;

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
		m_DelayCounter += dt;

		if (m_Camera != null)
		{
			Vector3	dir = -m_Camera.transform.forward;
			// This yaw turns sprites toward the camera. A camera looking along +z gives dir
			// (0,0,-1), and Atan2(0,-1) is 180 degrees.
			rotate_y = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		}

		// パーティクル生成
		if ((m_ParticleIdx < m_ParticleNum) && (m_DelayCounter >= 0.05f))
		{
			ParticleInfo	info = m_ParticleInst[m_ParticleIdx];

			if (info != null)
			{
				info.m_Position = Vector3.zero;
				info.m_Velocity = Vector3.zero;

				// Each drop gets its own world start point within half a unit of the object on x
				// and z, while m_Position starts again at zero.
				info.m_EmissivePos = transform.position + new Vector3(UnityEngine.Random.value - 0.5f, 0.0f, UnityEngine.Random.value - 0.5f);
				// Later drops start weaker. With 16 slots, drop 0 gets 1, drop 4 gets 1 - 0.0625 =
				// 0.9375, and drop 15 gets about 0.12. The value is only used below to scale
				// alpha.
				info.m_StartScale = 1.0f - Mathf.Pow((float)m_ParticleIdx / (float)m_ParticleNum, 2.0f);

				m_ParticleInst[m_ParticleIdx] = info;

				m_ParticleIdx++;
			}

			m_DelayCounter = 0.0f;
		}

		// パーティクル更新
		for (int cnt = 0;cnt < Mathf.Min(m_ParticleIdx, m_ParticleNum);++cnt)
		{
			ParticleInfo	info = m_ParticleInst[cnt];

			if (info != null)
			{
				info.m_LifeTimer += dt;
				r = info.m_LifeTimer / info.m_LifeTime;

				// 移動
				info.m_Velocity += Vector3.down * m_Gravity * dt;
				info.m_Position += info.m_Velocity * dt;

				info.m_Rotation = Quaternion.Euler(0.0f, rotate_y, 0.0f);
				// スケーリング
				info.m_Scale = transform.lossyScale * m_BaseScale * m_ScaleAnime.Evaluate(r);
				info.m_Color = m_ColorAnime.Evaluate(r);
				info.m_Color.a *= info.m_StartScale;

				m_ParticleInst[cnt] = info;
			}
		}

		ParticleManage.UpdateParticle(m_ParticleNo, Matrix4x4.identity, m_ParticleInst, m_SpriteType);
	}
}
