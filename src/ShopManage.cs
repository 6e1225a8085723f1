using UnityEngine;

//************************************************************
//! @brief	ショップ（アプリ内課金）管理
//! Asks the store (AppStore), which answers at once: callers poll IsEndBuy (always done) and
//! then read IsSuccessBuy. A purchase only reports its result (the caller unlocks and saves);
//! a restore writes what it got back into SaveData, and the caller saves.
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

	private static bool			m_IsSuccess = false;			//!< 最後の要求が成功したか

	//---------------------------------------------------------

	//! @brief	購入の要求
	public static bool RequestBuy(eShopItem item)
	{
		m_IsSuccess = AppStore.Buy(g_ProductID[(int)item]);
		return true;
	}

	//! @brief	リストアの要求（戻った商品を SaveData に書き込む、保存は呼び出し側）
	public static bool RequestRestore()
	{
		string[] product_ids = AppStore.Restore();
		foreach (string product_id in product_ids)
		{
			int item = System.Array.IndexOf(g_ProductID, product_id);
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
		m_IsSuccess = 0 < product_ids.Length;
		return true;
	}

	//! @brief	要求の終了チェック（ストアはすぐ答える）
	public static bool IsEndBuy()
	{
		return true;
	}

	//! @brief	最後の要求が成功したか（購入できた、またはリストアで何か戻った）
	public static bool IsSuccessBuy()
	{
		return m_IsSuccess;
	}
}
