/*
 * One instance persists and keeps a single AdMob interstitial, loading one in Awake and after each
 * runActions call. Each call shows the ad loaded before, if it is ready, and queues the next. The
 * instance also opens the more-games and share links and shows the Play Games screen that a button
 * asked for before sign-in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using Prime31;

/// <summary>
/// Game-wide settings and ads, kept across scene loads; a second copy destroys itself.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	/// <summary>
	/// Page names for runActions, each equal to its own name. runActions only logs the page and
	/// level, and shows the ad whatever page is passed.
	/// </summary>
	public static string MENU_page = "MENU_page", INGAME_page = "INGAME_page", LEVELCOMPLETE_page = "LEVELCOMPLETE_page", LEVELFAIL_page = "LEVELFAIL_page";
	public static float LcAdDelay = 1.5f, LfAdDelay = 2f;
	public static bool ismoreGamesShowing, needAdRotationVungle, ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
	public List<int> ratingPopupInThisLevels = new List<int> { 3, 6, 10 };
	public string shareIconLink = "https://store.example/bike-game";
	public string gameName = "Bike Game";
	public string description = "Ride, jump and unlock every level!";
	public string interstitialId = "interstitial-placeholder-id";
	public string moreGamesURL = "https://store.example/developer";
	public string shareURL = "https://share.example/";
	InterstitialAd interstitial;

	void Awake ()
	{
		if (mee != null && mee != this) {
			Destroy (gameObject);
			return;
		}
		mee = this;
		DontDestroyOnLoad (gameObject);
		loadAdmobForMenu ();
		// Removing first keeps a single subscription of onSignedIn.
		GPGManager.authenticationSucceededEvent -= onSignedIn;
		GPGManager.authenticationSucceededEvent += onSignedIn;
	}

	public void loadAdmobForMenu ()
	{
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void runActions (string page, int level)
	{
		Debug.Log ("runActions " + page + " level " + level);
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		// A new ad is loaded on every call, whether or not one was shown, because an interstitial
		// that has been shown cannot be shown again.
		loadAdmobForMenu ();
	}

	public static void moreGames ()
	{
		Application.OpenURL (mee.moreGamesURL);
	}

	public void ShareNativePopup (string link, string title, string text)
	{
		// Each value is escaped with Uri.EscapeDataString, so a title Bike Game goes out as
		// title=Bike%20Game.
		Application.OpenURL (shareURL + "?url=" + Uri.EscapeDataString (link) + "&title=" + Uri.EscapeDataString (title) + "&text=" + Uri.EscapeDataString (text));
	}

	public void jarToast (string msg)
	{
		Debug.Log ("Toast: " + msg);
	}

	// Sign-in asked for by the achievements or leaderboard button: show it now, once.
	static void onSignedIn (string id)
	{
		if (ShowAchievementsOnSignIn) {
			ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements ();
		}
		if (ShowLeaderBoardsOnSignIn) {
			ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard (GSConfig.LeaderBoardID);
		}
	}
}
