// Stand-in for the Prime31 play-games and billing plug-ins (a sign-in service and a store, not rebuilt): records what was asked; every purchase answers unpaid unless a test switches it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool signedIn;
		/// <summary>Scores submitted: leaderboard id and score.</summary>
		public static readonly List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>>();
		public static readonly List<string> unlockedAchievements = new List<string>();
		public static int shownAchievements;
		public static readonly List<string> shownLeaderboards = new List<string>();

		/// <summary>
		/// Signs in at once and raises authenticationSucceededEvent with player id "player" before
		/// returning. The Play Games plug-in signs in asynchronously and can fail.
		/// </summary>
		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("PlayGames: authenticate");
			GPGManager.SignedIn("player");
		}
		public static void signOut()
		{
			signedIn = false;
			Debug.Log("PlayGames: signOut");
			GPGManager.SignedOut();
		}
		public static bool isSignedIn() { return signedIn; }
		public static void submitScore(string leaderboardId, long score) { submitScore(leaderboardId, score, string.Empty); }
		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			submittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
			Debug.Log("PlayGames: submitScore " + leaderboardId + " " + score);
		}
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			unlockedAchievements.Add(achievementId);
			Debug.Log("PlayGames: unlockAchievement " + achievementId);
		}
		public static void showAchievements()
		{
			shownAchievements++;
			Debug.Log("PlayGames: showAchievements");
		}
		public static void showLeaderboard(string leaderboardId)
		{
			shownLeaderboards.Add(leaderboardId);
			Debug.Log("PlayGames: showLeaderboard " + leaderboardId);
		}
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action userSignedOutEvent;
		internal static void SignedIn(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }
		internal static void SignedOut() { userSignedOutEvent?.Invoke(); }
	}
}

public sealed class GooglePurchase
{
	public string productId;
}

public static class GoogleIAB
{
	static bool paid;

	/// <summary>For tests only: whether purchases answer paid from now on.</summary>
	public static void answerPaidForTest(bool answerPaid) { paid = answerPaid; }

	/// <summary>
	/// Answers inside the call, failing with response 1 unless answerPaidForTest(true) was called.
	/// Google Play billing answers only after its purchase flow.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing: purchaseProduct " + sku + (paid ? " paid" : " unpaid"));
		if (paid) GoogleIABManager.Succeeded(new GooglePurchase { productId = sku });
		else GoogleIABManager.Failed("Purchase not paid: " + sku, 1);
	}
}

public static class GoogleIABManager
{
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	internal static void Succeeded(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
	internal static void Failed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
}
