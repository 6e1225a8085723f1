/*
 * Spawns particles in place at the object at random intervals in a repeating cycle, growing and
 * recolouring them along the curves over each life. Spawning stops once Kill clears m_Loop. Start
 * registers a batch with ParticleManage and primes it, and Update steps UpdateParticle by the
 * speed-scaled frame time. UpdateParticle refills slots in ring order and pushes the array back
 * each frame. IsEnd stays false while looping and afterwards waits on every particle.
 */
using UnityEngine;

public class EffectIdle : EffectBase
{
	public float	m_BaseSpeed = 1.0f;				//!< ベース再生スピード
	public Vector3	m_BaseScale = Vector3.one;		//!< ベース再生スケール
	public int		m_MaxParticleNum = 16;			//!< 最大発生数
	public bool		m_Loop = true;					//!< ループ再生するか

	public float	m_DelayTimeMin;					//!< パーティクル発生遅延 最小
	public float	m_DelayTimeMax = 1.0f;			//!< パーティクル発生遅延 最大
	public float	m_LifeTimeMin = 5.0f;			//!< パーティクルの生存時間 最小
	public float	m_LifeTimeMax = 5.0f;			//!< パーティクルの生存時間 最大
	public eSpriteType		m_SpriteType;			//!< スプライト生成タイプ
	public AnimationCurve	m_ScaleAnime = new AnimationCurve();	//!< スケールのアニメカーブ
	public Gradient			m_ColorAnime = new Gradient();			//!< 色のアニメカーブ
	public Material			m_BaseMaterial;			//!< 基本マテリアル

	private int		m_ParticleIdx;					//!< 生成し終わっているパーティクル数
	private int		m_ParticleNum;					//!< パーティクル数
	private ParticleInfo[]	m_ParticleInst;			//!< パーティクル情報
	private int		m_ParticleNo = -1;				//!< パーティクル登録番号
	private float	m_DelayCounter;					//!< パーティクル発生 遅延時間カウンタ
	private float	m_Timer;						//!< タイマー

	public override void Kill()
	{
		// Existing particles keep ageing; only new spawns stop.
		m_Loop = false;
	}

	public override bool IsEnd()
	{
		// ループ再生中は終わらない
		if (m_Loop)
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
		// 低スペック端末なら数を減らす
		if (GlobalDataManage.IsLowSpec())
		{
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

		m_DelayCounter = 0.0f;
		m_Timer = 0.0f;

		if (m_ParticleInst != null)
		{
			for (int cnt = 0;cnt < m_ParticleNum;++cnt)
			{
				m_ParticleInst[cnt] = CreateParticleInfo();
			}

			m_ParticleNo = ParticleManage.CreateParticle(this.gameObject, m_ParticleNum, m_BaseMaterial, false);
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

		m_Timer += dt;
		// The counter counts down. A fresh effect starts at zero, so the first particle spawns on
		// the priming call from Start.
		m_DelayCounter -= dt;

		// パーティクル生成
		if (m_Loop && m_DelayCounter <= 0.0f)
		{
			// Slots are reused in ring order: with 16 slots the seventeenth spawn goes back to
			// slot 0.
			int		idx = m_ParticleIdx % m_ParticleNum;
			ParticleInfo	info = m_ParticleInst[idx];

			if (info != null)
			{
				// A slot is refilled only when it has never run or its life is over. Otherwise the
				// counter stays at or below zero and the same slot is tried again next frame.
				if ((info.m_LifeTimer <= 0.0f || info.m_LifeTime <= info.m_LifeTimer))
				{
					info.m_LifeTimer = 0.0f;
					// Both the life and the next delay scale with the object's y scale. A delay
					// range of 0 to 1 at lossyScale.y 2 becomes 0 to 2 seconds.
					info.m_LifeTime = Random.Range(m_LifeTimeMin, m_LifeTimeMax) * transform.lossyScale.y;
					info.m_Position = Vector3.zero;
					info.m_Rotation = Quaternion.Euler(0.0f, transform.eulerAngles.y, 0.0f);
					info.m_Velocity = Vector3.zero;
					info.m_EmissivePos = transform.position;

					m_ParticleInst[idx] = info;

					m_ParticleIdx++;
					m_DelayCounter = Random.Range(m_DelayTimeMin, m_DelayTimeMax) * transform.lossyScale.y;
				}
			}
		}

		// パーティクル更新
		for (int cnt = 0;cnt < Mathf.Min(m_ParticleIdx, m_ParticleNum);++cnt)
		{
			ParticleInfo	info = m_ParticleInst[cnt];

			if (info != null)
			{
				info.m_LifeTimer += dt;
				r = info.m_LifeTimer / info.m_LifeTime;

				// スケーリング
				float	scale_rate = m_ScaleAnime.Evaluate(r);
				info.m_Scale.x = transform.lossyScale.x * m_BaseScale.x * scale_rate;
				info.m_Scale.y = transform.lossyScale.y * m_BaseScale.y * scale_rate;
				info.m_Scale.z = transform.lossyScale.z * m_BaseScale.z * scale_rate;
				info.m_Color = m_ColorAnime.Evaluate(r);

				m_ParticleInst[cnt] = info;
			}
		}

		ParticleManage.UpdateParticle(m_ParticleNo, Matrix4x4.identity, m_ParticleInst, m_SpriteType);
	}
}
