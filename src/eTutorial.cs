//************************************************************
//! @brief	チュートリアルの種類
//! Index of SaveData's four tutorial flags.
//************************************************************
public enum eTutorial
{
	Title = 0,			//!< タイトル
	Stage,				//!< ステージ
	Album,				//!< アルバム
	IllustBook,			//!< 図鑑
}
