/*
 * Button handlers that pass UI taps on to sharing, more games, Play Games sign-in, in-app purchase
 * and rewarded video, while some handlers only print or do nothing; Awake publishes the instance
 * as myScript.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour
{
    public static BtnAct_AdsRelated myScript;
    void Awake()
    {
        myScript = this;
    }
    public void Call_Authenticate() {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            gameConfigs.ShowAchievementsOnSignIn = false;
            Prime31.PlayGameServices.signOut();
        }
        else
        {
            // Unlike AdsManager.Authenticate, this sets the achievements-on-sign-in flag before
            // authenticating.
            gameConfigs.ShowAchievementsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }   
	}

    public void Call_Share() {
        gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink,gameConfigs.mee.gameName,"Best Train Simulator Game Ever");
	}

    public void Call_MoreGames() {
        gameConfigs.moreGames();
        print("MG Here");
	}

    public void Call_Like() {
        Application.OpenURL("https://www.facebook.com/galtara/");
        print("Like Here");
    }

    public void Call_FbShare() {
        print("Fb Share Here");
	}
    public void Call_Feedback() {
        print("Feed Back Here");
    }

    public void Call_AchShow(){
        
    }

    public void Call_LbShow(){
        
    }
    public void Call_Promo(){
        
    }
    /// <summary>
    /// Count indexes InAppPurchaseManager.allSkus and must be within its bounds.
    /// </summary>
    public void Puchase_Check(int Count) {
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[Count]);
    }

    public void Call_FBWithOutId() {
	}

    /// <summary>
    /// The type is stored before showing because CheckRewards reads it later, when the app resumes
    /// after the video.
    /// </summary>
    public void Call_RewardVideo(int videoType) {
        GoogleMobileAdsDemoScript.myScript.SelectedRewardVideoType = videoType;
        GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
    }
}
