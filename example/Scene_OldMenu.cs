// The older screens' splash (Premenu) and menu (Menu): level and item tiles, the shop, and the player levels panel.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Registers blank textures and a prefab under Resources paths; keys such as "Helmets/Helmet3"
	/// and "Trousers/Trouser7" are the paths Helmetchange builds from the menu's counts.
	/// </summary>
	[Assets]
	static void OldMenuAssets()
	{
		Host.RegisterAsset("Available", Tex("Available"));
		Host.RegisterAsset("Buy", Tex("BUY"));
		// Five folders times nine items gives 45 textures; for "Packs/Pack" and i = 4 the key is
		// "Packs/Pack4" and the texture, named from the part after the slash, is "Pack4".
		foreach (string path in new[] { "Bikes/Bike", "Helmets/Helmet", "Jerseys/Jersey", "Packs/Pack", "Trousers/Trouser" })
			for (int i = 1; i <= 9; i++) Host.RegisterAsset(path + i, Tex(path.Split('/')[1] + i));
		// Detail images use the same numbering, so bike 2's key is "Bikes/Bike2details".
		for (int i = 1; i <= 9; i++) Host.RegisterAsset("Bikes/Bike" + i + "details", Tex("Bike" + i + "details"));
		Host.RegisterAsset("HelixHealing", Host.Prefab(() => Obj("HelixHealing")));
	}

	[Scene("Premenu")]
	static void BuildPremenu()
	{
		Cam("Main Camera", null, 0, 0, -10, "MainCamera");
		GameObject pre = Obj("Premenu", null, 0, 0, 0, typeof(AudioSource));
		Add<Premenu>(pre);
		// Alpha 0 makes the title start fully transparent.
		Gui("Title", null, 0.3f, 0.6f, 500, 120).color = new Color(0.5f, 0.5f, 0.5f, 0);
	}

	// A panel: its GUITexture children are laid out at screen fractions, then it is moved to x (on screen 0, off 1.5).
	static Transform MenuPanel(string name, float x, System.Action<Transform> children)
	{
		Transform p = Obj(name).transform;
		children(p);
		// The move comes after the children are built: Gui sets each child's world position while
		// the panel is still at the origin, so moving it now shifts every child by x, and 1.5 puts
		// a screen fraction past the right edge.
		p.position = new Vector3(x, 0, 0);
		return p;
	}

	[Scene("Menu")]
	static void BuildOldMenu()
	{
		Camera cam = Cam("Main Camera", null, 0, 1, -10, "MainCamera");
		Add<CamMoveinMenu>(cam.gameObject, c => c.posns = new[] { Obj("Campos1", null, 2, 1, -9), Obj("Campos2", null, 4, 2, -8), Obj("Campos3", null, 0, 2, -7) });
		Add<gameConfigs>(Obj("gameConfigs"));
		// ServerUrl replaces LevelParser's default serverUrl even when it is null, so it has to be
		// set before this scene is built.
		Add<LevelParser>(Obj("LevelParser"), l => l.serverUrl = ServerUrl);
		Add<Menu>(Obj("Menu", null, 0, 0, 0, typeof(AudioSource)));
		GuiLabel("Cost", null, 0.1f, 0.46f);
		GuiLabel("Earnedcash", null, 0.85f, 0.95f);
		// Buy and Bikedetails start at y = -1, below the screen; Buy shows the texture named
		// "Available", not one named after itself.
		Gui("Buy", null, 0.1f, -1f, 100, 60, "Available");
		Gui("Bikedetails", null, 0.6f, -1f);
		Obj("Bikeparticlepos", null, 0, 0.5f);
		Add<biketexturechange>(Obj("BikeBody", null, 0, 0.0636f, 0, typeof(MeshRenderer)));
		GameObject rider = Obj("Helmetobj", null, 0, 0.5f, 0, typeof(MeshRenderer));
		// Four materials, Rider0 to Rider3, give Helmetchange its slots 0 to 3 for helmet, jersey,
		// pack and trousers.
		rider.GetComponent<Renderer>().materials = Enumerable.Range(0, 4).Select(i => Mat("Rider" + i)).ToArray();
		Add<Helmetchange>(rider);

		MenuPanel("MainMenu", 0, p =>
		{
			Gui("Userlevelsbtn", p, 0.75f, 0.45f, 200, 60);
			Add<Pingpong>(Gui("Userlevelsglow", p, 0.75f, 0.55f, 200, 20).gameObject);
		});
		MenuPanel("LevelSelection", 0, p =>
		{
			// Thirteen level tiles in one row at x = 0.02 + 0.075 × (i − 1), so Level1 sits at
			// 0.02 and Level13 at 0.92.
			for (int i = 1; i <= 13; i++) Gui("Level" + i, p, 0.02f + 0.075f * (i - 1), 0.85f, 80, 50);
		});
		string[] kinds = { "Bike", "Helmet", "Jacket", "Pack", "Paint" };
		MenuPanel("UpgradePage", 1.5f, p =>
		{
			for (int k = 0; k < 5; k++)
				for (int i = 1; i <= 9; i++) Gui(kinds[k] + i, p, 0.3f + 0.075f * (i - 1), 0.30f - 0.07f * k, 80, 40);
		});

		// ---- player levels: the published list (tabs), downloaded and created levels ----
		Add<UserlvlBtns>(Obj("UserlvlBtns"));
		Add<Menu_Vallavex>(Obj("Menu_Vallavex"));
		MenuPanel("Userlevels", 1.5f, p =>
		{
			Gui("uselvlpopupclose", p, 0.92f, 0.7f, 60, 60);
			Gui("Download", p, 0.82f, 0.02f, 150, 60); // clear of the list rows (x < 0.79) and the downloaded tiles (y 0.15)
			Gui("create", p, 0.02f, 0.02f, 150, 60);
			Gui("popupBgBottom", p, 0.15f, 0.11f, 100, 40);
			Gui("popupDown", p, 0.15f, 0.02f, 60, 40);
			Gui("popupTop", p, 0.45f, 0.92f, 100, 40);
			Gui("prevDownTabs", p, 0.02f, 0.78f, 60, 40);
			Gui("nextDownTabs", p, 0.9f, 0.78f, 60, 40);
			GuiLabel("DataErrorText", p, 0.3f, 0.4f);
			// Gui sets world positions, so the groups' own offsets do not move the tabs at build
			// time: downTab1 to 5 land at x 0.128 to 0.688, and downTab6 to 10 at 1.191 to 1.751,
			// past the right edge.
			Transform g1 = Obj("Group1", p, 0.1282493f).transform, g2 = Obj("Group2", p, 1.19058f).transform;
			for (int i = 0; i < 5; i++)
			{
				Gui("downTab" + (i + 1), g1, 0.1282493f + 0.14f * i, 0.78f, 120, 40);
				Gui("downTab" + (i + 6), g2, 1.19058f + 0.14f * i, 0.78f, 120, 40);
			}
		});
		GameObject listTile = Host.Prefab(() =>
		{
			GameObject t = Gui("Tile", null, 0, 0, 400, 50).gameObject;
			Add<Tile>(t, c => c.srNoTxt = GuiLabel("SrNo", t.transform, 0.01f, 0.02f));
			return t;
		});
		GameObject vertical = Obj("SliderControlVertical");
		Add<SliderControlVertical>(vertical, s => { s.sliderpage = vertical; s.refObj = listTile; s.rows = 2; s.minXLimit = 0; });
		Add<MironoJsonListParser>(Obj("MironoJsonListParser"));

		// The four theme textures are shared by both horizontal sliders as aa.
		Texture[] skies = Enumerable.Range(1, 4).Select(i => (Texture)Tex("Theme" + i)).ToArray();
		MenuPanel("Downloadlevels", 1.5f, p =>
		{
			Add<Downloadlvlbtn>(Gui("Downloadlvlbtn", p, 0.6f, 0.75f, 150, 60).gameObject, d => d.username_style = new GUIStyle());
			Gui("Downloadlvlback", p, 0.02f, 0.7f, 60, 60);
		});
		GameObject downloadedTile = Host.Prefab(() =>
		{
			GUITexture t = Gui("DownloadedTile", null, 0, 0, 200, 80);
			Add<prevDonloaded>(t.gameObject, c => c.myLvlGui = t);
			return t.gameObject;
		});
		GameObject horizontal = Obj("SliderControlHorizontal");
		Add<SliderControlHorizontal>(horizontal, s => { s.sliderpage = horizontal; s.refObj = downloadedTile; s.aa = skies; });

		MenuPanel("Createlevels", 1.5f, p => GuiLabel("Createdtitle", p, 0.4f, 0.9f, "MY LEVELS"));
		GameObject createdTile = Host.Prefab(() =>
		{
			GUITexture t = Gui("CreatedTile", null, 0, 0, 200, 100);
			// Replaces Gui's inset, so the tile is drawn 192 pixels right of its position.
			t.pixelInset = new Rect(192, 0, 200, 100);
			Add<prevCreated>(t.gameObject, c =>
			{
				c.createlvlGui = t;
				c.editlvl = Gui("Edit", t.transform, 0.17f, 0, 60, 40).gameObject;
				c.playBtn = Gui("Play", t.transform, 0.17f, 0, 60, 40).gameObject;
				c.sharebtn = Gui("Share", t.transform, 0.24f, 0, 60, 40).gameObject;
				c.published = Gui("Published", t.transform, 0.17f, 0.08f, 60, 20).gameObject;
			});
			return t.gameObject;
		});
		GameObject created = Obj("SlidercreatelvlControlHorizontal");
		Add<SlidercreatelvlControlHorizontal>(created, s => { s.sliderpager = created; s.refObj = createdTile; s.aa = skies; });
	}
}
