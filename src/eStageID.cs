//************************************************************
//! @brief	ステージ（マップ）ID
//! Stage numbers 0..8 of SaveData (last stage, map locks) and of the icons icon01..icon09 are
//! cast to this directly; MapDB keeps one entry per value.
//************************************************************
public enum eStageID
{
	Map01 = 0,
	Map02,
	Map03,
	Map04,
	Map05,
	Map06,
	Map07,
	Map08,
	Map09,
}
