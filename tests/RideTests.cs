/*
 * Plays the Game_Main ride scene through the Host harness and checks the HUD texts, the
 * level-complete and level-fail pages, pause, the exit dialog, ads and GameController's per-level
 * score table. The constructor resets the static state each fact depends on: selected level, bike
 * parts, scores, the daily-challenge flag, and the submitted scores and achievements. Play turns a
 * 1-based level into the 0-based levelToLoad before loading. BikeAt moves the bike to an x
 * position and then runs time, and this is how facts reach the finish near x 49, the crash spot
 * near 29.5 and the trigger zones.
 */
using System.Globalization;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The ride scene Game_Main, GameController's score rules, and the level pieces placed in its levels.</summary>
public class RideTests : Game
{
	public RideTests()
	{
		// The help overlay is marked as already seen, so it does not cover the ride; the first
		// fact clears this to check the overlay.
		Help.helpshown = true;
		LevelSelection_BikeMaster.SelectedLevel = 1;
		LevelsManager.levelToLoad = 0;
		BikeUpgrade.current_bike = BikeUpgrade.current_helmet = BikeUpgrade.current_jacket = BikeUpgrade.current_pant = 1;
		// The table is cloned so that facts which lower or raise scores never change fixedscores
		// itself.
		GameController.levelscores = (int[])GameController.fixedscores.Clone();
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		gameConfigs.ismoreGamesShowing = false;
		PlayGameServices.submittedScores.Clear();
		PlayGameServices.unlockedAchievements.Clear();
	}

	static void Play(int level)
	{
		LevelSelection_BikeMaster.SelectedLevel = level;
		LevelsManager.levelToLoad = level - 1;
		Load("Game_Main");
	}

	// Puts the bike at x (as the example's `move Bike X 1` does) and runs the frames given.
	static void BikeAt(float x, float seconds)
	{
		RBike.obj.transform.position = new Vector3(x, 1, 0);
		Host.Run(seconds);
	}

	[Fact]
	public void ForwardMovesTheBikeAndTheInputsActOnIt()
	{
		Help.helpshown = false;
		BikeUpgrade.current_bike = 2;
		BikeUpgrade.current_helmet = 3;
		Load("Game_Main");
		Assert.True(Active("Help"));
		BikeUpgrade upgrade = Host.Get("Player").GetComponent<BikeUpgrade>();
		Assert.True(upgrade.bikes[1].activeSelf && !upgrade.bikes[0].activeSelf);
		Assert.Equal("Helmet3", RBike.obj.anim_helmet.material.mainTexture.name);

		Rigidbody2D body = RBike.obj.GetComponent<Rigidbody2D>();
		// Holding backward for 0.3 s gives a negative x velocity; then 3 s forward gives a
		// distance from 3 to 10, a clock of 00:03, and a camera level with the bike in x.
		Host.Hold("BackwardInput", 0.3f);
		Assert.True(body.velocity.x < 0);
		Host.Hold("ForwardInput", 3);
		Assert.InRange(float.Parse(TextOf("DistanceText"), CultureInfo.InvariantCulture), 3, 10);
		Assert.Equal("00:03", TextOf("TimeText"));
		Assert.Equal(body.transform.position.x, Camera.main.transform.position.x, 1);

		// The first Space gives an upward speed above 1; a second press in the air does not raise
		// it further.
		Host.Key(KeyCode.Space);
		Host.Frame();
		float vy = body.velocity.y;
		Host.Key(KeyCode.Space);
		Assert.True(vy > 1 && body.velocity.y <= vy);
		Assert.False(CollisionTester2D.rear_collided);

		// Leaning back lifts the front; left alone, the rider leans forward against that tilt.
		Host.Hold("LeftLean", 0.7f);
		Assert.InRange(body.transform.localEulerAngles.z, 45, 90);
		Assert.Equal("LeanForward", Host.Get("AnChar").GetComponent<Animation>().current);

		// The help overlay is gone after 5 s and does not come back when the scene is reloaded.
		Host.Run(5);
		Assert.False(Active("Help"));
		Load("Game_Main");
		Assert.False(Active("Help"));
	}

	[Fact]
	public void CoinsRiddenThroughAreCounted()
	{
		Load("Game_Main");
		Host.Hold("ForwardInput", 3);
		// Three coins lie along the first 3 s of forward riding, and each collected coin is
		// deactivated.
		Assert.Equal("3", TextOf("CoinText"));
		Assert.False(Active("Coin"));
	}

