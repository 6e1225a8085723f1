/*
 * Owns up to 32 running effect objects for the scene and hands out each one's slot index as a
 * handle. The static methods forward to the single instance set in Awake, and return -1 or false
 * when there is none. create instantiates a prefab from m_Effect into the first free slot. The
 * handle methods act on the effect in that slot and on every EffectBase below it. Update destroys
 * an effect once it and all those children report IsEnd, which frees the slot.
 */
using UnityEngine;

public class EffectManage : MonoBehaviour
{
	/// <summary>
	/// Handles are indices into m_EffectInst, so they range from 0 to 31.
	/// </summary>
	const int	g_Effect_Max = 32;

	public GameObject[]	m_Effect;

	private EffectBase[]	m_EffectInst;

	private static EffectManage	s_Instance = null;

	//! エフェクト生成
	public static int CreateEffect(eWhaleEffect eff_id)
	{
		if (null != s_Instance)
		{
			return s_Instance.create(eff_id);
		}

		return -1;
	}

	//! エフェクト削除
	public static void DeleteEffect(int eff_idx)
	{
		if (null != s_Instance)
		{
			s_Instance.delete(eff_idx);
		}
	}

	//! エフェクト確認
	public static bool CheckAlive(int eff_idx)
	{
		if (null != s_Instance)
		{
			return s_Instance.checkAlive(eff_idx);
		}

		return false;
	}

	//! エフェクト位置回転スケール設定
	public static void SetTransform(int eff_idx, Vector3 pos, Vector3 rot, Vector3 scl)
	{
		if (null != s_Instance)
		{
			s_Instance.setTransform(eff_idx, pos, rot, scl);
		}
	}

	//! エフェクト速度変更
	public static void SetSpeed(int eff_idx, float spd_rate)
	{
		if (null != s_Instance)
		{
			s_Instance.setSpeed(eff_idx, spd_rate);
		}
	}


	//! エフェクトの時間
	public static float GetTime(int eff_idx)
	{
		if (null != s_Instance)
		{
			return s_Instance.getTime(eff_idx);
		}

		return -1;
	}

	//! 初期化
	void Awake()
	{
		// エフェクトマネジャ登録
		if (null == s_Instance)
		{
			s_Instance = this;
		}
		// ２つ以上シーンには作らない
		else if (this != s_Instance)
		{
			// A second manager removes itself, so the static calls keep going to the first one
			// registered.
			Destroy(gameObject);
		}
	}

	//! 開始
	void Start()
	{
		m_EffectInst = new EffectBase[g_Effect_Max];

		// オブジェ生成に失敗したらエフェクト無し
		if (m_EffectInst == null)
		{
			Destroy(gameObject);
			s_Instance = null;
		}
		// ハンドルを無効にする
		else
		{
			for (int cnt = 0;cnt < g_Effect_Max;++cnt)
			{
				// A null slot means free; create, Update and the handle checks all rely on this.
				m_EffectInst[cnt] = null;
			}
		}
	}

	void Update()
	{
		for (int cnt = 0;cnt < g_Effect_Max;++cnt)
		{
			// エフェクトが寿命か
			if ((m_EffectInst[cnt] != null) && (m_EffectInst[cnt].IsEnd()))
			{
				// チェック
				bool		is_end = true;
				// GetComponentsInChildren also returns the root's own EffectBase, so the root is
				// checked again here alongside its children.
				EffectBase[]	children = m_EffectInst[cnt].gameObject.GetComponentsInChildren<EffectBase>();

				if (children != null)
				{
					foreach(EffectBase child in children)
					{
						if (!child.IsEnd())
						{
							is_end = false;
							break;
						}
					}
				}

				if (is_end)
				{
					// ハンドルを消す
					Destroy(m_EffectInst[cnt].gameObject);
					m_EffectInst[cnt] = null;
				}
			}
		}
	}

	//! エフェクト生成
	int create(eWhaleEffect	eff_id)
	{
		for (int cnt = 0;cnt < g_Effect_Max;++cnt)
		{
			// 再生していなかったらエフェクト生成
			if (m_EffectInst[cnt] == null)
			{
				// 飛沫は二段階演出
				if (eff_id == eWhaleEffect.JumpBody)
				{
					// A request for JumpBody is served by the JumpBodyA prefab.
					eff_id = eWhaleEffect.JumpBodyA;
				}

				if (m_Effect[(int)eff_id] != null)
				{
					GameObject	inst_obj = Instantiate(m_Effect[(int)eff_id], Vector3.zero, Quaternion.identity) as GameObject;

					if (inst_obj != null)
					{
						m_EffectInst[cnt] = inst_obj.GetComponent<EffectBase>();

						if (m_EffectInst[cnt] != null)
						{
							return cnt;
						}

						// If the prefab has no EffectBase, its copy is destroyed and the slot stays
						// free.
						Destroy(inst_obj);
						return -1;
					}
				}
			}
		}
		return -1;
	}

	//! エフェクト削除
	void delete(int eff_idx)
	{
		// エフェクト存在チェック
		if ((0 <= eff_idx) && (eff_idx < g_Effect_Max) && (m_EffectInst[eff_idx] != null))
		{
			// Kill only asks effects to stop; the slot stays taken until Update sees them all end.
			m_EffectInst[eff_idx].Kill();

			// エフェクトを殺す
			EffectBase[]	children = m_EffectInst[eff_idx].gameObject.GetComponentsInChildren<EffectBase>();

			if (children != null)
			{
				foreach(EffectBase child in children)
				{
					child.Kill();
				}
			}
		}
	}

	//! エフェクト確認
	bool	checkAlive(int eff_idx)
	{
		if ((0 <= eff_idx) && (eff_idx < g_Effect_Max))
		{
			// This only says whether the slot is occupied. Once an effect ends and create reuses
			// the slot, the old handle refers to the new effect.
			return m_EffectInst[eff_idx] != null;
		}

		return false;
	}

	//! エフェクト位置回転スケール設定
	void	setTransform(int eff_idx, Vector3 pos, Vector3 rot, Vector3 scl)
	{
		if ((0 <= eff_idx) && (eff_idx < g_Effect_Max) && (m_EffectInst[eff_idx] != null))
		{
			m_EffectInst[eff_idx].transform.position = pos;
			m_EffectInst[eff_idx].transform.eulerAngles = rot;
			// Position and angles are set in world space, and scale in local space.
			m_EffectInst[eff_idx].transform.localScale = scl;
		}
	}

	//! エフェクト速度変更
	void setSpeed(int eff_idx, float spd_rate)
	{
		if ((0 <= eff_idx) && (eff_idx < g_Effect_Max) && (m_EffectInst[eff_idx] != null))
		{
			EffectBase[]	children = m_EffectInst[eff_idx].gameObject.GetComponentsInChildren<EffectBase>();

			if (children != null)
			{
				foreach(EffectBase child in children)
				{
					child.Speed(spd_rate);
				}
			}
		}
	}

	//! エフェクトの時間
	float	getTime(int eff_idx)
	{
		if ((0 <= eff_idx) && (eff_idx < g_Effect_Max) && (m_EffectInst[eff_idx] != null))
		{
			return m_EffectInst[eff_idx].GetTime();
		}

		return -1;
	}
}
