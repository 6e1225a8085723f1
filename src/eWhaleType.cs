//************************************************************
//! @brief	クジラの種類
//! The order is that of WhaleDB.g_WhaleName: every WhaleDB, EffectDB, WhaleMotion, WhaleTiming
//! and WhaleAction row, the SaveData lock and size slots and SoundManage.eVoice are indexed by it.
//************************************************************
public enum eWhaleType
{
	Bottlenose = 0,		//!< バンドウイルカ
	Common,				//!< マイルカ
	Humpback,			//!< ザトウクジラ
	Whitesided,			//!< カマイルカ
	Orca,				//!< シャチ
	Beluga,				//!< シロイルカ
	Spotted,			//!< マダライルカ
	Sperm,				//!< マッコウクジラ
	Risso,				//!< ハナゴンドウ
	Mink,				//!< ミンククジラ
	Narwhal,			//!< イッカク
	Dusty,				//!< ハラジロカマイルカ
	Pilot_s,			//!< コビレゴンドウ
	Bowhead,			//!< ホッキョククジラ
	Falsekw,			//!< オキゴンドウ
	Sei,				//!< イワシクジラ
	Commerson,			//!< イロワケイルカ
	Gray,				//!< コククジラ
	Southernright,		//!< ミナミセミクジラ
	Semi,				//!< シロハラセミイルカ
	Fin,				//!< ナガスクジラ
	Hectors,			//!< セッパリイルカ
	Bryde,				//!< ニタリクジラ
	Blue,				//!< シロナガスクジラ

	None,				//!< なし（24）
}
