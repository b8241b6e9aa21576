/*
 * Drives the level editor and the player-level scene through Host taps, drags, placed positions
 * and timed runs, then checks the game's static fields, PlayerPrefs and scene objects. OpenEditor
 * puts the game's statics back to known values before each load, because a C# static keeps its
 * value across tests and scene loads. PlaceObject and FinishTestRun build on that start, and the
 * saving tests reach the completion screen either through FinishTestRun or by enabling
 * NewLvlCompleteUsercreating by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level editor and the player levels' scene and their rules.</summary>
public class EditorTests : Game
{
	static GUITexture GuiOf(string name) { return Host.Get(name).GetComponent<GUITexture>(); }

	// The editor once its opening camera move is over; the tutorial already seen unless asked for.
	static void OpenEditor(bool tutorialSeen = true)
	{
		MainView.allobjs.Clear();
		InventoryObject.objectSelected = false;
		MainView.nowinTestMode = Inventory.IsTestingModeEnabled = prevCreated.lvledit = false;
		Finishblast.isfinished = Motorcycle_Controller.crash = BodyTriggerCs.EditorlevelComplete = false;
		RTController.selectedObject = null;
		// Without this key set to 1 the tutorial popup opens, which the tutorial test relies on by
		// passing false.
		if (tutorialSeen) PlayerPrefs.SetInt("Tutorialshown", 1);
		Load("LevelEditor", 3.7f);
	}

	// Inventory tile of InventoryList.objectNames[n], its first variant, then a tap in the play area at (x, y).
	static GameObject PlaceObject(int n, float x, float y)
	{
		Host.Tap("InventoryBtn");
		Host.Run(0.6f);
		// Tiles are named InvTile, InvTile0, InvTile1 and so on, so an index n above 0 maps to
		// InvTile(n-1): 33 gives InvTile32, the save point.
		Host.Tap(n == 0 ? "InvTile" : "InvTile" + (n - 1));
		Host.Run(0.3f);
		Host.Tap("InvTypeTile");
		// The play area is moved so that the tap lands at (x, y). The selected object comes back
		// null when the placement is refused, as the tutorial test shows.
		Place("Window", x, y);
		Host.Tap("Window");
		Host.Run(0.2f);
		return RTController.selectedObject;
	}

	// Test mode, the bike on the finish, and the wait until the completion screen takes taps.
	static void FinishTestRun()
	{
		Host.Tap("TestBtn");
		Place(Bike, 40, 0);
		Host.Run(1.1f);
	}

	[Fact]
	public void EditorPlacesObjectsChangesThemesPansZoomsAndTestRuns()
	{
		OpenEditor();
		MainView view = MainView.mee;
		Host.Tap("InventoryBtn");
		Assert.True(InventoryList.isOpen);
		Host.Tap("InventoryBtn");
		Assert.False(InventoryList.isOpen);
		GameObject savePoint = PlaceObject(33, 10, -12);
		Assert.Equal(("SavePoint", "Inventory"), (savePoint.name, savePoint.tag));
		Assert.True(Vector3.Distance(new Vector3(10, -12, 0), savePoint.transform.position) < 0.01f);
		Assert.Contains(savePoint, MainView.allobjs);

		Host.Tap("ThemesBtn");
		Host.Tap("ThemeTile1");
		// ThemeTile1 gives Sky3 and Theme3 with fog off. Saved, the same choice is written as
		// theme number 2.
		Assert.Equal(("Sky3", false, true), (RenderSettings.skybox.name, RenderSettings.fog, Host.Get("Theme3").activeSelf));

		Place("Window", 22, 10);
		// A 3000-unit drag leaves the camera at x = -10, so panning stops at that left edge.
		Host.Drag("Window", 3000);
		Host.Run(0.5f);
		Assert.Equal(-10, Camera.main.transform.position.x);
		Host.Tap("ZoomInBtn");
		Assert.Equal(59.8, view.camref.fieldOfView, 3);
		// The zoom stays within 50 to 70 degrees: from 49.9 a zoom-in gives 50, and from 70.1 a
		// zoom-out gives 70.
		foreach (var (fov, button, limit) in new[] { (49.9f, "ZoomInBtn", 50f), (70.1f, "ZoomOutBtn", 70f) })
		{
			view.camref.fieldOfView = fov;
			Host.Tap(button);
			Assert.Equal(limit, view.camref.fieldOfView);
		}
		Host.Tap("EndPointBtn");
		Host.Run(0.5f);
		Assert.True(Mathf.Abs(Camera.main.transform.position.x - 40) < 0.5f);
		Host.Tap("StartPointBtn");
		Assert.NotNull(GameObject.Find("EndPointBtn"));

		Host.Tap("TestBtn");
		Assert.Equal(Host.Get("Playerpos").transform.position, Host.Get(Bike).transform.position);
		Host.Run(0.6f);
		// GameObject.Find returns null for inactive objects, so this shows that both editing
		// buttons are hidden in test mode.
		Assert.Equal(new GameObject[] { null, null }, new[] { GameObject.Find("InventoryBtn"), GameObject.Find("ThemesBtn") });
		// After touching the save point at (10, -12), a fall into the crash zone must respawn the
		// bike there rather than at Playerpos.
		Place(Bike, 10, -12);
		Host.Run(0.1f);
		Place(Bike, 0, Host.Get("Crash").transform.position.y);
		Host.Run(1.2f);
		Assert.Equal(savePoint.transform.position, Host.Get(Bike).transform.position);

		Host.Tap("EditBtn");
		Assert.False(MainView.nowinTestMode);
		Assert.Null(GameObject.Find(Bike));
		Assert.NotNull(GameObject.Find("InventoryBtn"));

		// A jump during the opening move, and panels left open, do not carry into a reloaded editor.
		Host.Tap("ThemesBtn");
		Load("LevelEditor", 1);
		Host.Tap("EndPointBtn");
		Host.Run(2.7f);
		Assert.False(Editortarget.ispaused);
		Host.Tap("ThemesBtn");
		Assert.True(ThemesList.isOpen);
		Host.Tap("InventoryBtn");
		Load("LevelEditor", 3.7f);
		Host.Tap("InventoryBtn");
		Assert.True(InventoryList.isOpen);
	}

	[Fact]
	public void FinishingTheTestRunPaysAndPublishesTheLevel()
	{
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
		OpenEditor();
		FinishTestRun();
		Assert.True(GuiOf("Fba_lvl").enabled);
		// A base of 1000 plus a 3000 time bonus, half of it paid: 100 + 2000 = 2100.
		Assert.Equal(100 + (1000 + 3000) / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		Host.Tap("Fba_lvl");
		string code = TextOf("lvlcode");
		Assert.Matches("^[A-Z0-9]{6}$", code);
		Assert.True(GuiOf("publishsuccses").enabled);
		Assert.Equal((code, "true"), (PlayerPrefs.GetString("createulevels"), PlayerPrefs.GetString(code + "ispublished")));
		Host.Tap("Sharea_lvl");
		// The share link carries the URL-encoded text "My Level code: " followed by the code.
		Assert.Contains("My%20Level%20code%3A%20" + code, Host.OpenedUrls.Last());

		Host.Tap("Replaya_lvl");
		Assert.False(MainView.nowinTestMode);
		Assert.False(GuiOf("Fba_lvl").enabled);
		Host.Run(0.5f);
		PlaceObject(33, 10, -12);
		Host.Tap("TestBtn");
		Place(Bike, 10, -12);
		Host.Run(0.1f);
		Place(Bike, 40, 0);
		Host.Run(1.1f);
		Host.Tap("craeteNewa_lvl");
		Assert.Equal("Menu", Application.loadedLevelName);

		// The checkpoint touched in that second run is not carried into the next editor session.
		Load("LevelEditor", 3.7f);
		Host.Tap("TestBtn");
		Place(Bike, 0, Host.Get("Crash").transform.position.y);
		Host.Run(1.2f);
		Assert.Equal(Host.Get("Playerpos").transform.position, Host.Get(Bike).transform.position);
	}

	[Fact]
	public void APlayerLevelLoadsItsObjectsAndThemeAndRespawnsAtItsSavePoint()
	{
		PlayerPrefs.SetString("createulevels", "MYLVL");
		// Level data is the theme number, a bar, then name,x,y,z entries, each closed by a
		// semicolon.
		PlayerPrefs.SetString("MYLVLdata", "3|SavePoint,10,-12,0;Ramp1,20,-15.5,0;");
		PlayerPrefs.SetInt("MYLVLskyboxnumber", 3);
		PlayerPrefs.SetString("MYLVLispublished", "true");
		Motorcycle_Controller.crash = Finishblast.isfinished = false;
		Load("Menu");
		Host.Tap("Userlevelsbtn");
		Host.Run(2.1f);
		Host.Tap("create");
		Host.Tap("Play");
		Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
		Assert.Equal(new Vector3(20, -15.5f, 0), Host.Get("Ramp1").transform.position);
		// The stored theme 3 gives Sky4 and Theme4, one above the number, just as the editor's
		// saved 2 goes with Sky3.
		Assert.Equal(("Sky4", true), (RenderSettings.skybox.name, Host.Get("Theme4").activeSelf));
		// The lowest object sits at -15.5, and the crash zone is 30 below it: -45.5.
		Assert.Equal(-45.5f, Host.Get("Crash").transform.position.y);

		Place(Bike, 10, -12);
		Host.Run(0.1f);
		Place(Bike, 0, -45.5f);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(10, -12, 0), Host.Get(Bike).transform.position);
		Place(Bike, 40, 0);
		Host.Run(1.1f);
		Assert.True(GuiOf("Replaya_lvl").enabled);

		// The level started again begins with no saved point: a crash respawns the bike at its start.
		Host.Tap("Replaya_lvl");
		Host.Run(0.1f);
		Place(Bike, 0, -45.5f);
		Host.Run(0.3f);
		Assert.Equal(Host.Get("Playerpos").transform.position, Host.Get(Bike).transform.position);
	}

	[Fact]
	public void Publish_NeedsTheTermsTicked_AndAServerThatAnswers()
	{
		OpenEditor();
		FinishTestRun();
		Host.Tap("selectcheck");
		Assert.Equal("Deselect", GuiOf("selectcheck").texture.name);
		Host.Tap("Fba_lvl");
		// With the terms box unticked, the publish tap stores nothing.
		Assert.False(PlayerPrefs.HasKey("createulevels"));

		Host.Tap("selectcheck");
		// Nothing listens on port 1, so the upload fails. The level is kept under a local name,
		// unpublished, with an empty code and exactly one toast.
		LevelParser.mee.serverUrl = "http://localhost:1/";
		Host.Tap("Fba_lvl");
		string level = PlayerPrefs.GetString("createulevels");
		Assert.StartsWith("local", level);
		Assert.Equal(("false", ""), (PlayerPrefs.GetString(level + "ispublished"), TextOf("lvlcode")));
		Assert.StartsWith("Toast: Level not published", log.Single(line => line.StartsWith("Toast: ")));
	}

	[Fact]
	public void LevelData_IsWrittenAsThemeAndObjects_AndLoadedBackForEditing()
	{
		// Publishes from the completion screen; the saved data under the shown code.
		string Save()
		{
			Host.Get("NewlevelCompletesetup").GetComponent<NewLvlCompleteUsercreating>().enabled = true;
			Host.Run(0.1f);
			LevelParser.mee.saveToServer(false);
			Host.Run(0.1f);
			return PlayerPrefs.GetString(TextOf("lvlcode") + "data");
		}
		OpenEditor();
		// Object 19 is Ramp1. Its x is then set to 15.5 so that the saved text shows how a
		// fractional coordinate is written.
		PlaceObject(19, 15, -8).transform.position = new Vector3(15.5f, -8, 0);
		Host.Tap("ThemesBtn");
		Host.Tap("ThemeTile1");
		Assert.Equal("2|Ramp1,15.5,-8,0;", Save());

		// Loaded without OpenEditor, the editor comes back with the level just saved, with its
		// ramp in allobjs and its theme on.
		MainView.allobjs.Clear();
		Load("LevelEditor");
		GameObject ramp = Host.Get("Ramp1");
		Assert.Equal((new Vector3(15.5f, -8, 0), "Inventory"), (ramp.transform.position, ramp.tag));
		Assert.Equal(new[] { ramp }, MainView.allobjs);
		Assert.Equal(("Sky3", true), (RenderSettings.skybox.name, Host.Get("Theme3").activeSelf));

		// A new level starts on the first theme and saves that one.
		OpenEditor();
		Assert.Equal("0|", Save());
	}

	[Fact]
	public void CrashZone_Sits30BelowTheLowestObjectUnderMinus6()
	{
		// Objects above -6 count as -6: y = -3 gives -6 - 30 = -36, while y = -20 gives -50.
		foreach (var (y, crash) in new[] { (-3f, -36f), (-20f, -50f) })
		{
			OpenEditor();
			PlaceObject(19, 10, y);
			Host.Tap("TestBtn");
			Assert.Equal(crash, Host.Get("Crash").transform.position.y, 2);
		}
	}

	[Fact]
	public void TimeBonus_Is3000WithinTheDistancesTime_Else1000()
	{
		// Each row gives the level distance, the seconds played and the expected bonus. Distance 1
		// allows 30 seconds but not 45, 2 allows 115 but not 175, 3 allows 230, and distance 0
		// pays no bonus.
		foreach (var (distance, seconds, bonus) in new[] { (1, 30, 3000), (1, 45, 1000), (2, 115, 3000), (2, 175, 1000), (3, 230, 3000), (0, 10, 0) })
		{
			PlayerPrefs.SetInt(gameEnum.Earnedcash, 0);
			Menu.lvldistance = distance;
			Menu.skyboxnumber = 0;
			Load("LEVEL_USERS");
			Leveltarget.ResetTimer();
			// At 50 times speed, 230 game seconds take 4.6 seconds of Host.Run.
			Time.timeScale = 50;
			Host.Run(seconds / 50f);
			Host.Get("NewlevelCompletesetup").GetComponent<NewLvlCompleteUsercreating>().enabled = true;
			// One frame lets the newly enabled component pay (1000 + bonus) / 2, for example 2000
			// for a 3000 bonus.
			Host.Frame();
			Assert.Equal((1000 + bonus) / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		}
	}

	[Fact]
	public void Tutorial_RunsOnTheFirstOpeningAndMovesOnWithTapsAndActions()
	{
		OpenEditor(tutorialSeen: false);
		GUITexture popup = GuiOf("MainPopUp");
		void Step(int n) { Assert.Equal(("Help" + n, n), (popup.texture.name, TutorialCheck.HelpCount)); }
		void Taps(int count) { for (int i = 0; i < count; i++) Host.Tap("MainPopUp"); }
		Assert.True(TutorialCheck.inTutorialMoode);
		Taps(1);
		// Before the first step is done, placing object 2 is refused and the tutorial stays on
		// Help0.
		Assert.Null(PlaceObject(2, 0, -3));
		Step(0);
		PlaceObject(19, 0, -3);
		Step(1);
		Taps(2);
		Step(3);
		Host.Drag("Window", 100);
		Host.Run(1.1f);
		Step(4);
		PlaceObject(2, 2, -3);
		Taps(5);
		Step(9);
		Host.Tap("ZoomInBtn");
		Step(10);
		Taps(2);
		Assert.False(TutorialCheck.inTutorialMoode || popup.enabled);
		// Finishing the tutorial stores the flag, so later openings skip it.
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorialshown"));
	}
}
