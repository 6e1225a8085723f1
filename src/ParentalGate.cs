using UnityEngine;

//************************************************************
//! @brief	ペアレンタルゲート
//************************************************************
public class ParentalGate : MonoBehaviour
{
	//! @brief	フォント
	public GUIStyle m_GUIStyle;

	//! @brief	終了状態
	private bool m_IsEnd;

	//! @brief	終了時の答え結果
	private bool m_IsCorrect;

	//! @brief	UIルート
	private GameObject m_UIRoot;

	//! @brief	ボタン：OK
	private Easy2DButton m_Btn_OK;

	//! @brief	入力文字
	private string m_InputText;

	//! @brief	答え
	private int m_Answer;

	//! @brief	設定
	public void Setup(GameObject ui_root)
	{
		// The gate does nothing interactive. It hides the UI and reports an immediate correct
		// answer.
		ui_root.SetActive(false);
		m_IsCorrect = true;
		m_IsEnd = true;
	}

	//! @brief	終了
	public bool IsEnd() { return m_IsEnd; }

	//! @brief	答え
	public bool IsCorrect() { return m_IsCorrect; }

	//! @brief	更新
	void Update()
	{
	}
}
