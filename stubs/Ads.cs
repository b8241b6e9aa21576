// Stand-in for the ad plug-ins (Unity Ads, Vungle, Google Mobile Ads interstitials): an ad is always ready; showing one logs it and pauses the app, which resumes on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		public static bool IsReady(string zoneId) { return true; }
		public static void Show(string zoneId, ShowOptions options) { AdShown.Show("unity", zoneId); }
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		// An interstitial shows once; it must be loaded again for the next.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			AdShown.Show("interstitial", adUnitId);
		}
	}
}

public static class Vungle
{
	static string appId = string.Empty;
	public static void init(string androidAppId, string iosAppId, string winAppId) { appId = androidAppId; }
	public static bool isAdvertAvailable() { return true; }
	public static void playAdWithOptions(Dictionary<string, object> options) { AdShown.Show("vungle", appId); }
}

// Leaving for an ad pauses the app at once; coming back resumes it on the next frame, never inside Show.
internal sealed class AdShown : MonoBehaviour
{
	bool resumed;

	internal static void Show(string kind, string id)
	{
		Debug.Log("Ad shown: " + kind + " " + id);
		Host.Pause(true);
		var go = new GameObject("AdShown");
		Object.DontDestroyOnLoad(go);
		go.AddComponent<AdShown>();
	}

	void Update()
	{
		if (resumed) return;
		resumed = true;
		Destroy(gameObject);
		Host.Pause(false);
	}
}
