// The ride scene (Game_Main): HUD and its pages, the 30 levels, the player with the five bikes, the following camera, and the touch-controls prefab.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	[Scene("Game_Main")]
	static void BuildGameMain()
	{
		// Kept across loads when the menu came first; these copies then destroy themselves.
		KeptObjects();
		// The ads object carries both AdsManager and GoogleMobileAdsDemoScript.
		Obj("AdsManager", null, 0, 0, 0, typeof(AdsManager), typeof(GoogleMobileAdsDemoScript));

		Camera cam = Cam("Main Camera", null, 0, 2, -10, "MainCamera");
		// Unlike in the level editor, this follow script gets only its two materials, and no
		// player is assigned here.
		Add<SmoothFollowCs>(cam.gameObject, f => { f.bluecloudmat = Mat("BlueClouds"); f.sunsetmat = Mat("Sunset"); });
		GameObject scenery = Obj("Scenery");
		Add<ScenarioCamTrigger>(scenery, s =>
		{
			// The two scenario objects sit 91 apart in x at z 20. Each has a ScenarioTrigger child
			// at its own origin.
			s.scenario1 = Obj("Scenario1", scenery.transform, 0, 0, 20);
			s.scenario2 = Obj("Scenario2", scenery.transform, 91, 0, 20);
			s.scenario1Trigger = Obj("Scenario1Trigger", s.scenario1.transform, 0, 0, 0, typeof(ScenarioTrigger));
			s.scenario2Trigger = Obj("Scenario2Trigger", s.scenario2.transform, 0, 0, 0, typeof(ScenarioTrigger));
		});

		// ---- HUD and pages ----
		Transform hud = Obj("HUD", null, 0, 0, 0, typeof(RectTransform)).transform;
		// The distance, time and coin texts are children of the HUD that the score script sits on.
		Add<ScoreIngame>(hud.gameObject, s => { s.Distancetxt = Txt("DistanceText", hud); s.timeDisp = Txt("TimeText", hud); s.coinscore = Txt("CoinText", hud); });
		GameController game = Add<GameController>(Obj("GameController"));
		Add<GameEffectsControler>(game.gameObject, e =>
		{
			// These are prefab factories: one level-complete effect and three end effects,
			// EndEffect1 to EndEffect3.
			e.particleSystems = new[] { Host.Prefab(() => Obj("LevelCompleteEffect")) };
			e.EndParticleEffects = Enumerable.Range(1, 3).Select(i => Host.Prefab(() => Obj("EndEffect" + i))).ToArray();
		});

		Pause_BikeMaster pause = Add<Pause_BikeMaster>(Obj("PausePage", hud));
		Btn("PauseBtn", hud, pause.Open);
		// The pause page's first group holds resume, replay and home. Its second group is an empty
		// array, not null.
		pause.objectsType1 = new[] { Btn("ResumeBtn", pause.transform, pause.Close), Btn("PauseReplayBtn", pause.transform, pause.Replay), Btn("PauseHomeBtn", pause.transform, pause.goHome) }.Select(b => b.gameObject).ToArray();
		pause.objectsType2 = new GameObject[0];

		// The chained assignment stores the new component both on GameController and in lc.
		LevelComplte_BikeMaster lc = game.lvlCompleteScriptRef = Add<LevelComplte_BikeMaster>(Obj("LevelCompletePage", hud));
		// The order fixes the indices: 0 distance, 1 time, 2 coins, 3 level score, 4 total score.
		game.summaryTxts = new[] { "DistanceSummary", "TimeSummary", "CoinsSummary", "LevelScoreSummary", "TotalScoreSummary" }.Select(n => Txt(n, lc.transform)).ToArray();
		lc.textToShow = Txt("BadgeText", lc.transform);
		lc.objectsType1 = new[] { lc.textToShow.gameObject };
		lc.objectsType2 = Enumerable.Range(1, 3).Select(i => Img("Star" + i, lc.transform).gameObject).ToArray();
		lc.objectsType3 = new[] { Btn("LcNextBtn", lc.transform, lc.NextLevel), Btn("LcHomeBtn", lc.transform, lc.GoHome), Btn("LcReplayBtn", lc.transform, lc.Replay), Btn("LcShareBtn", lc.transform, lc.Shareit) }.Select(b => b.gameObject).ToArray();
		// objectsType4 and objectsType5 share one empty array instance.
		lc.objectsType4 = lc.objectsType5 = new GameObject[0];
		lc.objectsType6 = new[] { Img("Badge", lc.transform).gameObject };
		Add<CoinsStatus>(Txt("TotalCoins", lc.transform).gameObject);
		// GameOver and the daily-challenge reward are children of the level-complete page, so
		// hiding that page hides them too.
		game.GameOver = Obj("GameOver", lc.transform);
		lc.dailyChallangeObject = Obj("DailyChallengeReward", lc.transform);

		LevelFail_BikeMaster lf = game.lvlFialScriptRef = Add<LevelFail_BikeMaster>(Obj("LevelFailPage", hud));
		lf.textToShow = Txt("FailText", lf.transform);
		lf.objectsType1 = new[] { lf.textToShow.gameObject };
		lf.objectsType2 = new[] { Btn("LfReplayBtn", lf.transform, lf.Replay), Btn("LfHomeBtn", lf.transform, lf.GoHome) }.Select(b => b.gameObject).ToArray();

		ExitPageImage exit = Add<ExitPageImage>(Obj("ExitPage", hud));
		exit.exitDialog = Obj("ExitDialog", exit.transform);
		IngameExit_BM answers = Add<IngameExit_BM>(exit.exitDialog, a => a.exitPgeScriptRef = exit);
		Btn("ExitYesBtn", exit.exitDialog.transform, answers.ExitYes);
		Btn("ExitNoBtn", exit.exitDialog.transform, answers.ExitNo);
		// Pages start hidden, while the HUD, PauseBtn and ExitPage stay active; of the exit page,
		// only its dialog starts hidden.
		foreach (GameObject off in new[] { pause.gameObject, lc.gameObject, game.GameOver, lc.dailyChallangeObject, lf.gameObject, exit.exitDialog }) off.SetActive(false);

		// The control hints: each with a Renderer and a SpriteRenderer child, faded in one by one.
		GameObject help = Obj("Help");
		// The name order sets the array order. hints[0] to hints[3] become left lean, right lean,
		// forward and backward.
		Transform[] hints = new[] { "LeftLeanHelp", "RightLeanHelp", "ForwardHelp", "BackwardHelp" }.Select(n =>
		{
			GameObject h = Obj(n, help.transform, 0, 0, 0, typeof(MeshRenderer));
			Obj("Arrow", h.transform, 0, 0, 0, typeof(SpriteRenderer));
			return h.transform;
		}).ToArray();
		Add<Help>(help, h => { h.leftlean = hints[0]; h.rightlean = hints[1]; h.forwardbtn = hints[2]; h.backwardbtn = hints[3]; });

		// ---- levels: LevelsManager keeps levels[levelToLoad] ----
		GameObject levels = Obj("LevelsManager");
		// Thirty levels, Level1 to Level30, all live under LevelsManager; level n sits at index n
		// - 1.
		Add<LevelsManager>(levels, m => m.levels = Enumerable.Range(1, 30).Select(n => GMLevel(n, levels.transform)).ToArray());

		// ---- the player: BikeUpgrade keeps the chosen bike ----
		GameObject player = Obj("Player");
		Add<BikeUpgrade>(player, u =>
		{
			// All five bikes come from the same GMBike builder, are named "Bike" and hang under
			// Player. The five entries in each texture array index-match them.
			u.bikes = Enumerable.Range(1, 5).Select(i => GMBike(player.transform)).ToArray();
			u.helmetTextures = GMTex("Helmet"); u.jacketTextures = GMTex("Jacket"); u.pantTextures = GMTex("Pant");
		});
	}

	/// <summary>
	/// The textures are named kind plus 1 to 5. For example, "Jacket" gives Jacket1 to Jacket5.
	/// </summary>
	static Texture[] GMTex(string kind) { return Enumerable.Range(1, 5).Select(i => (Texture)Tex(kind + i)).ToArray(); }

	static Collider2D GMBox(string name, Transform parent, float x, float y, float w, float h, bool trigger, params System.Type[] components)
	{
		// The 2D box of size w by h sits on a new object at (x, y, 0) with the extra components.
		return Add<BoxCollider2D>(Obj(name, parent, x, y, 0, components), b => { b.size = new Vector2(w, h); b.isTrigger = trigger; });
	}

	// Along x: start 0, coins 3-5, slow-motion zone 15, loose crate 20, gate 25, obstacle 30, water 40, finish 50.
	static GameObject GMLevel(int n, Transform parent)
	{
		Transform lvl = Obj("Level" + n, parent).transform;
		// Ground is centred at x 55 and is 130 wide, so it spans x -10 to 120. Its top is at y 0,
		// since the centre is -0.5 and the height is 1.
		GMBox("Ground", lvl, 55, -0.5f, 130, 1, false);
		// Coins sit at x 3, 4 and 5 with y 1. Each is a trigger circle of radius 0.3.
		for (int i = 0; i < 3; i++) Add<CircleCollider2D>(Obj("Coin", lvl, 3 + i, 1, 0, typeof(TargetCollector)), c => { c.radius = 0.3f; c.isTrigger = true; });
		GMBox("SlowMotionZone", lvl, 15, 2, 1, 4, true, typeof(Camchangecollider));
		GMBox("Crate", lvl, 20, 2.5f, 0.6f, 0.6f, true, typeof(Rigidbody2D), typeof(BoxcolliderCheck));
		Collider2D gateZone = GMBox("GateZone", lvl, 25, 2, 1, 4, true);
		// Gate is offset 2 from GateZone, which puts it at x 27. The animation fields ask for a 90
		// rotation and an x move to 3.
		Add<ObstacleAnim>(gateZone.gameObject, a => { a.animobj = Obj("Gate", gateZone.transform, 2, 0); a.isrotate = true; a.to_rotateval = 90; a.ismove_x = true; a.to_xval = 3; });
		GameObject obstacle = Obj("Obstacle", lvl, 30, 0);
		// The solid collider sits two levels down: Obstacle, then ObstacleModel, then
		// ObstacleCollider. It is 1 by 4, centred at y 2.
		Collider2D rock = GMBox("ObstacleCollider", Obj("ObstacleModel", obstacle.transform).transform, 0, 2, 1, 4, false);
		// The converter gets the 2D collider and the kinematic 3D body that Add puts on the
		// obstacle itself.
		Add<CollisionConverter>(obstacle, c => { c.collision2D = rock; c.body3D = Add<Rigidbody>(obstacle, r => r.isKinematic = true); });
		GameObject water = Obj("Water", lvl, 40, 0, 0, typeof(MeshRenderer), typeof(MaterialMover));
		// The trigger is 4 by 3 and centred 1.5 above the water, so it covers y 0 to 3 there.
		GMBox("waterTrigger", water.transform, 0, 1.5f, 4, 3, true);
		GMBox("Finish", lvl, 50, 2, 1, 4, true, typeof(LevelFinishTrigger));
		return lvl.gameObject;
	}

	// A bike body (mass 1000: three seconds of full throttle go about 6 units) with wheels, rider (animated and ragdoll), 3D crash body and triggers.
	static GameObject GMBike(Transform parent)
	{
		GameObject bike = Obj("Bike", parent, 0, 1, 0, typeof(RBike));
		Add<Rigidbody2D>(bike, b => b.mass = 1000);
		RBike rb = bike.GetComponent<RBike>();
		// The centre of mass sits 0.3 below the bike's origin.
		rb.COM = Obj("COM", bike.transform, 0, -0.3f).transform;
		// The wheels sit at x ±1 and 0.5 below the bike, with radius 0.5. Their bottoms are 1
		// below its origin, which offsets the bike's own y of 1.
		rb.frontwheel = GMWheel("coll_front_wheel", bike.transform, 1);
		rb.backwheel = GMWheel("coll_rear_wheel", bike.transform, -1);
		rb.FSuspension = Obj("FSuspension", bike.transform, 1, -0.5f);
		rb.BWheelRod = Obj("BWheelRod", bike.transform, -0.3f, -0.3f);
		rb.AnChar = Obj("AnChar", bike.transform, 0, 0.8f, 0, typeof(Animation), typeof(CharController));
		rb.PhChar = Obj("PhChar", bike.transform, 0, 0.8f);
		Add<Rigidbody>(Obj("Hips001", rb.PhChar.transform), r => r.isKinematic = true);
		// Both riders get Helmet, Jacket and Pant in that order. RBike and RBike_Upgrade then
		// receive the same renderers at indices 0, 1 and 2.
		SkinnedMeshRenderer[] anim = GMOutfit(rb.AnChar), ragdoll = GMOutfit(rb.PhChar);
		rb.anim_helmet = anim[0]; rb.anim_jacket = anim[1]; rb.anim_pant = anim[2];
		rb.ragdoll_helmet = ragdoll[0]; rb.ragdoll_jacket = ragdoll[1]; rb.ragdoll_pant = ragdoll[2];
		Add<RBike_Upgrade>(bike, u =>
		{
			u.anim_helmet = anim[0]; u.anim_jacket = anim[1]; u.anim_pant = anim[2];
			u.ragdoll_helmet = ragdoll[0]; u.ragdoll_jacket = ragdoll[1]; u.ragdoll_pant = ragdoll[2];
		});
		rb.bike3d_col = Obj("bike3d_col", bike.transform);
		Add<Rigidbody>(rb.bike3d_col, r => r.isKinematic = true);
		// The coin trigger is 2 by 1.5 at the bike's centre. The solid collision body is 0.8 by 1
		// at y 1.5 and carries RCollisionTester.
		GMBox("coincollision", bike.transform, 0, 0, 2, 1.5f, true);
		GMBox("BikeCollisionBody", bike.transform, 0, 1.5f, 0.8f, 1, false, typeof(RCollisionTester));
		return bike;
	}

	static SkinnedMeshRenderer[] GMOutfit(GameObject rider)
	{
		return new[] { "Helmet", "Jacket", "Pant" }.Select(n => Add<SkinnedMeshRenderer>(Obj(n, rider.transform))).ToArray();
	}

	static Rigidbody2D GMWheel(string name, Transform bike, float x)
	{
		GameObject wheel = Obj(name, bike, x, -0.5f, 0, typeof(CollisionTester2D));
		Add<CircleCollider2D>(wheel, c => c.radius = 0.5f);
		// Add returns the wheel's Rigidbody2D, which becomes frontwheel or backwheel.
		return Add<Rigidbody2D>(wheel);
	}

	[Assets]
	static void GameMainAssets()
	{
		// The touch controls, far above the levels: RBike casts rays from this camera; "hold ForwardInput" presses at its screen point.
		Host.RegisterAsset("UICamera(Controls)", Host.Prefab(() =>
		{
			Camera ui = Cam("UICamera(Controls)", null, 0, 500, 0);
			ui.orthographic = true;
			// names, xs and ys are parallel arrays: entry i gives a control's name and its place
			// in the camera. ForwardInput is at (7, -3.5, 5) and LeanJoyStick at (-6, 0.5, 5).
			string[] names = { "ForwardInput", "BackwardInput", "LeftLean", "RightLean", "LeanJoyStick" };
			float[] xs = { 7, 4.5f, -7.5f, -5, -6 }, ys = { -3.5f, -3.5f, -3.5f, -3.5f, 0.5f };
			for (int i = 0; i < names.Length; i++)
				Add<BoxCollider>(Obj(names[i], ui.transform, xs[i], ys[i], 5), b => b.size = new Vector3(2, 2, 1));
			// The joystick is shown (JoyStickTest enabled) in place of the lean buttons, which it would override.
			Add<JoyStickTest>(ui.transform.FindChild("LeanJoyStick").gameObject, j => j.enabled = false);
			return ui.gameObject;
		}));
		Host.RegisterAsset("img", Host.Prefab(() => Obj("img", null, 0, 0, 0, typeof(SpriteRenderer))));
	}
}
