using UnityEngine;

//************************************************************
//! @brief	ショップ（アプリ内課金）管理
//! One request at a time to the store (AppStore): a purchase or a restore. Callers poll
//! IsEndBuy and then read IsSuccessBuy. A purchase only reports its result (the caller unlocks
//! and saves); a restore writes what it got back into SaveData before IsEndBuy turns true,
//! and the caller saves.
//************************************************************
public class ShopManage
{
	//! @brief	商品（Banner の後にステージ順、SeqSelect は 1 + ステージ番号で買う）
	public enum eShopItem
	{
		Banner = 0,		//!< バナー広告の削除
		Map01,			//!< ステージ解放 Map01（最初から解放済み）
		Map02,
		Map03,
		Map04,
		Map05,
		Map06,
		Map07,
		Map08,
		Map09,			//!< ステージ解放 Map09
	}

	//! @brief	要求の種類
	private enum eRequest
	{
		None,			//!< なし
		Buy,			//!< 購入
		Restore,		//!< リストア
	}

	//! @brief	ストアの商品ID（eShopItem 順）
	private static string[] g_ProductID =
	{
		"whale.banner",
		"whale.map01",
		"whale.map02",
		"whale.map03",
		"whale.map04",
		"whale.map05",
		"whale.map06",
		"whale.map07",
		"whale.map08",
		"whale.map09",
	};

	private static eRequest		m_Request = eRequest.None;		//!< 処理中の要求
	private static bool			m_IsEnd = true;					//!< 要求が終わったか
	private static bool			m_IsSuccess = false;			//!< 要求が成功したか

	//---------------------------------------------------------

	//! @brief	購入の要求（受け付けられなければ false）
	public static bool RequestBuy(eShopItem item)
	{
		if (!IsEndBuy())
		{
			return false;
		}
		if (item < eShopItem.Banner || (int)item >= g_ProductID.Length)
		{
			return false;
		}

		m_IsSuccess = false;
		if (!AppStore.RequestBuy(g_ProductID[(int)item]))
		{
			return false;
		}

		m_Request = eRequest.Buy;
		m_IsEnd = false;
		return true;
	}

	//! @brief	リストアの要求（受け付けられなければ false）
	public static bool RequestRestore()
	{
		if (!IsEndBuy())
		{
			return false;
		}

		m_IsSuccess = false;
		if (!AppStore.RequestRestore())
		{
			return false;
		}

		m_Request = eRequest.Restore;
		m_IsEnd = false;
		return true;
	}

	//! @brief	要求の終了チェック（リストアはここで SaveData に書き込んでから true になる）
	public static bool IsEndBuy()
	{
		if (!m_IsEnd && AppStore.IsEnd)
		{
			m_IsSuccess = AppStore.IsPaid;
			if (eRequest.Restore == m_Request)
			{
				WriteRestored(AppStore.Restored);
			}
			m_Request = eRequest.None;
			m_IsEnd = true;
		}

		return m_IsEnd;
	}

	//! @brief	最後の要求が成功したか（購入できた、またはリストアで何か戻った）
	public static bool IsSuccessBuy()
	{
		return m_IsEnd && m_IsSuccess;
	}

	//---------------------------------------------------------

	//! @brief	リストアした商品を SaveData に書き込む（保存は呼び出し側）
	private static void WriteRestored(string[] product_ids)
	{
		if (null == product_ids)
		{
			return;
		}

		foreach (string product_id in product_ids)
		{
			int item = System.Array.IndexOf(g_ProductID, product_id);
			if (item < 0)
			{
				continue;
			}

			if ((int)eShopItem.Banner == item)
			{
				SaveData.SetBannerLock();
			}
			else
			{
				// Map01 is item 1 and map 0.
				SaveData.UnlockMapLock(item - (int)eShopItem.Map01);
			}
			WDebug.Log("ShopManage : restored " + product_id);
		}
	}
}
