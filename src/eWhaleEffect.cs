//************************************************************
//! @brief	クジラのエフェクトID
//! Index of EffectManage.m_Effect (the effect prefabs, one per value). The effects EffectDB
//! names come first in the order its first row uses them, then the variants the code puts in
//! their place: JumpBodyA (EffectManage starts JumpBody through it), SplashE and Splash_w00/01
//! (WhaleEffect picks them for Splash by motion and size).
//************************************************************
public enum eWhaleEffect
{
	Splash = 0,			//!< 着水の水しぶき（EffectSplash）
	Spayhop,			//!< 水面を割る水しぶき（EffectSplash）
	JumpBody,			//!< 体から滴る水（EffectDripping, 二段階の二段目）
	Blow,				//!< 潮吹き（EffectBlow）
	Idle,				//!< 海面の波紋（EffectIdle）
	Tail,				//!< 尾ビレから滴る水（EffectDripping）
	JumpBodyA,			//!< 体から滴る水の一段目（EffectDripping）
	SplashE,			//!< ヒレ・尾の叩きつけの水しぶき（EffectSplash）
	Splash_w00,			//!< 着水の水しぶき 小（EffectSplash）
	Splash_w01,			//!< 着水の水しぶき 中（EffectSplash）
}
