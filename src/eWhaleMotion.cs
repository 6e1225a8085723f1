//************************************************************
//! @brief	クジラのモーション
//! The order is that of WhaleMotion.g_MotionName (29 clips); the command, speed, action rank
//! and timing tables are indexed by it. None and Hyper come after the clips and have no row.
//************************************************************
public enum eWhaleMotion
{
	Idle = 0,			//!< idle
	Dive,				//!< dive
	Rise,				//!< rise
	Blow,				//!< blow
	Underwater,			//!< underwater
	Arch,				//!< arch
	Arch_up,			//!< arch_up
	Arch_down,			//!< arch_down
	Arch_long,			//!< arch_long
	Breach_back,		//!< breach_back
	Breach_belly,		//!< breach_belly
	Breach_spin,		//!< breach_spin
	Breach_side,		//!< breach_side
	Flipper,			//!< flipper
	Pecslap,			//!< pecslap
	Taleslap_down,		//!< taleslap_down
	Taleslap_up,		//!< taleslap_up
	Peduncle,			//!< peduncle
	Headslap,			//!< headslap
	Spyhop,				//!< spyhop
	Porpoise,			//!< porpoise
	Jump_front,			//!< jump_front
	Jump_front_spin,	//!< jump_front_spin
	Leap_s,				//!< leap_s
	Leap_l,				//!< leap_l
	Leap_spin,			//!< leap_spin
	Sailing,			//!< sailing
	Swim,				//!< swim
	Album,				//!< album

	None,				//!< モーションなし
	Hyper,				//!< ハイパー（クリップなし）
}
