//************************************************************
//! @brief	クジラの行動コマンド
//! A routine of WhaleAction is a list of these, ended by End. WhaleMotion.g_CommandList maps
//! each motion to the command that may draw it (End: drawn by no command). Listed in the order
//! the motions first take them in that table.
//************************************************************
public enum eCmd
{
	Idle = 0,			//!< 海面で待機（idle）
	Dive,				//!< 潜る（dive）
	Rise,				//!< 浮上（rise）
	Under,				//!< 海中で待機（underwater）
	Arch,				//!< アーチング（arch）
	Breach,				//!< ブリーチ（breach_*）
	Act01,				//!< 種ごとのアクション１
	Act02,				//!< 種ごとのアクション２
	Act03,				//!< 種ごとのアクション３

	End,				//!< 終端（コマンドなし）
}
