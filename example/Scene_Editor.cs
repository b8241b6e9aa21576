// The level editor (LevelEditor) and the player levels' scene (LEVEL_USERS), with the editor's objects and textures.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	[Assets]
	static void EditorAssets()
	{
		// The lambda captures the foreach variable. In C# 5 and later each iteration has its own
		// copy, so each prefab gets its own name.
		foreach (string name in InventoryList.objectNames)
			Host.RegisterAsset("OBJECTS/" + name, Host.Prefab(() =>
			{
				GameObject o = Obj(name, null, 0, 0, 0, typeof(LevelObject));
				// All entries get a 4 by 1 by 2 box. Only "SavePoint" gets a trigger box plus
				// triggercheck and tireCamSwitch; every other entry's box is solid.
				Add<BoxCollider>(o, c => { c.size = new Vector3(4, 1, 2); c.isTrigger = name == "SavePoint"; });
				if (name == "SavePoint") { Add<triggercheck>(o); Add<tireCamSwitch>(o); }
				return o;
			}));
		Host.RegisterAsset("Leveleditortexture/Select", Tex("select"));
		Host.RegisterAsset("Leveleditortexture/Deselect", Tex("Deselect"));
	}

	// The scene's copies of the kept objects (a copy destroys itself when one came from the menu).
	static void EditorKeptObjects()
	{
		KeptObjects();
		// Both editor scenes call this, so each one gets a LevelParser pointed at the URL that
		// Program.Main stored.
		Add<LevelParser>(Obj("LevelParser"), l => l.serverUrl = ServerUrl);
	}

	/// <summary>
	/// Each call builds four new objects, Theme1 to Theme4. The level editor and LEVEL_USERS each
	/// get their own set, which index-matches the four Sky materials.
	/// </summary>
	static GameObject[] EditorThemes() { return Enumerable.Range(1, 4).Select(i => Obj("Theme" + i)).ToArray(); }

	// The player level's completion screen (off until the finish): its buttons, the level code text and the publish popup.
	static NewLvlCompleteUsercreating EditorCompletion()
	{
		GameObject setup = Obj("NewlevelCompletesetup");
		// The three GUISkins are new, empty skins.
		NewLvlCompleteUsercreating c = Add<NewLvlCompleteUsercreating>(setup);
		c.GuiSkinStyle = new GUISkin(); c.GuiSkinStyle2 = new GUISkin(); c.GuiSkinStyle3 = new GUISkin();
		// HiddenGui builds each GUITexture under setup and disables it. The size is 120 by 60
		// unless w and h are given.
		GUITexture HiddenGui(string name, float x, float y, float w = 120, float h = 60, string texture = null)
		{
			GUITexture g = Gui(name, setup.transform, x, y, w, h, texture);
			g.enabled = false;
			return g;
		}
		c.Board = HiddenGui("Board", 0.3f, 0.45f, 500, 250);
		c.terms1 = HiddenGui("terms1a_lvl", 0.1f, 0.3f, 100, 50);
		c.selctCheck = HiddenGui("selectcheck", 0.02f, 0.3f, 50, 50, "select");
		c.reply = HiddenGui("Replaya_lvl", 0.3f, 0.1f);
		c.publish = HiddenGui("Fba_lvl", 0.45f, 0.1f);
		c.share = HiddenGui("Sharea_lvl", 0.6f, 0.1f);
		c.watchvideo = HiddenGui("watchvideoa_lvl", 0.1f, 0.1f);
		c.home = HiddenGui("craeteNewa_lvl", 0.8f, 0.1f);
		c.Next = HiddenGui("Nexta_lvl", 1.2f, 0.59f);
		c.publishLoading = HiddenGui("publishloading", 0.45f, 0.2f, 60, 60);
		c.enabled = false;
		// The lvlcode text hangs under its own Canvas_lvlcode object, not under setup. The
		// publishsuccses texture is likewise outside setup and is disabled on its own.
		Txt("lvlcode", Obj("Canvas_lvlcode").transform);
		Gui("publishsuccses", null, 0.35f, 0.6f, 300, 100).enabled = false;
		return c;
	}

	/// <summary>
	/// The trigger box is w by h in the plane and 10 deep. Crash is 2000 by 2 at the origin;
	/// Finishingpoint is 2 by 4 at x 40, where Endpoint1 also sits.
	/// </summary>
	static GameObject EditorTrigger(string name, float x, float y, float w, float h)
	{
		GameObject go = Obj(name, null, x, y);
		Add<BoxCollider>(go, b => { b.size = new Vector3(w, h, 10); b.isTrigger = true; });
		return go;
	}

	[Scene("LevelEditor")]
	static void BuildLevelEditor()
	{
		// The kept objects and LevelParser come first, before the camera and the views that are
		// wired below.
		EditorKeptObjects();
		GameObject camGo = Obj("Camera", null, 22, 10, -20);
		camGo.tag = "MainCamera";
		Camera cam = Add<Camera>(camGo);
		Add<AudioSource>(camGo); Add<GUILayer>(camGo); Add<MainCamera>(camGo); Add<camControlKran>(camGo);
		Transform playerpos = Obj("Playerpos").transform;
		// The follow script's player is the Playerpos object built just above, not a bike.
		Add<SmoothFollowCs>(camGo, s => { s.player = playerpos; s.bluecloudmat = Mat("bluecloud"); s.sunsetmat = Mat("sunset"); });
		Add<PinchZoom>(camGo, p => p._camera = cam);
		MainView view = Add<MainView>(camGo, v =>
		{
			v.camref = cam; v.isloaded = true; v.deleteStyl = new GUIStyle();
			// This loads the older bike prefab that OlderBikeAssets registers, cast to GameObject.
			v.originalBikeRef = (GameObject)Resources.Load("modified_arj5_3_orgnew");
			// These are two empty clips named Editsound and Testsound, in that order.
			v.playareaSound = new[] { new AudioClip { name = "Editsound" }, new AudioClip { name = "Testsound" } };
		});
		Obj("Completecamera", null, 0, 0, -10, typeof(Camera), typeof(Loopmove));
		Obj("LevelComplete_End"); Obj("Endpoint1", null, 40, 0);
		Obj("Startpoint"); Obj("Window", null, 22, 10); Obj("scenario"); Obj("scenario2"); Obj("conformationPage");
		EditorTrigger("Crash", 0, 0, 2000, 2);
		Gui("spublish", null, 0.4f, 0.5f);
		GameObject controls = Obj("Playarecontrols", null, 0, 0, 0, typeof(Scalingbuttons));
		Gui("Playctrl1", controls.transform, 0.02f, 0.02f, 80, 80); Gui("Playctrl2", controls.transform, 0.9f, 0.02f, 80, 80);
		Obj("Leveltarget", null, 0, 0, 0, typeof(AudioSource), typeof(Leveltarget));
		Obj("RTControllers", null, 0, 0, 0, typeof(RTController));
		Obj("checkController", null, 0, 0, 0, typeof(checkController));
		Add<RTCameraController>(Obj("RTCameraController"), r => { r.XLimit = -10; r.YLimit = -10; });
		NewLvlCompleteUsercreating complete = EditorCompletion();
		// The view keeps the completion object, and the Finishingpoint trigger on the next line
		// gets the same component.
		view.NewlevelCompletesetup = complete.gameObject;
		Add<Finishblast>(EditorTrigger("Finishingpoint", 40, 0, 2, 4), f => f.Levelcomplete = complete);

		// ---- buttons (wired to MainView), the bike's test controls ----
		Transform canvas = Obj("Canvas").transform;
		view.testSceneBtn = Btn("TestBtn", canvas, view.gotoTestScene).gameObject;
		view.editSceneBtn = Btn("EditBtn", canvas, view.gotoEditScene).gameObject;
		// Only the test button and end point button start active; the edit and start point buttons
		// start hidden.
		view.editSceneBtn.SetActive(false);
		// SendMessage calls gotoStartPoint on each component of the camera object that defines it.
		// The end point button works the same way with gotoEndPoint.
		view.startPointBtn = Btn("StartPointBtn", canvas, () => camGo.SendMessage("gotoStartPoint")).gameObject;
		view.startPointBtn.SetActive(false);
		view.endPointBtn = Btn("EndPointBtn", canvas, () => camGo.SendMessage("gotoEndPoint")).gameObject;
		// Publishing asks for a test run first: the completion screen publishes.
		view.levelPublishBtn = Btn("PublishBtn", canvas, view.gotoTestScene).gameObject;
		// One click runs start, zoom and end in that order. The zoom-out button does the same.
		Btn("ZoomInBtn", canvas, () => { view.ZoomInStarts(); view.ZoomIn(); view.ZoomInEnds(); });
		Btn("ZoomOutBtn", canvas, () => { view.ZoomOutStarts(); view.ZoomOut(); view.ZoomOutEnds(); });
		view.bikeControls = Obj("BikeControls", canvas);
		// The controls' EventTrigger array is empty, not null. The BikeControls object is built
		// and then hidden.
		Add<TargetPlayerForControls>(Obj("TargetPlayerForControls", view.bikeControls.transform), t => { t.ets = new UnityEngine.EventSystems.EventTrigger[0]; t.mainVewRef = view; });
		view.bikeControls.SetActive(false);

		// ---- inventory: a tile per object type, a sub-list of variants ----
		Inventory inventory = Add<Inventory>(Obj("Inventory"), i => i.ObjImages = InventoryList.objectNames.Select(Spr).ToArray());
		InventoryList list = Add<InventoryList>(Obj("InventoryList"));
		InventoryObjTypeList typeList = Add<InventoryObjTypeList>(Obj("InventoryObjTypeList"));
		GameObject listObject = Obj("InvList", canvas, 0, 160, 0, typeof(RectTransform));
		GameObject subList = Obj("InvSubObjList", canvas, 0, 720, 0, typeof(RectTransform));
		// The inventory list and each sub-list start with one template tile, which is also the
		// sole item in its items list.
		Image tile = Img("InvTile", listObject.transform);
		InventoryObjectBase objBase = Add<InventoryObjectBase>(tile.gameObject, b => { b.InvSubObjList = subList; b.InvObjTypeListRef = typeList; });
		Add<Button>(tile.gameObject).onClick.AddListener(objBase.OpenSubTypes);
		Image typeTile = Img("InvTypeTile", subList.transform);
		InventoryObject variant = Add<InventoryObject>(typeTile.gameObject, o => { o.inventoryRef = inventory; o.inventoryListRef = list; o.inventoryObjBaseRef = objBase; });
		Add<Button>(typeTile.gameObject).onClick.AddListener(variant.selectObject);
		list.gob = tile; list.items = new List<Image> { tile }; list.inventoryScript = inventory;
		list.ListObject = listObject; list.ListButton = Btn("InventoryBtn", canvas, list.ShowInventoryList).gameObject;
		list.ObjectHintText = Txt("ObjectHintText", canvas, "Tap the play area to place it").gameObject;
		list.ObjectHintText.SetActive(false);
		typeList.gob = typeTile; typeList.items = new List<Image> { typeTile }; typeList.ListObject = subList;
		// Each object gets two variant sprites named after it with "a" and "b" appended. For
		// example, "SavePoint" gives "SavePointa" and "SavePointb".
		typeList.ObjImagesArr = InventoryList.objectNames.Select(n => new InventoryObjTypeList.INVObjTypes { ObjImages = new[] { Spr(n + "a"), Spr(n + "b") } }).ToArray();

		// ---- themes: skybox and fog ----
		ThemesList themes = Add<ThemesList>(Obj("ThemesList"));
		GameObject themeListObject = Obj("ThemeList", canvas, -160, 0, 0, typeof(RectTransform));
		Image themeTile = Img("ThemeTile", themeListObject.transform);
		ThemeObject theme = Add<ThemeObject>(themeTile.gameObject, t => { t.themeListRef = themes; t.inventoryRef = inventory; t.mainViewRef = view; });
		Add<Button>(themeTile.gameObject).onClick.AddListener(theme.changeTheme);
		themes.gob = themeTile; themes.items = new List<Image> { themeTile }; themes.inventoryScript = inventory;
		// The skyboxes, themes, skins and fog colours each have four entries, so index i picks
		// matching ones. All four fog colours are white.
		themes.skybox = Enumerable.Range(1, 4).Select(i => Mat("Sky" + i)).ToArray(); themes.themes = EditorThemes();
		themes.ThemeSkins = Enumerable.Range(1, 4).Select(i => Spr("ThemeSkin" + i)).ToArray();
		themes.themeFogColor = new[] { Color.white, Color.white, Color.white, Color.white };
		themes.ListObject = themeListObject; themes.ListButton = Btn("ThemesBtn", canvas, themes.ShowThemesList).gameObject;

		// ---- tutorial (first opening) ----
		Add<TutorialCheck>(Obj("TutorialCheck"), t =>
		{
			t.helpArrow = Gui("helpArrow", null, 0.1f, 0.7f, 60, 60);
			t.MainPopUp = Gui("MainPopUp", null, 0.35f, 0.82f, 300, 100);
			// The tutorial uses three arrow textures (Arrow0 to Arrow2), twelve help textures
			// (Help0 to Help11) and three planes that start hidden.
			t.Arrowdirection = Enumerable.Range(0, 3).Select(i => (Texture)Tex("Arrow" + i)).ToArray();
			t.allTextures = Enumerable.Range(0, 12).Select(i => (Texture)Tex("Help" + i)).ToArray();
			t.planess = Enumerable.Range(1, 3).Select(i => Obj("Helpplane" + i)).ToArray();
			foreach (GameObject plane in t.planess) plane.SetActive(false);
		});
	}

	[Scene("LEVEL_USERS")]
	static void BuildLevelUsers()
	{
		EditorKeptObjects();
		Obj("Main Camera", null, 0, 2, -10, typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
		Transform playerpos = Obj("Playerpos").transform;
		EditorTrigger("Crash", 0, 0, 2000, 2);
		// The Levelfail component is found on its object and disabled.
		Obj("Levelfail", null, 0, 0, 0, typeof(Levelfail)).GetComponent<Levelfail>().enabled = false;
		Obj("Leveltarget", null, 0, 0, 0, typeof(AudioSource), typeof(Leveltarget));
		NewLvlCompleteUsercreating complete = EditorCompletion();
		Add<Finishblast>(EditorTrigger("Finishingpoint", 40, 0, 2, 4), f => f.Levelcomplete = complete);
		// Crashsetup gets four Sky materials, a fresh theme set and the completion object that the
		// finish trigger shows.
		Add<Crashsetup>(Obj("Crashsetup"), c =>
		{
			c.skybox = Enumerable.Range(1, 4).Select(i => Mat("Sky" + i)).ToArray();
			c.themes = EditorThemes();
			c.NewlevelCompletesetup = complete.gameObject;
		});
		// This file has no using System, so Object is UnityEngine.Object. The older bike is placed
		// at Playerpos's position.
		Object.Instantiate(Resources.Load("modified_arj5_3_orgnew"), playerpos.position, Quaternion.identity);
	}
}
