/*
 * Plays the built-in levels and the bike test scene by moving objects to fixed spots, running time
 * and tapping through the Host. It then checks score labels, transforms, component states and the
 * log. Level first resets the static flags that an earlier test may have left set, and Finish
 * moves the bike onto the finishing point and then waits for the completion screen.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Built-in levels (LEVEL1…13), the bike test scene and the level pieces.</summary>
public class LevelTests : Game
{
	// A built-in level with the intro already skipped once.
	static void Level(int n)
	{
		Introcam.isskiped = true;
		Finishblast.isfinished = false;
		Menu.Levelnumber = n;
		Load("LEVEL" + n);
	}

	// The bike on the finish, then the wait until the completion screen takes taps.
	static void Finish()
	{
		Host.Get(Bike).transform.position = Host.Get("Finishingpoint").transform.position;
		Host.Run(3.2f);
	}

	[Fact]
	public void FinishingABuiltInLevelScoresItAndPaysHalfTheTotal()
	{
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
		Level(1);
		Finish();
		Assert.True(Finishblast.isfinished);
		// A level score of 1000, no flips and a 3000 time bonus total 4000. The cash line shows
		// 100 + 4000 / 2 = 2100.
		Assert.Equal(new[] { "1000", "0", "3000", "4000", "2100" }, new[] { Label("Scorelevel"), Label("Flipsscore"), Label("Timebonus"), Label("Totallevelscore"), Label("Cash") });
		Assert.Equal(2100, PlayerPrefs.GetInt(gameEnum.Earnedcash));

		Host.Tap("Replay");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Finish();
		Host.Tap("Next");
		Assert.Equal("Menu", Application.loadedLevelName);
		foreach (string button in new[] { "Home", "Createnew" })
		{
			Level(1);
			Finish();
			Host.Tap(button);
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		// Whichever button leaves a built-in level's completion screen, prevScene records the
		// completion.
		Assert.Equal("NormalLevelCompleted", NewLvlCompleteUsercreating.prevScene);
	}

	[Fact]
	public void TheIntroFliesTheWaypointsUntilSkipped()
	{
		Introcam.isskiped = false;
		Load("LEVEL1");
		Camera main = Host.Get("Main Camera").GetComponent<Camera>(), intro = Host.Get("Introcamera").GetComponent<Camera>();
		GUITexture control = Host.Get("Accelerate").GetComponent<GUITexture>(), skip = Host.Get("Skip").GetComponent<GUITexture>();
		Host.Run(2.44f);
		Assert.False(main.enabled || control.enabled);
		Assert.True(skip.enabled);
		Assert.True(Vector3.Distance(intro.transform.position, Host.Get("Waypoints").GetComponent<WaypointDemo>().pos2.transform.position) < 0.2f);

		Host.Tap("Skip");
		Assert.True(main.enabled && control.enabled);
		Assert.False(intro.enabled || skip.enabled);
		// Skipping also zeroes the level timer, so the flight does not count against it.
		Assert.Equal(0, Leveltarget.roundedRestSeconds);

		// The skip is remembered, so a second load starts on the main camera at once.
		Load("LEVEL1");
		Assert.True(Host.Get("Main Camera").GetComponent<Camera>().enabled && Host.Get("Accelerate").GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void TheIntroHandsOverOnItsOwnAtTheEndOfItsRoute()
	{
		Introcam.isskiped = false;
		// Left alone, the intro reaches the end of its route within 10.5 seconds and hands over
		// the same way.
		Load("LEVEL1", 10.5f);
		Assert.True(Host.Get("Main Camera").GetComponent<Camera>().enabled && Host.Get("Accelerate").GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void TheTimeBonusDropsPastTheAllowedTimeAndFlipsCountTen()
	{
		Level(1);
		// Spinning at 2π rad/s about z for 2.5 seconds makes two and a half turns. Flips score 20,
		// or 10 per whole turn. The extra 29 seconds push the time bonus down to 1000, so the
		// total is 1000 + 20 + 1000 = 2020, and half of that, 1010, is paid as cash.
		Host.Get(Bike).GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 2 * (float)System.Math.PI);
		Host.Run(2.5f);
		Host.Get(Bike).GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Host.Run(29);
		Finish();
		Assert.Equal(new[] { "1000", "20", "1000", "2020", "1010" }, new[] { Label("Scorelevel"), Label("Flipsscore"), Label("Timebonus"), Label("Totallevelscore"), Label("Cash") });
	}

	[Fact]
	public void TheBikeTestSceneResetsAndHidesItsTarget()
	{
		Load("BikeTestingScene");
		GameObject bike = Host.Get("Bike");
		Place("Bike", 9.5f, 0);
		Host.Run(0.1f);
		// At x = 9.5 the target is reached: the reset button appears and the bike's controller is
		// switched off.
		Assert.True(Host.Get("resetbtn").activeSelf);
		Assert.False(bike.GetComponent<Pro_Bike>().enabled);

		Host.Tap("closebtn");
		Assert.Null(GameObject.Find("Targetpanel"));
		Host.Tap("Mousedowntest");
		Assert.NotNull(GameObject.Find("Targetpanel"));
		// The left argument is read before the assignment. This compares the old bike with the one
		// found now and keeps the new one for the next check.
		Assert.NotSame(bike, bike = Host.Get("Bike"));

		Place("Bike", 9.5f, 0);
		Host.Run(0.1f);
		Host.Tap("resetbtn");
		Assert.Null(GameObject.Find("resetbtn"));
		Assert.NotSame(bike, bike = Host.Get("Bike"));

		Place("Bike", 20, 0);
		Host.Run(0.1f);
		Assert.NotSame(bike, Host.Get("Bike"));
		// A bike placed at x = 20 is replaced by a new one at the origin.
		Assert.Equal(Vector3.zero, Host.Get("Bike").transform.position);
	}

	[Fact]
	public void PiecesThatMoveOnTheirOwn()
	{
		Level(1);
		Vector3 platform = Host.Get("Movingplatform").transform.position;
		Host.Run(1);
		Assert.True(Host.Get("Movingplatform").transform.position.y > platform.y + 1);
		Assert.NotEqual(0f, Host.Get("Ropejar").transform.eulerAngles.z);
		Assert.NotEqual(0f, Host.Get("Fan").transform.eulerAngles.z);
		Assert.Equal(new Vector3(70, 8, 0), Host.Get("Fallingcube").transform.position);
		Assert.Equal(Vector3.zero, Host.Get("Fallingcube").GetComponent<Rigidbody>().velocity);
		Host.Run(3);
		Assert.True(Host.Get("Rollingball").transform.position.x > 55);

		// The points field and the material property are not public, so reflection reads them.
		var trace = (List<Vector3>)typeof(PolyGenerator).GetField("points", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host.Get("Groundtrace").GetComponent<PolyGenerator>());
		Assert.Contains(trace, p => p.y == -1);
		var effect = Host.Get("Main Camera").GetComponent<ColorCorrectionEffect>();
		var material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(effect);
		Assert.Equal("Ramp", material.GetTexture("_RampTex").name);

		Place(Bike, 90, 0);
		Host.Run(0.1f);
		// Reaching x = 90 makes the game log the line arj.
		Assert.Contains("arj", log);
	}

	[Fact]
	public void TracksAndTheLiftGoBack10SecondsAfterTheRearWheelLeaves()
	{
		Level(1);
		Transform part = Host.Get("Trackpart1").transform, tilting = Host.Get("Tiltingtrack").transform, lift = Host.Get("Lift").transform;
		Place(Bike, 31, 0);
		Host.Run(1.1f);
		// Each part tilts while the bike is on it: Trackpart1 to 30 degrees and the tilting track
		// to 340, that is -20.
		Assert.Equal(30, part.eulerAngles.z, 1);
		Place(Bike, 41, 0);
		Host.Run(1.1f);
		Assert.Equal(340, tilting.eulerAngles.z, 1);
		Place("Lift", 50, -3);
		Place(Bike, 51, -1.6f);
		Host.Run(0.1f);
		Place(Bike, 0, 20);
		// Nine and a half seconds after the bike leaves, the lift is still down at -3. Another 0.6
		// seconds passes the 10-second mark, and every part is back in place.
		Host.Run(9.5f);
		Assert.Equal(-3, lift.position.y, 3);
		Host.Run(0.6f);
		Assert.Equal(new[] { 0f, 10f, 0f, -1.5f }, new[] { part.eulerAngles.z, Host.Get("Trackpart2").transform.eulerAngles.z, tilting.eulerAngles.z, lift.position.y });
	}

	[Fact]
	public void TheBarrelBlastsAndItsBlastsDestroyThemselves()
	{
		Level(1);
		Place(Bike, 79, 0);
		Host.Run(0.6f);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Host.Run(1);
		// The explosion removes itself within about a second.
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void TheTestScenePhotosLogAndCamera()
	{
		Load("BikeTestingScene");
		Host.Tap("Capture");
		Host.Tap("Showphoto");
		Assert.Equal(732, Host.Get("Photo1").GetComponent<UnityEngine.UI.Image>().overrideSprite.texture.width);

		Place("Bike", 5, 0);
		Host.Run(0.5f);
		Assert.Equal(5, Host.Get("Main Camera").transform.position.x, 2);

		Load("LEVEL1");
		Load("BikeTestingScene");
		Assert.NotNull(GameObject.Find("Levelmusic"));
	}
}
