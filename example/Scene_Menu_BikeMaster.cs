// The newer menu scene (MENU_BIKEMASTER): menu, level page, upgrade shop, coin store, daily challenge, rate-us popup and settings.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	[Scene("MENU_BIKEMASTER")]
	static void BuildMenuBikeMaster()
	{
		Camera cam = Cam("Main Camera", null, 0, 0, -10, "MainCamera");
		cam.orthographic = true;
		// Kept across scene loads; a later load's copies destroy themselves.
		KeptObjects();
		// One AdsManager object carries all five ad and purchase components. act and adsManager
		// are used by the buttons below.
		GameObject ads = Obj("AdsManager");
		AdsManager adsManager = Add<AdsManager>(ads);
		BtnAct_AdsRelated act = Add<BtnAct_AdsRelated>(ads);
		Add<GoogleMobileAdsDemoScript>(ads); Add<GoogleMobileAdsDemoHandler>(ads); Add<InAppPurchaseManager>(ads);
		AllMenuController_BikeMaster all = Add<AllMenuController_BikeMaster>(Obj("AllMenuController"));

		// ---- menu page ----
		Transform menuPage = Obj("MenuPage").transform;
		Menu_BikeMaster menu = Add<Menu_BikeMaster>(menuPage.gameObject);
		Button play = Btn("PlayBtn", menuPage, menu.OpenLevelSelection);
		Button settingsBtn = Btn("SettingsBtn", menuPage, menu.OpenSettings);
		Button storeBtn = Btn("StoreBtn", menuPage, all.OpenStore);
		// The daily button has no handler yet. Its Open listener is added once the daily page
		// exists.
		Button daily = Btn("DailyBtn", menuPage);
		menu.signInBtn = Btn("SignInBtn", menuPage, menu.SignInOrOut);
		menu.gSignSkins = new[] { Spr("SignedOut"), Spr("SignedIn") };
		Btn("AchievementsBtn", menuPage, menu.showAchivs);
		Btn("LeaderboardBtn", menuPage, menu.showLBs);
		Btn("ShareBtn", menuPage, act.Call_Share);
		Btn("MoreGamesBtn", menuPage, menu.MoreGames);
		Btn("LikeBtn", menuPage, act.Call_Like);
		Btn("RateBtn", menuPage, adsManager.rateMeURL);
		Btn("EditorBtn", menuPage, menu.GotoScene);
		BMCoins("MenuCoins", menuPage);
		// Each page group holds one button here; objectsType4 is left unset.
		menu.objectsType1 = new[] { play.gameObject }; menu.objectsType2 = new[] { storeBtn.gameObject };
		menu.objectsType3 = new[] { settingsBtn.gameObject }; menu.objectsType5 = new[] { daily.gameObject };
		menu.objectsType6 = new[] { menu.signInBtn.gameObject };

		// ---- level page: 30 tiles on a slider (LevelButtonsCreator_BM copies the template), and the older 3D tiles ----
		GameObject levelPage = Obj("LevelPage");
		LevelSelection_BikeMaster lvl = Add<LevelSelection_BikeMaster>(levelPage);
		// The slider and the tile creator are both given a spacing of 5.
		SliderControllerNew slider = Add<SliderControllerNew>(levelPage, s => s.spaceBetween = 5);
		GameObject sliderObj = Obj("Slider", levelPage.transform, 0, 1);
		slider.Slider = sliderObj;
		GameObject tile = Obj("LevelTile", sliderObj.transform);
		// The single LevelTile, whose number text reads "1", is the template that the creator
		// copies.
		Add<LevelSObject>(tile, t => t.lvlNumber = Txt("LvlNumber", tile.transform, "1"));
		LevelButtonsCreator_BM creator = Add<LevelButtonsCreator_BM>(sliderObj, c =>
		{
			c.sliderScriptRef = slider; c.tile = tile; c.spaceBetween = 5;
			// The creator gets seven theme sprites, Theme0 to Theme6.
			c.themsSkins = Enumerable.Range(0, 7).Select(i => Spr("Theme" + i)).ToArray();
		});
		Button lvlPlay = Btn("LevelPlayBtn", levelPage.transform, lvl.OpenUpgrade);
		Add<CheckForActiveLvl_BM>(levelPage, c => { c.lvlBtnCreatorRef = creator; c.btn = lvlPlay; });
		GameObject tiles3D = Obj("Levels3D", levelPage.transform, 0, -3);
		for (int i = 1; i <= 20; i++)
		{
			// Tile x runs from -8.5 in steps of 0.9, so level20 sits at 8.6. The 0.8 boxes leave
			// 0.1 gaps.
			GameObject t = Obj("level" + i, tiles3D.transform, -8.5f + (i - 1) * 0.9f, 0, 0, typeof(ClickedLevel));
			Add<BoxCollider>(t, b => b.size = new Vector3(0.8f, 0.8f, 0.8f));
		}

		// ---- upgrade page ----
		Transform upPage = Obj("UpgradePage").transform;
		UpgradePage_BikeMaster page = Add<UpgradePage_BikeMaster>(upPage.gameObject);
		UpgradeController_BM up = Add<UpgradeController_BM>(upPage.gameObject);
		string[] kinds = { "Bike", "Jersey", "Helmet", "Pants", "Pack" };
		// Each Select lambda captures its own k, so BikeBtn calls SelectCategory("Bike") and so on
		// for each kind.
		up.buttons = kinds.Select(k => Btn(k + "Btn", upPage, () => up.SelectCategory(k))).ToArray();
		// Item1 to Item5 call chooseItem with 1 to 5.
		up.typeButtons = Enumerable.Range(1, 5).Select(i => Btn("Item" + i, upPage, () => up.chooseItem(i))).ToArray();
		// Entry i matches kinds[i], with five sprites each. For example, "Helmet" gives Helmet1 to
		// Helmet5.
		up.buttonSkins = kinds.Select(k => new UpgradeController_BM.TypeSkins { skins = Enumerable.Range(1, 5).Select(i => Spr(k + i)).ToArray() }).ToArray();
		// Each kind gets one new PricesDetals, in the same order as kinds.
		up.priceDetailsList = kinds.Select(k => new UpgradeController_BM.PricesDetals()).ToArray();
		up.playButton = Btn("UpgradePlayBtn", upPage, page.GotoLevel);
		up.plyButtonsSkins = new[] { Spr("Select"), Spr("Buy") };
		up.itemPriceTxt = Txt("ItemPrice", upPage); up.itemPriceTxt2 = Txt("ItemPrice2", upPage);
		up._NameTxt = Txt("ItemName", upPage); up.Text_Watch = Txt("Text_Watch", upPage);
		GameObject details = Obj("BikeDetails", upPage);
		up.bikeDetails = details;
		up.specsArray = Enumerable.Range(1, 3).Select(i => Img("Spec" + i, details.transform)).ToArray();
		up.specsSkins = Enumerable.Range(0, 5).Select(i => Spr("Spec" + i)).ToArray();
		up.coinImg = Img("CoinImg", upPage).gameObject;
		up.scroll = Add<Scrollbar>(Obj("Scroll", upPage, 0, 0, 0, typeof(RectTransform)));
		up.BuyAlert = Obj("BuyAlert", upPage);
		Btn("YesBtn", up.BuyAlert.transform, up.BuyItemYes);
		Btn("NoBtn", up.BuyAlert.transform, up.BuyItemNo);
		// The buy alert and its yes and no buttons start hidden.
		up.BuyAlert.SetActive(false);
		// The store page is created here. The coin-store section below takes it from
		// up.storePageRef.
		up.storePageRef = Add<StorePage_BM>(Obj("StorePage"));
		// The bike on show: a press on it and a drag turn it (ObjectOrbitRotator).
		GameObject bikeShow = Obj("BIKE OBJECT", upPage, 0, 2);
		Add<BoxCollider>(bikeShow, b => b.size = new Vector3(4, 2, 2));
		up.bikes = Enumerable.Range(1, 5).Select(i => Obj("Bike" + i, bikeShow.transform)).ToArray();
		Add<ObjectOrbitRotator>(upPage.gameObject, o => { o.CamPoint = bikeShow; o.Cam = cam; });
		// Upgrade_kk's bikes are the item buttons' objects, not the bike models built above.
		Add<Upgrade_kk>(upPage.gameObject, u => u.bikes = up.typeButtons.Select(b => b.gameObject).ToArray());
		Btn("UpgradeBackBtn", upPage, page.OpenLvlSelection);
		Btn("UpgradeStoreBtn", upPage, all.OpenStore2);
		// Both buttons go through Call_RewardVideo: free coins pass 0 and watch videos passes 1.
		Btn("FreeCoinsBtn", upPage, () => act.Call_RewardVideo(0));
		Button watch = Btn("WatchVideosBtn", upPage, () => act.Call_RewardVideo(1));
		Add<VideoForUpgradeUnlock>(upPage.gameObject, v => v.Text_5Video = Txt("Text_5Video", watch.transform));
		BMCoins("UpgradeCoins", upPage);
		page.lvlSelctionScript = lvl; page.menuScriptRef = menu; page.upgradeCtrScriptRef = up;
		page.objectsType1 = new[] { up.playButton.gameObject }; page.objectsType2 = new GameObject[0];
		page.objectsType3 = up.typeButtons.Select(b => b.gameObject).ToArray(); page.objectsType4 = new GameObject[0];
		page.objectsType5 = up.buttons.Select(b => b.gameObject).ToArray();
		lvl.upgradeScriptRef = page;

		// ---- coin store ----
		StorePage_BM store = up.storePageRef;
		store.menuScriptRef = menu; store.upgradeScriptRef = page;
		// The copy is needed because a for loop's variable is shared across iterations. Without
		// it, every Pack button would pass allSkus.Length. There is one button per SKU, named
		// Pack1 onward.
		for (int i = 0; i < InAppPurchaseManager.allSkus.Length; i++) { int pack = i; Btn("Pack" + (i + 1), store.transform, () => act.Puchase_Check(pack)); }
		Btn("StoreBackBtn", store.transform, store.Close);
		BMCoins("StoreCoins", store.transform);

		// ---- daily challenge ----
		GameObject dailyPage = Obj("DailyPage");
		DailyChallangePage_BM dc = Add<DailyChallangePage_BM>(dailyPage);
		// The daily button from the menu page now opens this page.
		daily.onClick.AddListener(dc.Open);
		dc.menuScriptRef = menu; dc.upgradeScriptRef = page;
		dc.dailyTimerScriptRef = Add<DailyChallengeTimer>(dailyPage);
		dc.YesPop = Obj("YesPop", dailyPage.transform);
		Btn("DailyPlayBtn", dc.YesPop.transform, dc.OpenUpgrade);
		Btn("DailyYesCloseBtn", dc.YesPop.transform, dc.OpenMenu);
		dc.NoPop = Obj("NoPop", dailyPage.transform);
		// The daily timer's text lives inside NoPop.
		dc.dailyTimerRef = Add<Daily_New>(dailyPage, d => d.timeTxt = Txt("DailyTime", dc.NoPop.transform));
		Btn("DailyNoCloseBtn", dc.NoPop.transform, dc.OpenMenu);
		dc.lvlImage = Img("DailyLevelImage", dailyPage.transform);
		dc.objectsType1 = new[] { dc.YesPop, dc.NoPop }; dc.objectsType2 = new GameObject[0]; dc.objectsType3 = new[] { dc.lvlImage.gameObject };

		// ---- rate-us popup and settings ----
		RateUs_BM rate = Add<RateUs_BM>(Obj("RateUsPopup"));
		Btn("RateNowBtn", rate.transform, rate.Rate);
		Btn("RateLaterBtn", rate.transform, rate.Close);
		Settings_BikeMaster settings = Add<Settings_BikeMaster>(Obj("SettingsPage"), s => s.menuScriptRef = menu);
		Btn("SettingsBackBtn", settings.transform, settings.Close);
		Btn("SettingsSignInBtn", settings.transform, adsManager.Authenticate);
		Btn("GameServicesBtn", settings.transform, act.Call_Authenticate);
		menu.lvlSelection = lvl; menu.settingsRef = settings;

		// The pages are listed in this order: menu, level, upgrade, store, daily. The rate-us
		// popup and settings are not in the list.
		all.pagePops = new[] { menuPage.gameObject, levelPage, upPage.gameObject, store.gameObject, dailyPage };
		all.storepageScriptRef = store; all.lvlScriptRef = lvl; all.menuScriptRef = menu; all.rateScriptRef = rate;
		// Only the menu page stays active; every other page and both popups start hidden.
		foreach (GameObject p in new[] { levelPage, upPage.gameObject, store.gameObject, dailyPage, rate.gameObject, settings.gameObject }) p.SetActive(false);
	}

	/// <summary>
	/// The three coin texts (menu, upgrade and store) each get their own CoinsStatus.
	/// </summary>
	static void BMCoins(string name, Transform parent) { Add<CoinsStatus>(Txt(name, parent).gameObject); }
}
