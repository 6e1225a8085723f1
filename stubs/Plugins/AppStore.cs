// Stand-in for the phone's in-app billing service (the store), offered to the game's ShopManage.
// It answers unpaid: a purchase is not made and a restore finds nothing. Only a test's own SetPaidForTest makes
// purchases go through and restores give back the owned products. Each request is answered at once.
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	private static bool s_PaidForTest;
	private static readonly List<string> s_Owned = new List<string>();

	//! @brief	buys a product; true when it was paid for
	public static bool Buy(string productId)
	{
		if (s_PaidForTest && !s_Owned.Contains(productId)) s_Owned.Add(productId);
		Debug.Log("AppStore: buy " + productId + (s_PaidForTest ? " paid" : " unpaid"));
		return s_PaidForTest;
	}

	//! @brief	the owned products given back
	public static string[] Restore()
	{
		string[] restored = s_PaidForTest ? s_Owned.ToArray() : new string[0];
		Debug.Log("AppStore: restore " + (0 < restored.Length ? string.Join(",", restored) : "nothing"));
		return restored;
	}

	//! @brief	test only: purchases go through (and are owned for a restore)
	public static void SetPaidForTest() { s_PaidForTest = true; }

	internal static void Reset() { s_PaidForTest = false; s_Owned.Clear(); }
}
