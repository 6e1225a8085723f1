//************************************************************
//! @brief	パーティクルのスプライト生成タイプ
//! How ParticleManage.UpdateParticle lays each particle's quad (set per effect prefab).
//************************************************************
public enum eSpriteType
{
	Billboard = 0,		//!< カメラに正対する板（粒子の回転は無視）
	Vertical,			//!< 粒子の回転で立てた板（XY面）
	Horizontal,			//!< 粒子の回転で寝かせた板（XZ面、海面の波紋など）
}
