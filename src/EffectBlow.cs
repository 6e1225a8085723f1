using UnityEngine;
using System;

public class EffectBlow : EffectBase {

	////////////////////////////////////////////////////////////
	// 公開変数

	/// <summary>
	/// パーティクルのスプライトタイプ
	/// </summary>
	public eSpriteType m_SpriteType;

	/// <summary>
	/// 速度倍率
	/// </summary>
	public float m_BaseSpeed = 1.0f;

	/// <summary>
	/// マテリアル
	/// </summary>
	public Material m_BaseMaterial;

	/// <summary>
	/// スケール
	/// </summary>
	public Vector3 m_BaseScale = Vector3.one;

	/// <summary>
	/// パーティクルの最大数
	/// </summary>
	public int m_MaxParticleNum = 16;

	/// <summary>
	/// 放出の遅延時間
	/// </summary>
	public float m_DelayTimeMin;

	/// <summary>
	/// ループ再生の有無
	/// 一度に全部表示したい場合
	/// </summary>
	public bool m_Loop = true;

	/// <summary>
	/// 放出速度
	/// </summary>
	public float m_Velocity = 10.0f;

	/// <summary>
	/// 重力加速度
	/// </summary>
	public float m_Gravity = 0.98f;

	/// <summary>
	/// 放出の遅延時間
	/// </summary>
	public float m_DelayTimeMax = 1.0f;

	/// <summary>
	/// 生存時間の最小値
	/// </summary>
	public float m_LifeTimeMin = 5.0f;

	/// <summary>
	/// 生存時間の最大値
	/// </summary>
	public float m_LifeTimeMax = 5.0f;

	/// <summary>
	/// エフェクトで運動する大きさのの時間によるアニメーション(Y方向)
	/// </summary>
	public AnimationCurve m_ScaleAnimeY = new AnimationCurve();

	/// <summary>
	/// エフェクトで運動する大きさのの時間によるアニメーション(XZ方向)
	/// </summary>
	public AnimationCurve m_ScaleAnimeXZ = new AnimationCurve();

	/// <summary>
	/// エフェクトで運動する色の時間によるアニメーション
	/// </summary>
	public Gradient m_ColorAnime = new Gradient();

	////////////////////////////////////////////////////////////
	// プライベート変数

	/// <summary>
	/// カメラを保持
	/// </summary>
	private Camera m_Camera;

	/// <summary>
	/// パーティクルの現在の配列の番号
	/// </summary>
	private int m_ParticleIdx;

	/// <summary>
	/// パーティクルの現在の放出の数
	/// </summary>
	private int m_ParticleNum;

	/// <summary>
	/// パーティクルの配列の情報
	/// </summary>
	private ParticleInfo[] m_ParticleInst;

	/// <summary>
	///  時間を計測
	/// </summary>
	float m_Timer;

	/// <summary>
	/// パーティクルの更新用の番号
	/// </summary>
	private int m_ParticleNo = -1; 

	/// <summary>
	/// 終わる→削除
	/// </summary>
	public override void Kill() 
	{
		m_Loop = false;
	}

