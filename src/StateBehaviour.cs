/*
 * Gives subclasses a table-driven state machine in which each state number maps to optional init,
 * exec and exit callbacks. A subclass registers the table once, calls UpdateState from its Update
 * to run the current exec callback, and requests moves with ChangeState. The actual switch happens
 * in LateUpdate, which runs the old state's exit and then the new state's init.
 */
using UnityEngine;
using System.Collections;

//************************************************************
//! @brief	ステートビヘイビアー
//************************************************************
public class StateBehaviour : MonoBehaviour
{
	//! @brief	ステート処理
	protected delegate void StateFunc();
	protected class StateFuncs {
		public int m_StateNo;
		public StateFunc m_InitFunc;
		public StateFunc m_ExecFunc;
		public StateFunc m_ExitFunc;
		public StateFuncs(int state_no, StateFunc init_func, StateFunc exec_func, StateFunc exit_func = null) {
			m_StateNo = state_no;
			m_InitFunc = init_func;
			m_ExecFunc = exec_func;
			m_ExitFunc = exit_func;
		}
	}

	//! @brief	ステートリスト
	private Hashtable m_StateList;

	//! @brief	状態
	protected int m_Status = -1;
	protected int m_PrevStatus = -1;
	protected int m_NextStatus = -1;
			
	//! @brief	ステート処理の登録
	protected void SetStateFuncs(StateFuncs[] funcs, int init_state)
	{
		m_StateList = new Hashtable();
		m_StateList.Clear();
		//! @brief	各ステート関数の登録
		for(int i = 0; i < funcs.Length; i++) {
			// Hashtable.Add throws on a duplicate state number.
			m_StateList.Add(funcs[i].m_StateNo,funcs[i]);
		}

		//! @brief	初期化ステートのチェックと呼び出し
		if (IsValidStateNo(init_state)) {
			// An invalid init_state leaves m_Status at -1, so UpdateState does nothing until a
			// later ChangeState.
			m_Status = m_NextStatus = init_state;
			StateFuncs state_funcs = (StateFuncs)m_StateList[m_Status];
			if (state_funcs.m_InitFunc != null) {
				state_funcs.m_InitFunc();
			}
		}
	}

	//! @brief	ステート状態の更新（更新ルーチンで呼び出してください）
	protected void UpdateState()
	{
		StateFuncs state_funcs = GetStateFuncs(m_Status);
		if(state_funcs != null && state_funcs.m_ExecFunc != null) {
			state_funcs.m_ExecFunc();
		}
	}

	//! @brief	ステート状態の更新（状態遷移用でステートが変わった事を予約）
	protected void ChangeState(int state_no)
	{
		// Requesting the current state is ignored, so its init does not rerun. Repeated requests
		// in one frame overwrite each other, and the last one wins.
		if (m_Status != state_no) {
			m_NextStatus = state_no;
		}
	}
	
	//! @brief	ステートの更新（実処理はLate）
	void LateUpdate()
	{
		// At most one transition happens per frame. A ChangeState made inside an init callback
		// applies on the next LateUpdate.
		if (m_NextStatus != m_Status) {
			m_PrevStatus = m_Status;

			//! @brief　結果ステートのチェック
			StateFuncs exit_funcs = GetStateFuncs(m_Status);
			if (exit_funcs != null && exit_funcs.m_ExitFunc != null) {
				exit_funcs.m_ExitFunc();
			}

			m_Status = m_NextStatus;

			//! @brief 結果ステートのチェック
			StateFuncs init_funcs = GetStateFuncs(m_Status);
			if (init_funcs != null && init_funcs.m_InitFunc != null) {
				init_funcs.m_InitFunc();
			}

		}
	}

	//! @brief	ステート処理の取得と確認
	private StateFuncs GetStateFuncs(int state_no)
	{
		if (IsValidStateNo(state_no)) {
			return (StateFuncs)m_StateList[state_no];
		}
		return null;
	}
	//! @brief	ステート番号の正当性の確認
	private bool IsValidStateNo(int state_no)
	{
		// Negative and unregistered numbers are rejected. Their callbacks are skipped, but
		// LateUpdate still stores the number in m_Status.
		return (0 <= state_no && m_StateList != null && m_StateList.ContainsKey(state_no));
	}


}