	[Fact]
	public void FinishShowsTheSummaryAndPaysOut()
	{
		Load("Game_Main");
		Host.Hold("ForwardInput", 3);
		// Reaching x 49 finishes the level, but the page appears only between 1.4 s and 2.2 s
		// later.
		BikeAt(49, 1.4f);
		Assert.False(Active("LevelCompletePage"));
		Host.Run(0.8f);
		Assert.Contains(TextOf("BadgeText"), new[] { "Good Job!", "Exciting Drive!", "You did it!" });
		// Total = 3 coins + 1000 level score = 1003; this is saved, submitted to Play Games, and
		// opens level 2.
		Assert.Equal(" 3", TextOf("CoinsSummary"));
		Assert.Equal(" 1000", TextOf("LevelScoreSummary"));
		Assert.Equal(" 1003", TextOf("TotalScoreSummary"));
		Assert.Equal(1003, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal("3", TextOf("TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));
		Assert.Equal(1003, PlayGameServices.submittedScores[0].Value);

		Host.Tap("LcReplayBtn");
		Host.Run(0.1f);
		Assert.True(Application.loadedLevelName == "Game_Main" && !Active("LevelCompletePage"));
		BikeAt(49, 2);
		Host.Tap("LcNextBtn");
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
		// Next goes back to MENU_BIKEMASTER and asks it to start on page 1.
		Assert.Equal(1, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void CrashFailsOnceAfterTwoSeconds()
	{
		Load("Game_Main");
		Host.Run(1);
		// The crash swaps the animated rider AnChar for the physics rider PhChar, and the fail
		// page appears between 1.9 s and 2.1 s later.
		BikeAt(29.5f, 1.9f);
		Assert.True(Active("PhChar") && !Active("AnChar"));
		Assert.False(Active("LevelFailPage"));
		Host.Run(0.2f);
		Assert.Contains(TextOf("FailText"), new[] { "Try  again now!", "You Failed!", "Track Crash!", "Bike Busted!" });
		// Each fail lowers the level's score by 100, here from 1000 to 900. Riding on afterwards
		// does not count a second fail until replay.
		Assert.Equal(900, GameController.levelscores[0]);
		BikeAt(40, 2.5f);
		Assert.Equal(900, GameController.levelscores[0]);

		Host.Tap("LfReplayBtn");
		Host.Run(0.1f);
		Assert.Equal("00:00", TextOf("TimeText"));
		BikeAt(40, 2.1f);
		Assert.Equal(800, GameController.levelscores[0]);
		Host.Tap("LfHomeBtn");
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTheClock()
	{
		Load("Game_Main");
		Host.Run(1);
		Host.Tap("PauseBtn");
		Host.Run(2);
		// Pausing sets timeScale to 0, so the clock stays at 00:01; after resuming, 2 s more reads
		// 00:03.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("00:01", TextOf("TimeText"));
		Host.Tap("ResumeBtn");
		Host.Run(2);
		Assert.Equal("00:03", TextOf("TimeText"));

		Host.Tap("PauseBtn");
		Host.Tap("PauseReplayBtn");
		Host.Run(0.1f);
		// Replay and home from the pause menu both put timeScale back to 1.
		Assert.True(Time.timeScale == 1 && TextOf("TimeText") == "00:00");
		Host.Tap("PauseBtn");
		Host.Tap("PauseHomeBtn");
		Assert.True(Time.timeScale == 1 && Application.loadedLevelName == "MENU_BIKEMASTER");
	}

	[Fact]
	public void BackKeyAsksBeforeLeaving()
	{
		Load("Game_Main");
		Host.Key(KeyCode.Escape);
		Assert.True(Active("ExitDialog"));
		Host.Tap("ExitNoBtn");
		Assert.False(Active("ExitDialog") || Active("LevelFailPage"));
		Host.Key(KeyCode.Escape);
		Host.Tap("ExitYesBtn");
		// Confirming the exit shows the fail page. Once that page is open, Escape no longer opens
		// the dialog.
		Assert.True(Active("LevelFailPage") && !Active("ExitDialog"));
		Assert.False(gameConfigs.ismoreGamesShowing);
		Host.Key(KeyCode.Escape);
		Assert.False(Active("ExitDialog"));
	}

	[Fact]
	public void PageAdsFollowTheirDelays()
	{
		// Counts log lines that start with "Ad shown": one at load, one LcAdDelay after finishing,
		// one at the replay load, and one LfAdDelay after the fail.
		int Ads() { return log.Count(line => line.StartsWith("Ad shown")); }
		Load("Game_Main");
		Assert.Equal(1, Ads());
		BikeAt(49, gameConfigs.LcAdDelay - 0.1f);
		Assert.Equal(1, Ads());
		Host.Run(0.2f);
		Assert.Equal(2, Ads());
		Host.Tap("LcReplayBtn");
		Host.Run(0.1f);
		Host.Key(KeyCode.Escape);
		Host.Tap("ExitYesBtn");
		Host.Run(gameConfigs.LfAdDelay - 0.1f);
		Assert.Equal(3, Ads());
		Host.Run(0.2f);
		Assert.Equal(4, Ads());
	}

	[Fact]
	public void CompletionPaysTheReducedScoreThenRefillsIt()
	{
		// A completion pays the lowered score of 700 and then refills the level to 1000, so a
		// replay pays 1000 and brings the total to 1700.
		GameController.levelscores[0] = 700;
		Load("Game_Main");
		BikeAt(49, 2);
		Assert.Equal(" 700", TextOf("LevelScoreSummary"));
		Assert.Equal(1000, GameController.levelscores[0]);
		Host.Tap("LcReplayBtn");
		Host.Run(0.1f);
		BikeAt(49, 2);
		Assert.Equal(1700, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
	}

	[Fact]
	public void FailPenaltyStopsAtHalfTheFullScore()
	{
		Play(3);
		GameController.levelscores[2] = 1050;
		// A fail from 1050 stops at 1000, and a further fail leaves it there.
		GameController.NotifyLevelFail();
		Assert.Equal(1000, GameController.levelscores[2]);
		GameController.NotifyLevelFail();
		Assert.Equal(1000, GameController.levelscores[2]);
	}

	[Fact]
	public void OnlyFinishingTheHighestOpenLevelOpensANewOne()
	{
		// With 4 levels open, finishing level 2 opens nothing, while finishing level 4 opens level
		// 5.
		PlayerPrefs.SetInt(PlayerPrefManager.levelsUnlocked, 4);
		Play(2);
		BikeAt(49, 0.1f);
		Assert.Equal(4, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));
		Play(4);
		BikeAt(49, 0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));
		// A daily-challenge ride does not unlock levels even when it is the highest open level.
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		Play(5);
		BikeAt(49, 0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));

		PlayerPrefs.SetInt(PlayerPrefManager.levelsUnlocked, 30);
		// Level 30 does not raise the count beyond 30; it unlocks three achievements and shows
		// GameOver after 1.5 s.
		Play(30);
		BikeAt(49, 0.1f);
		Assert.Equal(30, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));
		Assert.Equal(3, PlayGameServices.unlockedAchievements.Count);
		Host.Run(1.5f);
		Assert.True(Active("GameOver"));
	}

	[Fact]
	public void SlowMotionZoneSlowsTime()
	{
		Load("Game_Main");
		// The slow-motion zone at x 14.5 sets timeScale to 0.3.
		BikeAt(14.5f, 0.1f);
		Assert.Equal(0.3f, Time.timeScale);
	}

	[Fact]
	public void LooseCrateFliesOffWhenTheRiderHitsIt()
	{
		Load("Game_Main");
		BikeAt(20, 0.2f);
		Assert.True(Host.Get("Crate").GetComponent<Rigidbody>().velocity.x > 0);
	}

	[Fact]
	public void GateTurnsAndSlidesWhenTheBikeComes()
	{
		Load("Game_Main");
		// At x 25 the gate ends up turned 90 degrees about x and slid to local x 3.
		BikeAt(25, 1.1f);
		Assert.Equal(90, Host.Get("Gate").transform.localEulerAngles.x, 1);
		Assert.Equal(3, Host.Get("Gate").transform.localPosition.x, 1);
	}

	[Fact]
	public void SceneryLeapfrogsBehindTheCamera()
	{
		Load("Game_Main", 0.3f);
		// With the bike at x -40, Scenario2 is moved to x -91.
		BikeAt(-40, 0.1f);
		Assert.Equal(-91, Host.Get("Scenario2").transform.position.x, 1);
	}

	[Fact]
	public void WaterScrollsItsTexture()
	{
		Load("Game_Main", 1);
		// After loading, the water's main texture offset in x lies between 0.9 and 1.2.
		Assert.InRange(Host.Get("Water").GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 0.9f, 1.2f);
	}
}
