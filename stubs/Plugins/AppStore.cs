// Stand-in for the phone's in-app billing service (the store), offered to the game's ShopManage.
// It answers unpaid: a purchase is not made and a restore finds nothing. Only a test's own SetPaidForTest makes
// purchases go through and restores give back the owned products. Each request is answered at once.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppStore
{
	private static bool s_PaidForTest;
	private static readonly List<string> s_Owned = new List<string>();

	//! @brief	the last request is answered (at once)
	public static bool IsEnd { get { return true; } }
	//! @brief	the last request bought its product, or the last restore found products
	public static bool IsPaid { get; private set; }
	//! @brief	the products the last restore gave back
	public static string[] Restored { get; private set; } = new string[0];
	public static string LastError { get; private set; }

	//! @brief	asks for a purchase (always taken)
	public static bool RequestBuy(string productId)
	{
		IsPaid = s_PaidForTest;
		LastError = IsPaid ? null : "Purchase not made: " + productId;
		if (IsPaid && !s_Owned.Contains(productId)) s_Owned.Add(productId);
		Debug.Log("AppStore: buy " + productId + (IsPaid ? " paid" : " unpaid"));
		return true;
	}

	//! @brief	asks for the owned products back (always taken)
	public static bool RequestRestore()
	{
		Restored = s_PaidForTest ? s_Owned.ToArray() : new string[0];
		IsPaid = 0 < Restored.Length;
		LastError = IsPaid ? null : "Nothing to restore";
		Debug.Log("AppStore: restore " + (IsPaid ? string.Join(",", Restored) : "nothing"));
		return true;
	}

	//! @brief	test only: purchases go through, and these products count as owned for a restore
	public static void SetPaidForTest(params string[] ownedProductIds)
	{
		s_PaidForTest = true;
		foreach (string id in ownedProductIds.Where(id => !s_Owned.Contains(id))) s_Owned.Add(id);
	}

	internal static void Reset() { s_PaidForTest = false; s_Owned.Clear(); IsPaid = false; Restored = new string[0]; LastError = null; }
}