	/// <summary>
	/// エフェクトの終了確認
	/// </summary>
	public override bool IsEnd()
	{
		// With looping on the effect never reports an end; after Kill turns looping off it ends
		// once every particle has finished.
		if(!m_Loop)
		{
			foreach(var info in m_ParticleInst)
			{
				if(!info.IsEnd())
					return false;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// 速度変更
	/// </summary>
	public override void Speed(float speed)
	{
		m_BaseSpeed = speed;
	}

	public override float GetTime()
	{
		return m_Timer;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
		// カメラを保持
		m_Camera = GlobalDataManage.Camera;

		// 軽量処理時はパーティクルの数を減らす
		if(GlobalDataManage.IsLowSpec())
		{
			// Low-spec devices keep a quarter of the particles, never fewer than one; for example
			// 16 becomes 4 and 3 becomes 1.
			m_MaxParticleNum = Mathf.Max(1, m_MaxParticleNum / 4);
		}

		// パーティクルの生成
		CreateParticle();

		// 何もしない更新
		UpdateParticle(0.0f);
	}

	/// <summary>
	/// 削除
	/// </summary>
	void OnDestroy()
	{
		// 更新用の番号を消去
		if(m_ParticleNo != -1)
		{
			// Frees the slot registered in CreateParticle; -1 means none was registered.
			ParticleManage.DeleteParticle(m_ParticleNo);
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		// 経過時間取得
		var dt = Time.deltaTime * m_BaseSpeed;

		// 一定以下ならreturn
		if(dt <= float.Epsilon)
			return;

		// 更新
		UpdateParticle(dt);
	}

	/// <summary>
	/// パーティクルの生成
	/// </summary>
	private void CreateParticle()
	{
		// 初期化
		m_ParticleIdx = 0;
		m_ParticleNum = m_MaxParticleNum;
		m_ParticleInst = new ParticleInfo[m_ParticleNum];

		// タイムの初期化
		m_Timer = 0.0f;

		if (m_ParticleInst != null)
		{
			for (var cou = 0; cou < m_ParticleNum; ++cou)
			{
				// パーティクルの配列作成
				m_ParticleInst[cou] = CreateParticleInfo((float)cou / m_ParticleNum);
			}

			// パーティクルの生成
			m_ParticleNo = ParticleManage.CreateParticle(gameObject, m_ParticleNum, m_BaseMaterial, true);
		}
	}

	/// <summary>
	/// パーティクル情報の生成
	/// </summary>
	/// <param name='rate'>開始時間の割合</param>
	private ParticleInfo CreateParticleInfo(float rate)
	{
		// インスタンス作成
		var info = new ParticleInfo();

		if (info != null)
		{
			// データを書き換え
			info.m_LifeTimer = -Mathf.Lerp(m_DelayTimeMin, m_DelayTimeMax, rate) * (transform.lossyScale.y / 12.0f);
			info.m_LifeTime = UnityEngine.Random.Range(m_LifeTimeMin, m_LifeTimeMax);
			info.m_StartScale = 0;
			info.m_EndScale = 0;
			info.m_Position = Vector3.zero;
			info.m_Rotation = Quaternion.identity;
			info.m_Scale = Vector3.zero;
			info.m_Velocity = Vector3.up * m_Velocity * transform.lossyScale.y;
			info.m_Color = Color.clear;
			info.m_EmissivePos = Vector3.zero;

			return info;
		}

		return null;
	}

	/// <summary>
	/// パーティクルの更新
	/// </summary>
	/// <param name='dt'>Delta time</param>
	private void UpdateParticle(float dt)
	{
		// 変数を宣言
		float time;
		float yaw = 0;
		m_Timer += dt;

		// カメラが有効化を確保
		if(null != m_Camera)
		{
			// 回転
			var vec = -m_Camera.transform.forward;
			// Yaw only, taken from the reversed camera forward, so particles face the camera but
			// stay upright.
			yaw = Mathf.Atan2(vec.x, vec.z) * Mathf.Rad2Deg;
		}

		// パーティクルの数だけ
		for (int cou = 0; cou < m_ParticleNum; ++cou)
		{
			// パーティクルの情報を取得
			var info = m_ParticleInst[cou];

			// パーティクルの情報を確認
			if(info != null)
			{
				// 過去の生存時間を保持
				var old = info.m_LifeTimer;

				// 生存時間を更新
				info.m_LifeTimer += dt;

				// ループ再生なら生成し直し
				if(m_Loop && info.IsEnd())
				{
					info = CreateParticleInfo((float)cou / m_ParticleNum);
				}

				// 時間計算
				time = Mathf.Clamp01(info.m_LifeTimer / info.m_LifeTime);

				// 開始時＆消費時刻
				if(old <= 0.0f && 0.0f < info.m_LifeTimer)
				{
					// Runs once, on the frame the timer crosses zero, so the particle starts from
					// wherever the object is at that moment rather than where it was at creation.
					info.m_Position = transform.position;
					info.m_Position.y *= 1.1f;
				}

				// 計算開始
				if(0.0f < time)
				{
					// 速度更新
					info.m_Velocity += Vector3.down * m_Gravity * dt * (1.0f - time) * Time.timeScale * m_BaseSpeed;

					// 位置に加算
					info.m_Position += info.m_Velocity * dt;
				}

				// 回転
				info.m_Rotation = Quaternion.Euler(0, yaw, 0);

				// Y方向の大きさをロード
				var scaleY = m_ScaleAnimeY.Evaluate(time);

				// XZ方向の大きさをロード
				var scaleX = m_ScaleAnimeXZ.Evaluate(time);

				// スケール指定
				info.m_Scale.x = transform.lossyScale.x * m_BaseScale.x * scaleX;
				// Y follows its own curve while X and Z share the XZ curve.
				info.m_Scale.y = transform.lossyScale.y * m_BaseScale.y * scaleY;
				info.m_Scale.z = transform.lossyScale.z * m_BaseScale.z * scaleX;

				// 色を更新
				info.m_Color = m_ColorAnime.Evaluate(time);

				// パーティクルの情報を保存
				m_ParticleInst[cou] = info;
			}
		}

		// 更新
		ParticleManage.UpdateParticle(m_ParticleNo, Matrix4x4.identity, m_ParticleInst, m_SpriteType);
	}
}
