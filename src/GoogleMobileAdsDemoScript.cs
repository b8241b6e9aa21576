/*
 * Shows rewarded videos by switching between Unity Ads and Vungle, retries while none is ready,
 * and grants the reward when the app resumes after a video. rotationID picks the network,
 * IwantVideoNow marks a pending request that Update polls every frame, and VideoOpened marks a
 * shown video so the next resume calls CheckRewards once. Callers set SelectedRewardVideoType
 * before ShowRewardBasedVideo to choose the reward.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    /// <summary>
    /// 1 selects Unity Ads and any other value selects Vungle.
    /// </summary>
    public static int rotationID = 1;
    public static GoogleMobileAdsDemoScript myScript;
	[HideInInspector]
	public int SelectedRewardVideoType;
    /// <summary>
    /// Static flags shared by every instance and by the pause handler.
    /// </summary>
    public static bool IwantVideoNow, VideoOpened;
    public static string zoneId = "rewardedVideo";
    void Start()
    {
        myScript = this;
        Vungle.init("YOUR_VUNGLE_APP_ID", "vungleTest", "vungleTest");
    }
    public void ShowRewardBasedVideo() {

         UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        // The Unity branch moves the next call to Vungle only when
        // gameConfigs.needAdRotationVungle is true; otherwise Unity stays selected.
        if (rotationID == 1)
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady(zoneId))
            {
                UnityEngine.Advertisements.Advertisement.Show(zoneId, options);
                VideoOpened = true;
                if (gameConfigs.needAdRotationVungle)
                {
                    rotationID = 2;
                }
                IwantVideoNow = false;
            }
            else
            {
                //no video avail in unity
                gameConfigs.mee.jarToast("Video Not Ready yet, Loading now..!");
                // Leaves the request pending, so Update shows the video once Unity reports it
                // ready.
                IwantVideoNow = true;
            }
        }
        else
        {
            //try vungle video
            if (Vungle.isAdvertAvailable())
            {
                Dictionary<string, object> config = new Dictionary<string, object>();
                config ["incentivized"] = true;
                Vungle.playAdWithOptions(config);
                IwantVideoNow = false;
                VideoOpened = true;
                // Whether or not Vungle played, rotationID returns to 1, so the next request and
                // any pending retry go to Unity.
                rotationID = 1;
            }
            else
            {
                IwantVideoNow = true;
                rotationID = 1;
                
                //call unity to check ready or not
            }
        }

    }

    /// <summary>
    /// Polls only while a request is pending. A Unity retry reuses ShowRewardBasedVideo, which may
    /// switch rotationID to 2 for the following call.
    /// </summary>
    void Update()
    {
        if (rotationID == 1)
        {
            if (IwantVideoNow)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady(zoneId))
                {
                    print("VideoLoaded Unity received");
                    ShowRewardBasedVideo();
                    IwantVideoNow = false;
                }
            }
        }
        else
        {
            //try for vungle
            if (IwantVideoNow)
            {
                if (Vungle.isAdvertAvailable())
                {
                    print("VideoLoaded Vungle received");
                    Dictionary<string, object> config = new Dictionary<string, object>();
                    config ["incentivized"] = true;
                    Vungle.playAdWithOptions(config);
                    VideoOpened = true;
                    IwantVideoNow = false;
                }
            }
        }
       
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        VideoOpened = true;
        print("HandleRewardBasedVideoOpened event received");
    }
    /// <summary>
    /// The reward is granted on resume, not from an ad callback. Any pause and resume after a video
    /// counts, and VideoOpened is cleared first so the reward fires once.
    /// </summary>
    private void OnApplicationPause(bool IsPaused)
    {
        if (!IsPaused)
        {
            if (VideoOpened)
            {
                VideoOpened = false;
                CheckRewards();
            }
        }

    }

    public void CheckRewards()
    {
        // Type 0 notifies the upgrade controller if one exists and adds 500 coins only when a
        // GameController exists, for example 1200 saved coins become 1700; the toast shows either
        // way.
        if (SelectedRewardVideoType == 0)//For Upgrade Win
        {
            if (UpgradeController_BM._instance != null)
            {
                UpgradeController_BM._instance.RewardVideoSuccessEvent();
            }
            if (GameController.myScript != null)
            {
                PlayerPrefs.SetInt(PlayerPrefManager.totalCoinsHave , PlayerPrefs.GetInt(PlayerPrefManager.totalCoinsHave)+500);
            }
            gameConfigs.mee.jarToast("Congratulations you got 500 Coins..");
        }
        // Type 1 reads the remaining count that WatchVideoSuccess returns as text; exactly "0"
        // means the unlock is complete.
        if (SelectedRewardVideoType == 1)//For Popup Ok
        {
            if (UpgradeController_BM._instance != null)
            {
                string videosLeft = UpgradeController_BM._instance.WatchVideoSuccess();
                if (videosLeft == "0")
                {
                    gameConfigs.mee.jarToast("Congratulations Bike is Unlocked..!\nPlay with more Bikes..!");
                }
                else
                {
                    gameConfigs.mee.jarToast("Watch " + videosLeft + " more video's to Unlock the Bike");
                }
            }
        }
    }
	/// <summary>
	/// Grants the selected reward directly, with no ad shown.
	/// </summary>
	public void VideoRewardedForcefully(){
		print ("VideoRewarded Checking in PC");
		CheckRewards ();
	}
}
