/*
 * Turns coin-pack purchases into coins: a success adds the coins listed at the bought id's index,
 * and a failure is toasted.
 */
using System;
using UnityEngine;

/// <summary>
/// Coin packs: a paid purchase adds that pack's coins, a failed one is toasted.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
	public static string[] allSkus = { "coins-pack-1", "coins-pack-2", "coins-pack-3", "coins-pack-4" };
	public static int[] coinsOfSkus = { 2000, 5000, 12000, 30000 };

	void Awake ()
	{
		// Unsubscribing first keeps one handler per event when Awake runs again.
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceeded;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailed;
		GoogleIABManager.purchaseFailedEvent += purchaseFailed;
	}

	static void purchaseSucceeded (GooglePurchase purchase)
	{
		// Parallel arrays: coins-pack-2 is index 1, so 5000 coins.
		StoreManager.AddCoins (coinsOfSkus [Array.IndexOf (allSkus, purchase.productId)]);
	}

	static void purchaseFailed (string error, int response)
	{
		gameConfigs.mee.jarToast ("Purchase failed: " + error);
	}
}
