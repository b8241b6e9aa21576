/*
 * Checks the newer menu scene through taps, drags and timed runs on the Host. It reads the results
 * from static fields of the game's service and ad classes, PlayerPrefs, UI texts and which pages
 * are active. Menu resets the statics and prefs that earlier tests may have changed before every
 * load. Counters such as shownAchievements keep counting across tests, so they are only compared
 * as differences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The newer menu scene (MENU_BIKEMASTER): what it does and the rules it rests on.</summary>
public class MenuTests : Game
{
	/// <summary>Loads the menu from a known start: signed out, the sign-in prompt already asked, level 1, the given coins.</summary>
	static void Menu(int coins = 0, int levelsUnlocked = 1, bool asked = true)
	{
		// These statics outlive a scene load; otherwise a previous test's sign-in, ad state,
		// chosen level or start page would carry over.
		PlayGameServices.signedIn = false;
		gameConfigs.ShowAchievementsOnSignIn = gameConfigs.ShowLeaderBoardsOnSignIn = false;
		GoogleMobileAdsDemoScript.VideoOpened = false;
		GoogleMobileAdsDemoScript.rotationID = 1;
		LevelSelection_BikeMaster.SelectedLevel = 1;
		AllMenuController_BikeMaster.startwithPage = 0;
		// With the prompt marked as asked, no sign-in happens by itself.
		// MenuOpensWithAdAndOneTimeSignIn passes false to see the automatic one.
		if (asked) PlayerPrefs.SetInt(PlayerPrefManager.authenticationAsked, 1);
		PlayerPrefs.SetInt(PlayerPrefManager.totalCoinsHave, coins);
		PlayerPrefs.SetInt(PlayerPrefManager.levelsUnlocked, levelsUnlocked);
		Load("MENU_BIKEMASTER");
	}

	static void Tap(params string[] names) { foreach (string n in names) Host.Tap(n); }
	/// <summary>The sign-in button's sprite: 1 signed in, 0 signed out.</summary>
	static int SignSkin() { return Array.IndexOf(Menu_BikeMaster.obj.gSignSkins, Menu_BikeMaster.obj.signInBtn.image.overrideSprite); }

	/// <summary>From the menu to the upgrade page through the level page.</summary>
	static void ToUpgrade()
	{
		Tap("PlayBtn");
		Host.Run(1.1f);
		Tap("LevelPlayBtn");
		Host.Run(0.2f);
	}

	[Fact]
	public void MenuOpensWithAdAndOneTimeSignIn()
	{
		Menu(asked: false);
		Assert.Contains(log, l => l.StartsWith("Ad shown: interstitial"));
		// The play button starts 800 below and has slid to 0 about 4.5 seconds in.
		Assert.Equal(-800, Host.Get("PlayBtn").transform.position.y, 1);
		Host.Run(1.5f);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefManager.authenticationAsked));
		Assert.Equal(1, SignSkin());
		Host.Run(3f);
		Assert.Equal(0, Host.Get("PlayBtn").transform.position.y, 1);

		// startwithPage is used only once: the level page opens and the field goes back to 0.
		AllMenuController_BikeMaster.startwithPage = 1;
		Load("MENU_BIKEMASTER", 0.3f);
		Assert.True(Active("LevelPage"));
		Assert.False(Active("MenuPage"));
		Assert.Equal(0, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void SignInAndOutFromEachEntryPoint()
	{
		Menu();
		Load("MENU_BIKEMASTER");
		Assert.Equal(0, SignSkin());
		Tap("SignInBtn");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(1, SignSkin());
		Tap("SignInBtn");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal(0, SignSkin());

		// The settings sign-in signs in and the game services button toggles. Signing back in
		// before leaving keeps the menu's button in step.
		Tap("SettingsBtn", "SettingsSignInBtn");
		Assert.True(PlayGameServices.isSignedIn());
		Tap("GameServicesBtn");
		Assert.False(PlayGameServices.isSignedIn());
		Tap("GameServicesBtn", "SettingsBackBtn");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(1, SignSkin());
	}

	[Fact]
	public void AchievementsAndLeaderboard()
	{
		Menu();
		int shown = PlayGameServices.shownAchievements, boards = PlayGameServices.shownLeaderboards.Count;
		Tap("AchievementsBtn");
		// Opening achievements while signed out signs in first.
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(shown + 1, PlayGameServices.shownAchievements);
		Tap("LeaderboardBtn");
		Assert.Equal(GSConfig.LeaderBoardID, PlayGameServices.shownLeaderboards.Last());
		Assert.Equal(boards + 1, PlayGameServices.shownLeaderboards.Count);

		AdsManager.mee.PushLeaderBoardScore(1234);
		AdsManager.mee.UnlockAchivement("ach-1");
		Assert.Equal(new KeyValuePair<string, long>(GSConfig.LeaderBoardID, 1234), PlayGameServices.submittedScores.Last());
		Assert.Equal("ach-1", PlayGameServices.unlockedAchievements.Last());
	}

	[Fact]
	public void LevelPageTilesAndChoice()
	{
		Menu(levelsUnlocked: 3);
		Tap("PlayBtn");
		Host.Run(1.1f);
		LevelSObject[] tiles = UnityEngine.Object.FindObjectsOfType<LevelSObject>();
		// FindObjectsOfType gives no set order, so the numbers are sorted numerically before being
		// compared with 1 to 30.
		Assert.Equal(Enumerable.Range(1, 30).Select(i => i.ToString()), tiles.Select(t => t.lvlNumber.text).OrderBy(int.Parse));
		Assert.Equal(3, tiles.Count(t => t.isLock == 0));
		// With 3 levels unlocked, the highest open one, 3, is preselected.
		Assert.Equal(3, LevelSelection_BikeMaster.SelectedLevel);
		Assert.True(Host.Get("LevelPlayBtn").GetComponent<Button>().interactable);

		Tap("level2");
		Assert.Equal(2, LevelSelection_BikeMaster.SelectedLevel);
		Host.Run(1.1f);
		Assert.True(Active("UpgradePage"));
		Tap("UpgradeBackBtn", "LevelPlayBtn");
		Assert.True(Active("UpgradePage"));
	}

	[Fact]
	public void UpgradeShopBuysAndPlays()
	{
		Menu(coins: 500, levelsUnlocked: 2);
		ToUpgrade();
		Tap("BikeBtn", "Item2");
		Assert.Equal("Lightning Bolter", TextOf("ItemName"));
		Assert.Equal("4000", TextOf("ItemPrice2"));
		Tap("JerseyBtn", "Item2", "UpgradePlayBtn");
		Assert.True(Active("BuyAlert"));
		Tap("NoBtn");
		Assert.Equal(500, StoreManager.GetCoins());
		Tap("UpgradePlayBtn", "YesBtn");
		// The jersey costs 200 (500 - 200 = 300), and once bought it becomes Selected.
		Assert.Equal(300, StoreManager.GetCoins());
		Assert.Equal(new[] { 1, 0, 1, 1, 1 }, PlayerPrefsX.GetIntArray(PlayerPrefManager.shirtsUnlocked, 1, 5));
		Assert.Equal("Selected", TextOf("ItemPrice2"));

		// With 300 coins left, choosing Item3 and tapping play opens the coin store instead.
		Tap("Item3", "UpgradePlayBtn");
		Assert.True(Active("StorePage"));
		Tap("StoreBackBtn");
		Assert.True(Active("UpgradePage"));

		Tap("Item2", "UpgradePlayBtn");
		Assert.Equal(2, BikeUpgrade.current_jacket);
		Assert.Equal("Game_Main", Application.loadedLevelName);
		// Selected level 2 loads as index 1 in Game_Main, with only Level2 active.
		Assert.Equal((1, true, false), (LevelsManager.levelToLoad, Active("Level2"), Active("Level1")));
	}

	[Fact]
	public void CoinStoreUnpaidThenPaid()
	{
		Menu(coins: 100);
		Tap("StoreBtn", "Pack1");
		Assert.Equal(100, StoreManager.GetCoins());
		Assert.Contains(log, l => l.StartsWith("Toast: Purchase failed"));
		// Paid answers are turned on only for Pack2 and turned off in finally, so a failed tap
		// cannot leave later tests paying.
		GoogleIAB.answerPaidForTest(true);
		try { Tap("Pack2"); }
		finally { GoogleIAB.answerPaidForTest(false); }
		Assert.Equal(100 + InAppPurchaseManager.coinsOfSkus[1], StoreManager.GetCoins());
		Tap("StoreBackBtn");
		Assert.True(Active("MenuPage"));
	}

	[Fact]
	public void RewardVideosForCoinsAndUnlock()
	{
		Menu();
		ToUpgrade();
		Tap("FreeCoinsBtn");
		Host.Run(0.1f);
		Assert.Equal(500, StoreManager.GetCoins());
		Assert.Contains("Toast: Congratulations you got 500 Coins..", log);

		Tap("BikeBtn", "Item3", "WatchVideosBtn");
		Host.Run(0.1f);
		// After one watch the item still asks for four videos. Four more watches unlock it and
		// select it.
		Assert.Equal("Watch 4 Videos to Unlock", TextOf("ItemPrice2"));
		for (int i = 0; i < 4; i++) { Tap("WatchVideosBtn"); Host.Run(0.1f); }
		Assert.Equal("Selected", TextOf("ItemPrice2"));
		Assert.Equal(new[] { 1, 1, 0, 1, 1 }, PlayerPrefsX.GetIntArray(PlayerPrefManager.bikesUnlocked, 1, 5));
	}

	[Fact]
	public void DailyChallenge()
	{
		// A stored time that has passed opens the challenge again.
		PlayerPrefs.SetString(PlayerPrefManager.dailyCTime, DateTime.Now.AddMinutes(-1).ToString());
		Menu();
		Tap("DailyBtn");
		Host.Run(0.3f);
		Assert.InRange(LevelSelection_BikeMaster.SelectedLevel, 5, 28);
		Assert.True(Active("YesPop"));
		Assert.False(Active("NoPop"));
		int level = LevelSelection_BikeMaster.SelectedLevel;
		Tap("DailyPlayBtn");
		// Playing stores a new time 24 hours ahead. The lower bound of 23.9 allows six minutes for
		// the steps in between.
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString(PlayerPrefManager.dailyCTime)) - DateTime.Now).TotalHours, 23.9, 24);
		Assert.Equal("Game_Main", Application.loadedLevelName);
		// As on the level page, the level is loaded by its number minus one.
		Assert.Equal(level - 1, LevelsManager.levelToLoad);
		Assert.True(DailyChallangePage_BM.isDailyChalLevelPlaying);

		// Completing it pays 200 coins once and closes the challenge.
		Host.Run(0.5f);
		Host.Get("Bike").transform.position = Host.Get("Finish").transform.position;
		Host.Run(2f);
		Assert.True(Active("DailyChallengeReward"));
		// The reward is 200 on top of the coins the run collected.
		Assert.Equal(200 + GameController.coinscore_kk, StoreManager.GetCoins());
		Assert.False(DailyChallangePage_BM.isDailyChalLevelPlaying || DailyChallengeTimer.DailyChallangeActive);

		Load("MENU_BIKEMASTER");
		// Returning to the menu leaves one of each of these objects, not two.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<gameConfigs>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundManager>());
		Tap("DailyBtn");
		Host.Run(0.3f);
		Assert.True(Active("NoPop"));
		// The countdown starts just under a day: 23:59 and some seconds.
		Assert.Matches("^23:59:[0-9]+$", TextOf("DailyTime"));
	}

	[Fact]
	public void RateUsOnListedLevelWhileUnrated()
	{
		// Menu() is not called, so the rated flag is unset, and level 3 is one of the levels that
		// show the popup.
		LevelSelection_BikeMaster.SelectedLevel = 3;
		Load("MENU_BIKEMASTER");
		Assert.Contains(3, gameConfigs.mee.ratingPopupInThisLevels);
		Assert.True(Active("RateUsPopup"));
		Tap("RateNowBtn");
		Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefManager.rated));
		Assert.Contains(Host.OpenedUrls, u => u.StartsWith("market://details"));
		Assert.False(Active("RateUsPopup"));
		// Once rated, the popup stays away even on a listed level.
		Load("MENU_BIKEMASTER");
		Assert.False(Active("RateUsPopup"));
	}

	[Fact]
	public void SettingsOpensAndReturns()
	{
		Menu();
		Tap("SettingsBtn");
		Assert.True(Active("SettingsPage"));
		Assert.False(Active("MenuPage"));
		Tap("SettingsBackBtn");
		Assert.False(Active("SettingsPage"));
		Assert.True(Active("MenuPage"));
	}

	[Fact]
	public void ShareMoreGamesLikeRateOpenUrls()
	{
		Menu();
		Tap("ShareBtn", "MoreGamesBtn", "LikeBtn", "RateBtn");
		gameConfigs c = gameConfigs.mee;
		Assert.Equal(4, Host.OpenedUrls.Count);
		// The URLs are opened in tap order. The share link is the share URL with the escaped icon
		// link and game name as its url and title parameters.
		Assert.StartsWith(c.shareURL + "?url=" + Uri.EscapeDataString(c.shareIconLink) + "&title=" + Uri.EscapeDataString(c.gameName), Host.OpenedUrls[0]);
		Assert.Equal(c.moreGamesURL, Host.OpenedUrls[1]);
		Assert.StartsWith("https://", Host.OpenedUrls[2]);
		Assert.StartsWith("market://", Host.OpenedUrls[3]);
	}

	[Fact]
	public void CoinTextsFollowEveryChange()
	{
		Menu(coins: 150);
		Assert.Equal("150", TextOf("MenuCoins"));
		ToUpgrade();
		Assert.Equal("150", TextOf("UpgradeCoins"));
		Tap("FreeCoinsBtn");
		Host.Run(0.1f);
		// 150 + 500 from the video gives 650, then 650 - 200 for the jersey gives 450, and each
		// page's label follows.
		Assert.Equal("650", TextOf("UpgradeCoins"));
		Tap("JerseyBtn", "Item2", "UpgradePlayBtn", "YesBtn");
		Assert.Equal("450", TextOf("UpgradeCoins"));
		Tap("UpgradeStoreBtn");
		Assert.Equal("450", TextOf("StoreCoins"));
	}

	[Fact]
	public void SliderSnapsToTheNearestLevelWithinItsEnds()
	{
		Menu(levelsUnlocked: 30);
		Tap("PlayBtn");
		// The slider sits at x = -5 × (level - 1): level 30 at -145, 27 at -130 and 1 at 0.
		Assert.Equal(-145, Host.Get("Slider").transform.position.x, 2);
		// Each 5 × 72 = 360 units of drag moves one level, rounded to the nearest step. From 30,
		// -720 would go two levels past it and stops at 30; 2.6 steps move three levels; 0.4 steps
		// move none; and 40 steps stop at level 1.
		Host.Drag("Slider", -720);
		Assert.Equal(30, LevelSelection_BikeMaster.SelectedLevel);
		Host.Drag("Slider", 5 * 72 * 2.6f);
		Assert.Equal(27, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Equal(-130, Host.Get("Slider").transform.position.x, 2);
		Host.Drag("Slider", 5 * 72 * 0.4f);
		Assert.Equal(27, LevelSelection_BikeMaster.SelectedLevel);
		Host.Drag("Slider", 5 * 72 * 40);
		Assert.Equal(1, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Equal(0, Host.Get("Slider").transform.position.x, 2);
	}

	[Fact]
	public void LockedLevelsPlayButtonIsNotInteractable()
	{
		Menu(levelsUnlocked: 2);
		Tap("PlayBtn");
		// One step to the left selects level 3, which is locked when two levels are unlocked.
		Host.Drag("Slider", -5 * 72);
		Host.Run(1.1f);
		Assert.Equal(3, LevelSelection_BikeMaster.SelectedLevel);
		Assert.False(Host.Get("LevelPlayBtn").GetComponent<Button>().interactable);
		// The tap does nothing, and the level page stays.
		Tap("LevelPlayBtn");
		Assert.True(Active("LevelPage"));
		Host.Drag("Slider", 5 * 72);
		Host.Run(0.6f);
		Assert.True(Host.Get("LevelPlayBtn").GetComponent<Button>().interactable);
	}

	[Fact]
	public void SignInFlagsShowWhatWasAskedOnceSignedIn()
	{
		Menu();
		int shown = PlayGameServices.shownAchievements, boards = PlayGameServices.shownLeaderboards.Count;
		// ShowLeaderBoard shows the board at once and leaves no flag set. It must also sign in,
		// since only then do the two SignInBtn taps below go out and back in, and the later taps
		// add up.
		AdsManager.mee.ShowLeaderBoard();
		Assert.False(gameConfigs.ShowLeaderBoardsOnSignIn);
		Assert.Equal(boards + 1, PlayGameServices.shownLeaderboards.Count);
		Tap("SignInBtn", "SignInBtn");
		Assert.Equal(boards + 1, PlayGameServices.shownLeaderboards.Count);
		Assert.Equal(shown, PlayGameServices.shownAchievements);

		// Asked while signed out: shown by whichever sign-in comes next, and cleared.
		Tap("SignInBtn");
		gameConfigs.ShowAchievementsOnSignIn = gameConfigs.ShowLeaderBoardsOnSignIn = true;
		Tap("SignInBtn");
		Assert.Equal(shown + 1, PlayGameServices.shownAchievements);
		Assert.Equal(boards + 2, PlayGameServices.shownLeaderboards.Count);
		Assert.False(gameConfigs.ShowAchievementsOnSignIn || gameConfigs.ShowLeaderBoardsOnSignIn);

		// The settings' sign-in drops a pending achievements request.
		Tap("SignInBtn");
		gameConfigs.ShowAchievementsOnSignIn = true;
		Tap("SettingsBtn", "SettingsSignInBtn");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(shown + 1, PlayGameServices.shownAchievements);
	}
}
