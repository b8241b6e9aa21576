/*
 * Sends ad and Play Games requests onward. On Android, menu and in-game requests go straight to
 * gameConfigs.mee.runActions with a page constant and the level. Level-complete and level-fail
 * requests store the level in lastAdLevel and run the page action later through Invoke. The Play
 * Games methods check sign-in first, then either act or start authentication, and set the
 * gameConfigs flags that say whether achievements or the leaderboard open after sign-in.
 */
using Prime31;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Level handed to the delayed callbacks; a second request before the delay ends overwrites it,
	/// so both delayed runs use the newer level.
	/// </summary>
	int lastAdLevel;
	public static AdsManager mee;
    void Awake()
    {
        mee = this;
    }
	// Use this for initialization
	void Start ()
	{
        
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void MenuAd(int CurrentLevel)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            lastAdLevel = CurrentLevel;
            if (gameConfigs.mee) {
                gameConfigs.mee.runActions(gameConfigs.MENU_page, CurrentLevel);
            }
        }
		
	}

	public void IngameAd(int CurrentLevel)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            lastAdLevel = CurrentLevel;
            if (gameConfigs.mee) {
                gameConfigs.mee.runActions(gameConfigs.INGAME_page, CurrentLevel);
            }
        }	
	}

	public void LevelCompAd(int CurrentLevel)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            lastAdLevel = CurrentLevel;
            // Invoke finds the method by its string name, so renaming LC_WITH_DELAY breaks this
            // call without a compile error; for example, LcAdDelay 1.0 fires after 1.3 seconds.
            Invoke("LC_WITH_DELAY", gameConfigs.LcAdDelay + 0.3f);
        }
    }

	public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            lastAdLevel = CurrentLevel;
            Invoke("LF_WITH_DELAY", gameConfigs.LfAdDelay + 0.3f);
        }
	}

	public void LC_WITH_DELAY()
	{
        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, lastAdLevel);
        }
	}

	public void LF_WITH_DELAY()
	{
        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, lastAdLevel);
        }
    }

	public void PushLeaderBoardScore(long score)
	{
        PlayGameServices.submitScore (GSConfig.LeaderBoardID,score,string.Empty);
	}
	
	public void Authenticate()
	{
		// Acts as a toggle: when already signed in it signs out instead of authenticating.
		if(PlayGameServices.isSignedIn())
		{
			gameConfigs.ShowAchievementsOnSignIn=false;
			PlayGameServices.signOut();	
		}
		else
		{
			gameConfigs.ShowAchievementsOnSignIn=false;
			PlayGameServices.authenticate();
		}
	}
	
	public void ShowAchievements()
	{
		if(PlayGameServices.isSignedIn())
		{
			gameConfigs.ShowAchievementsOnSignIn=false;
			PlayGameServices.showAchievements();
			
		}
		else
		{
			gameConfigs.ShowAchievementsOnSignIn=true;
			PlayGameServices.authenticate();		
		}
	}
	public void ShowLeaderBoard()
	{
		if(PlayGameServices.isSignedIn())
		{
			gameConfigs.ShowLeaderBoardsOnSignIn=false;
            PlayGameServices.showLeaderboard (GSConfig.LeaderBoardID);
		}
		else
		{
			gameConfigs.ShowLeaderBoardsOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}
	public void loadAdmobNow()
	{
		gameConfigs.mee.loadAdmobForMenu();
	}
	public void UnlockAchivement(string accNumber)
	{
		PlayGameServices.unlockAchievement (accNumber,true);
	}

	public void rateMeURL()
	{
        Application.OpenURL ("market://details?id=com.galvidor.motobikeride");
	}

	public void HideGplus()
	{

	}
}
