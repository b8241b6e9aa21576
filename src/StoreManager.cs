/*
 * Coins live only in PlayerPrefs: every read goes to getIntVal with default 0. Add and Deduct
 * write back the sum without a check, so a balance of 5 less 8 passes -3 to setCoins.
 */
using System;

/// <summary>
/// The player's coins, saved under PlayerPrefManager.totalCoinsHave; every change raises coinsUpdatedEvent.
/// </summary>
public class StoreManager
{
	public static event Action coinsUpdatedEvent;

	public static int totalCoins {
		get { return GetCoins (); }
	}

	public static int GetCoins ()
	{
		return PlayerPrefManager.getIntVal (PlayerPrefManager.totalCoinsHave, 0);
	}

	public static void AddCoins (int coins)
	{
		setCoins (GetCoins () + coins);
	}

	public static void DeductCoins (int coins)
	{
		setCoins (GetCoins () - coins);
	}

	static void setCoins (int coins)
	{
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalCoinsHave, coins);
		if (coinsUpdatedEvent != null) {
			coinsUpdatedEvent ();
		}
	}
}
