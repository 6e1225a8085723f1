using UnityEngine;

//************************************************************
//! @brief	パーティクル情報（１粒）
//! 	描画位置は m_EmissivePos ＋ 行列を掛けた m_Position（ParticleManage.UpdateParticle）。
//************************************************************
public class ParticleInfo
{
	public float		m_LifeTimer;	//!< 経過時間（負の間は発生待ち）
	public float		m_LifeTime;		//!< 寿命
	public float		m_StartScale;	//!< スケール開始値
	public float		m_EndScale;		//!< スケール終了値
	public Vector3		m_Position;		//!< 発生原点からの位置
	public Quaternion	m_Rotation;		//!< 回転
	public Vector3		m_Scale;		//!< スケール
	public Vector3		m_Velocity;		//!< 速度
	public Color		m_Color;		//!< 色
	public Vector3		m_EmissivePos;	//!< 発生原点（ワールド）

	//! @brief	寿命が尽きたか
	public bool IsEnd()
	{
		// Equal counts as ended, so a zero life ends once the timer reaches 0, while a negative
		// timer keeps the particle waiting.
		return m_LifeTime <= m_LifeTimer;
	}
}
