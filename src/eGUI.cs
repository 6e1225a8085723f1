//************************************************************
//! @brief	GUIスプライト番号
//! Indices into the texture list of the stage-name sprite; SeqStage shows
//! Stage_01 + stage ID, so the stage names follow eStageID order.
//************************************************************
public enum eGUI
{
	Stage_01 = 0,		//!< ステージ名 Map01
	Stage_02,
	Stage_03,
	Stage_04,
	Stage_05,
	Stage_06,
	Stage_07,
	Stage_08,
	Stage_09,			//!< ステージ名 Map09
}
