/*
 * Drives the Premenu and Menu scenes through the Host harness inherited from Game by tapping,
 * typing, dragging and advancing time, then checks scene names, transforms, textures, labels and
 * PlayerPrefs. Each fact calls Load before acting, and most then need Host.Run so that timed
 * slides, fades and camera moves have finished before the asserts. The player-levels fact first
 * publishes two levels to the server and keeps the returned codes, because tile captions, the
 * download field and the share link are all matched against those codes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The older splash, shop and player levels panel, their rules, and the menu's level pieces.</summary>
public class OldMenuTests : Game
{
	/// <summary>
	/// Buttons and detail panels show their state by swapping textures, so the shop asserts compare
	/// texture names such as "BUY" or "Available" rather than label text.
	/// </summary>
	static string TextureOf(string name) { return Host.Get(name).GetComponent<GUITexture>().texture.name; }

	/// <summary>
	/// Posts the level name and data as form fields to the server's publish endpoint and returns
	/// the response text, which the tests then use as the level's code.
	/// </summary>
	static string Publish(string name, string data)
	{
		var form = new WWWForm();
		form.AddField("name", name);
		form.AddField("data", data);
		return new WWW(Scenes.ServerUrl + "publish", form).text;
	}

	[Fact]
	public void SplashFadesTheTitleInAndOpensTheMenu()
	{
		Load("Premenu");
		// After 2.1 s the title alpha is already 1 but the scene is still Premenu; only after 2
		// more seconds is Menu loaded.
		Host.Run(2.1f);
		Assert.Equal(1f, Host.Get("Title").GetComponent<GUITexture>().color.a);
		Assert.Equal("Premenu", Application.loadedLevelName);
		Host.Run(2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ShopShowsPricesAndBuysOnlyWithEnoughCash()
	{
		// With 20000 cash, buying Bike2 at 15000 leaves 5000, which is then too little for Bike3.
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 20000);
		Load("Menu");
		Host.Tap("Level3");
		Host.Run(1);
		Assert.Equal(3, Menu.Levelnumber);
		Assert.Equal(0f, Host.Get("UpgradePage").transform.position.x);

		Host.Tap("Bike2");
		Assert.Equal(new[] { "15000", "BUY", "Bike2details" }, new[] { Label("Cost"), TextureOf("Buy"), TextureOf("Bikedetails") });
		Host.Run(0.1f);
		Assert.Equal("Bike2", Host.Get("BikeBody").GetComponent<Renderer>().material.mainTexture.name);
		Host.Tap("Buy");
		Assert.Equal(5000, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		// The unlock string holds one character per bike, so buying Bike2 turns its second
		// character to 1.
		Assert.Equal("110000000", PlayerPrefs.GetString(gameEnum.Bikesunlocked));
		Assert.Equal(new[] { "", "Available", "5000" }, new[] { Label("Cost"), TextureOf("Buy"), Label("Earnedcash") });
		Host.Tap("Bike2");
		Assert.Equal("Available", TextureOf("Buy"));

		Host.Tap("Helmet9");
		Assert.Equal("Helmet9", Host.Get("Helmetobj").GetComponent<Renderer>().materials[0].mainTexture.name);
		Host.Tap("Bike3");
		Host.Tap("Buy");
		// A failed buy only changes the cost label; cash and the unlock string keep their earlier
		// values.
		Assert.Equal("NO CASH", Label("Cost"));
		Assert.Equal(5000, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		Assert.Equal("110000000", PlayerPrefs.GetString(gameEnum.Bikesunlocked));
	}

	[Fact]
	public void PlayerLevelsPanelListsDownloadsAndShowsOwnLevels()
	{
		string first = Publish("Hill", "1|Ramp1,5,-3,0;"), second = Publish("Valley", "2|Bridge1,8,-9,0;");
		// The player's own list holds the first code under a "MINE1_" prefix, and that code is
		// marked as published.
		PlayerPrefs.SetString("createulevels", "MINE1_" + first);
		PlayerPrefs.SetString(first + "ispublished", "true");
		Load("Menu");
		Host.Tap("Userlevelsbtn");
		Host.Run(2.1f);
		Assert.True(Menu_Vallavex.InUserlvlActive);
		Host.Tap("downTab1");
		Host.Run(0.6f);
		// Each tile caption ends with "name (code)", which is how both published levels are found.
		string[] tiles = Object.FindObjectsOfType<Tile>().Select(t => t.srNoTxt.text).ToArray();
		Assert.Contains(tiles, t => t.EndsWith("Hill (" + first + ")"));
		Assert.Contains(tiles, t => t.EndsWith("Valley (" + second + ")"));

		Host.Tap("Download");
		Host.Run(0.6f);
		Host.Type(second);
		Host.Tap("Downloadlvlbtn");
		Assert.Equal(second, PlayerPrefs.GetString("ulevelss"));
		Assert.Equal("2|Bridge1,8,-9,0;", PlayerPrefs.GetString(second + "data"));
		Host.Drag("SliderControlHorizontal", -2000);
		// A drag of -2000 goes past the end, and the slider stops at x -0.17.
		Assert.Equal(-0.17f, Host.Get("SliderControlHorizontal").transform.position.x, 3);
		Host.Tap(Object.FindObjectsOfType<prevDonloaded>().Single(t => t.levelName == second).gameObject);
		Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
		Assert.Equal(2, Menu.skyboxnumber);

		Load("Menu");
		Host.Tap("Userlevelsbtn");
		Host.Run(2.1f);
		Host.Tap("create");
		prevCreated[] own = Object.FindObjectsOfType<prevCreated>();
		// The entry whose share button opens the published code shows play and share but no edit;
		// the other shows only edit.
		Assert.Equal(new[] { false, true }, own.Select(t => t.playBtn.activeSelf && t.sharebtn.activeSelf));
		Assert.Equal(new[] { true, false }, own.Select(t => t.editlvl.activeSelf));
		Host.Tap(own[1].sharebtn);
		Assert.Contains(first, Host.OpenedUrls.Last());
		Host.Tap(own[0].editlvl);
		Assert.Equal("LevelEditor", Application.loadedLevelName);
		// Editing opens LevelEditor with the static prevCreated.lvledit flag set.
		Assert.True(prevCreated.lvledit);

		Load("Menu");
		Host.Tap("Userlevelsbtn");
		Host.Run(2.1f);
		Host.Tap("uselvlpopupclose");
		Host.Run(0.6f);
		Assert.False(Menu_Vallavex.InUserlvlActive);
		// Closing the popup puts MainMenu back at x 0 and Userlevels at x 1.5.
		Assert.Equal(new[] { 0f, 1.5f }, new[] { Host.Get("MainMenu").transform.position.x, Host.Get("Userlevels").transform.position.x });
	}

	[Fact]
	public void CodeField_KeepsCapitalsDigitsSpaces_AndAnUnknownCodeIsToasted()
	{
		Load("Menu");
		Host.Tap("Userlevelsbtn");
		Host.Run(2.1f);
		Host.Tap("Download");
		Host.Run(0.6f);
		// Lowercase letters and symbols are dropped, spaces are kept, and input is cut to seven
		// characters: "ABCDEFGHIJ" becomes "ABCDEFG".
		foreach (var (typed, kept) in new[] { ("ab12CD!xyz", "12CD"), ("AB C-9", "AB C9"), ("ABCDEFGHIJ", "ABCDEFG") })
		{
			Host.Type(typed);
			Assert.Equal(kept, Downloadlvlbtn.meee.LevelNametext);
		}
		Host.Type("ZZZZZ9");
		Host.Tap("Downloadlvlbtn");
		// An unknown code logs exactly one toast and stores nothing under "ulevelss".
		Assert.Equal("Toast: No level found with code ZZZZZ9", log.Single(line => line.StartsWith("Toast: ")));
		Assert.False(PlayerPrefs.HasKey("ulevelss"));
	}

	[Fact]
	public void UnlockStrings_DefaultsAreWrittenOnce()
	{
		PlayerPrefs.SetString(gameEnum.Jerseyunlocked, "100100000");
		Load("Menu");
		// An unlock string that is already stored is left as it is, while the unset keys get their
		// defaults.
		Assert.Equal(new[] { "100100000", "100000000", "false" }, new[] { PlayerPrefs.GetString(gameEnum.Jerseyunlocked), PlayerPrefs.GetString(gameEnum.Packsunlocked), PlayerPrefs.GetString(gameEnum.Mega) });
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void CamMoveinMenu_MovesTheMenuCameraThroughItsThreePoints()
	{
		Load("Menu");
		Transform cam = Host.Get("Main Camera").transform;
		Host.Run(1.9f);
		// After 1.9 s the camera is within 0.2 of (4, 2, -8), and after 3.1 s it rests exactly at
		// (0, 2, -7).
		Assert.True(Vector3.Distance(new Vector3(4, 2, -8), cam.position) < 0.2f);
		Host.Run(1.2f);
		Assert.Equal(new Vector3(0, 2, -7), cam.position);
	}

	[Fact]
	public void Pingpong_ShrinksAndRegrowsTheGlowInTurn()
	{
		Load("Menu");
		Transform glow = Host.Get("Userlevelsglow").transform;
		Host.Run(0.9f);
		Assert.Equal(new Vector3(-0.08f, -0.04f, 1), glow.localScale);
		float[] x = new float[4];
		for (int i = 0; i < 4; i++) { Host.Run(1f); x[i] = glow.localScale.x; }
		// After its start value the x scale rises, then rises again from x[1] to x[2], and falls
		// again by x[3].
		Assert.True(x[0] > -0.08f && x[2] > x[1] && x[3] < x[2]);
	}
}
