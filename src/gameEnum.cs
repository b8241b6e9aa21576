using UnityEngine;

/// <summary>
/// PlayerPrefs keys of the older screens; each key is its own name.
/// </summary>
public class gameEnum {
	public static string Score = "Score", LevelsUnlocked = "LevelsUnlocked", Bikesunlocked = "Bikesunlocked",
		Helmetsunlocked = "Helmetsunlocked", Packsunlocked = "Packsunlocked", Jerseyunlocked = "Jerseyunlocked",
		Trouserunlocked = "Trouserunlocked", Earnedcash = "Earnedcash", Likeus = "Likeus", Share = "Share",
		Download = "Download", Booster = "Booster", Pro = "Pro", Super = "Super", Mega = "Mega";
}
