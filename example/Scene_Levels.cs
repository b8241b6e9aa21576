// The built-in levels LEVEL1…LEVEL13 (one builder), the bike test scene, and the older bike prefab.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	[Assets]
	static void OlderBikeAssets()
	{
		// The older bike: its driving script is not part of the game's files; the example's `move` places it.
		Host.RegisterAsset("modified_arj5_3_orgnew", Host.Prefab(() =>
		{
			// The older bike is tagged Player and has a 3D Rigidbody and a 2 by 1 by 1 box.
			GameObject bike = Obj("modified_arj5_3_orgnew", null, 0, 0, 0, typeof(Rigidbody), typeof(Motorcycle_Controller), typeof(BodyTriggerCs));
			bike.tag = "Player";
			Add<BoxCollider>(bike, c => c.size = new Vector3(2, 1, 1));
			// The rear wheel sits at (-0.8, -0.6) with a sphere collider. It carries the tag
			// Rearwheel and layer 8.
			GameObject wheel = Obj("Rearwheel", bike.transform, -0.8f, -0.6f, 0, typeof(SphereCollider));
			wheel.tag = "Rearwheel";
			wheel.layer = 8;
			return bike;
		}));
		Host.RegisterAsset("calibrib", new Font { name = "calibrib" });
	}

	static BoxCollider LevelBox(GameObject go, float w, float h, bool trigger = false)
	{
		// The 3D box is w by h and 2 deep, and is solid unless trigger is passed as true.
		return Add<BoxCollider>(go, c => { c.size = new Vector3(w, h, 2); c.isTrigger = trigger; });
	}

	[Scene("LEVEL1", "LEVEL2", "LEVEL3", "LEVEL4", "LEVEL5", "LEVEL6", "LEVEL7", "LEVEL8", "LEVEL9", "LEVEL10", "LEVEL11", "LEVEL12", "LEVEL13")]
	static void BuildBuiltInLevel(string name)
	{
		// Substring(5) drops "LEVEL". For example, "LEVEL12" gives n = 12, which then scales
		// score, time and track length.
		int n = int.Parse(name.Substring(5));
		Cam("Main Camera", null, 0, 2, -10, "MainCamera").gameObject.AddComponent<ColorCorrectionEffect>().textureRamp = Tex("Ramp");
		// The older bike prefab registered in OlderBikeAssets is placed at the origin.
		GameObject bike = (GameObject)Object.Instantiate(Resources.Load("modified_arj5_3_orgnew"), Vector3.zero, Quaternion.identity);

		// The intro fly-through: Cam2 starts on the first of four waypoints and ends on the last.
		GameObject route = Obj("Waypoints");
		var points = new Transform[4];
		float[,] at = { { 0, 5 }, { 20, 8 }, { 40, 5 }, { 20, 2 } };
		for (int i = 0; i < 4; i++) points[i] = Obj("Waypoint" + (i + 1), route.transform, at[i, 0], at[i, 1], -15, typeof(VehicleWaypoint)).transform;
		// The % 4 wraps the chain: Waypoint4's next point is Waypoint1, e.g. i = 3 gives (3 + 1) %
		// 4 = 0.
		for (int i = 0; i < 4; i++) points[i].GetComponent<VehicleWaypoint>().nextPoint = points[(i + 1) % 4].GetComponent<VehicleWaypoint>();
		Add<WaypointDemo>(route, w => { w.pos1 = points[0].gameObject; w.pos2 = points[1].gameObject; w.pos3 = points[2].gameObject; w.pos4 = points[3].gameObject; });
		Camera cam2 = Cam("Introcamera", null, 0, 5, -15, "Cam2");
		// With loop off, a radius of 0 and speed 8, the intro camera ends on the last waypoint.
		Add<Introcam>(cam2.gameObject, c => { c.waypoints = points; c.loop = false; c.waypointRadius = 0; c.speed = 8; });

		GameObject controls = Obj("Controls", null, 0, 0, 0, typeof(Scalecontrols));
		string[] buttons = { "Accelerate", "Brake", "Leanback", "Leanforward" };
		// Accelerate and Brake go at x 0.85 and 0.75. Leanback and Leanforward go at x 0.02 and
		// 0.12. All four are at y 0.05.
		for (int i = 0; i < buttons.Length; i++) Gui(buttons[i], controls.transform, i < 2 ? 0.85f - i * 0.1f : 0.02f + (i - 2) * 0.1f, 0.05f, 100, 100);
		Gui("Skip", null, 0.88f, 0.85f, 120, 60).enabled = false;
		Obj("Levelmusic", null, 0, 0, 0, typeof(AudioSource), typeof(DontDestroy));
		// The score is 1000 × n and the allowed time is 20 + 10 × n. LEVEL1 gives 1000 and 30;
		// LEVEL13 gives 13000 and 150.
		Add<Leveltarget>(Obj("Leveltarget", null, 0, 0, 0, typeof(AudioSource)), t => { t.Levelscore = 1000 * n; t.Allowedtime = 20 + 10 * n; });

		// The completion screen, off until the bike reaches the finish.
		GameObject done = Obj("Levelcompletesetup", null, 0, 0, 0, typeof(AudioSource));
		NormalLevelcomplete complete = Add<NormalLevelcomplete>(done);
		complete.enabled = false;
		string[] parts = { "Bg", "Box", "Moregames", "Fb", "Next", "Replay", "Coins", "Footerup", "Home", "Title", "Createnew", "LevelscoreGui" };
		// Row i holds the start position of parts[i], so the two arrays must keep the same length
		// (12) and order.
		float[,] start = { { 0, 0 }, { 0.3f, 0.3f }, { 0.3f, -0.5f }, { -0.5f, 0.5f }, { 0.8f, -0.5f }, { 0.6f, -0.5f }, { 0.3f, 1.5f }, { 0.5f, 1.5f }, { 0.05f, 1.5f }, { 0.4f, 1.5f }, { 0.4f, -0.5f }, { 0.1f, 0.2f } };
		Transform box = null;
		for (int i = 0; i < parts.Length; i++)
		{
			GUITexture part = Gui(parts[i], done.transform, start[i, 0], start[i, 1]);
			part.enabled = false;
			// The Box part is kept as the parent for the score labels. The labels rely on "Box"
			// being in parts, or box stays null.
			if (parts[i] == "Box") box = part.transform;
		}
		string[] scores = { "Scorelevel", "Flipsscore", "Timebonus", "Totallevelscore" };
		// The four score labels step down by 0.06: 0.3, 0.24, 0.18 and 0.12.
		for (int i = 0; i < scores.Length; i++) GuiLabel(scores[i], box, 0.2f, 0.3f - i * 0.06f);
		GuiLabel("Cash", box, 0.5f, 1.5f);

		// The finish moves out with the level, from 110 at LEVEL1 to 230 at LEVEL13. The Crash box
		// below is centred at half that distance and 40 down.
		float finish = 100 + 10 * n;
		GameObject end = Obj("Finishingpoint", null, finish, 0, 0);
		LevelBox(end, 2, 10, true);
		Add<Finishblast>(end, f => f.Levelcomplete = complete);
		LevelBox(Obj("Crash", null, finish / 2, -40, 0), 1000, 2, true);
		Add<PolyGenerator>(Obj("Groundtrace"), p => { p.start = Obj("Tracestart", null, 0, 10, 0).transform; p.end = Obj("Traceend", null, finish, 10, 0).transform; });

		// Level pieces along the track.
		GameObject platform = Obj("Movingplatform", null, 10, -2, 0);
		LevelBox(platform, 4, 1);
		Add<AnimObject>(platform, a => { a.direction = AnimObject.Direction.y; a._animationType = AnimObject.AnimType.movement; a.Value = 3; a._time = 2; });
		Add<RopeJarAnimScript>(Obj("Ropejar", null, 20, 6, 0), r => r.axis = "z");
		Add<Rotate>(Obj("Fan", null, 25, 6, 0), r => r._myAxis = Rotate.myEnum.z);
		GameObject tracks = Obj("Rotatingtrack", null, 30, -1.5f, 0);
		LevelBox(tracks, 6, 1);
		Obj("Trackpart1", tracks.transform, -1.5f, 0, 0);
		// Trackpart2 is tilted 10 degrees about z, so the rotating track's two halves differ.
		Obj("Trackpart2", tracks.transform, 1.5f, 0, 0).transform.rotation = Quaternion.Euler(0, 0, 10);
		Add<Rotatetrack>(tracks, r => { r.parent = tracks.transform; r.axisname = "z"; r.rotationvalue = 30; r.tweentime = 1; });
		GameObject tilting = Obj("Tiltingtrack", null, 40, -1.5f, 0);
		LevelBox(tilting, 6, 1);
		Add<Rotatethistrack>(tilting, r => { r.axisname = "z"; r.rotationvalue = -20; r.tweentime = 1; });
		GameObject lift = Obj("Lift", null, 50, -1.5f, 0);
		LevelBox(Obj("Liftbase", lift.transform, 0, 0, 0, typeof(Disablelift)), 4, 1);
		GameObject ball = Obj("Rollingball", null, 60, 5, 0, typeof(Resetpos));
		// The ball starts at x 60 moving -x at 2. The Reset trigger at x 52 lies between it and
		// the lift at 50.
		Add<Rigidbody>(ball, r => r.velocity = new Vector3(-2, 0, 0));
		LevelBox(ball, 1, 1);
		LevelBox(Obj("Reset", null, 52, 5, 0), 1, 4, true);
		Add<Rigidbody>(Obj("Fallingcube", null, 70, 8, 0, typeof(createcubes)), r => r.velocity = new Vector3(0, -2, 0));
		// This is a prefab factory for a self-destroying explosion. The barrel's Particlecreator
		// receives it as its effect.
		GameObject blast = Host.Prefab(() => Add<Destroyitself>(Obj("Explosion"), d => d.deadtime = 1).gameObject);
		GameObject barrel = Obj("Barrel", null, 80, 0, 0);
		LevelBox(barrel, 1, 1);
		Obj("Blastpoint1", barrel.transform, 0, 0.5f, 0);
		Obj("Blastpoint2", barrel.transform, 0, 1.5f, 0);
		Add<Particlecreator>(barrel, p => { p.effect = blast; p.Timet = 0.5f; p.Destroytime = 3; });
		GameObject zone = Obj("Camtrigger", null, 90, 0, 0);
		LevelBox(zone, 1, 10, true);
		// The camera trigger's hero is the bike instance made at the start of this builder.
		Add<came>(zone, c => c.hero = bike.transform);
	}

	[Scene("BikeTestingScene")]
	static void BuildBikeTestingScene()
	{
		GameObject bike = Obj("Bike", null, 0, 0, 0, typeof(Rigidbody), typeof(Pro_Bike));
		LevelBox(bike, 2, 1);
		// The follow camera targets the Pro_Bike body built just above.
		Add<RCamFollow>(Cam("Main Camera", null, 0, 2, -10, "MainCamera").gameObject, f => f.Target = bike.transform);
		GameObject reset = Gui("resetbtn", null, 0.45f, 0.45f).gameObject;
		Add<ButtonClick>(reset);
		// The reset button starts hidden. PlayerTrigger on the rider's head gets it along with the
		// bike and its Pro_Bike.
		reset.SetActive(false);
		// The head sits 0.7 above Rider, which is 0.5 above the bike, so it is 1.2 above the
		// bike's origin.
		GameObject head = Obj("Head", Obj("Rider", bike.transform, 0, 0.5f, 0).transform, 0, 0.7f, 0);
		Add<BoxCollider>(head, c => c.size = new Vector3(0.5f, 0.5f, 0.5f));
		Add<PlayerTrigger>(head, p => { p.resetButton = reset; p.BikeRef = bike; p.probikeRef = bike.GetComponent<Pro_Bike>(); });
		LevelBox(Obj("Wall", null, 10, 1, 0), 1, 4);
		GameObject helmet = Obj("helmet", null, 20, 0, 0, typeof(ButtonClick));
		LevelBox(helmet, 1, 1, true);
		Add<OnMouseDownTest>(Gui("Mousedowntest", null, 0.02f, 0.85f).gameObject);
		GameObject panel = Obj("Targetpanel", null, 0, 0, 0, typeof(Showtarget_kk));
		GuiLabel("Targettext", panel.transform, 0.35f, 0.7f, "Reach the helmet");
		Add<OnMouseDown_kk>(Gui("closebtn", panel.transform, 0.65f, 0.7f, 60, 60).gameObject);

		// Photos: the scene's buttons start a capture and show the first photo.
		GameObject canvas = Obj("Canvas", null, 0, 0, 0, typeof(RectTransform));
		capture photoCapture = Add<capture>(canvas);
		showphotos photos = Add<showphotos>(canvas);
		// This writes element 0, so showphotos' Image must already be an array of at least one
		// element when Add returns.
		photos.Image[0] = Img("Photo1", canvas.transform);
		// The coroutine runs on the capture component itself.
		Btn("Capture", canvas.transform, () => photoCapture.StartCoroutine(photoCapture.Capturedata1()));
		Btn("Showphoto", canvas.transform, photos.ShowImage);

		Obj("Reporter", null, 0, 0, 0, typeof(Reporter), typeof(ReporterGUI));
	}
}
