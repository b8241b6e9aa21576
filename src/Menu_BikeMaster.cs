/*
 * Runs the main-menu panel: Open animates its children in with staggered delays, buttons hand off
 * to the level-selection and settings panels, and a sign-in button mirrors the PlayGameServices
 * account state. Start stores the instance in obj, schedules a sign-in prompt after 1.5 s, and
 * subscribes to GPGManager events so the button sprite follows sign-in and sign-out.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class Menu_BikeMaster : MonoBehaviour
{
    public LevelSelection_BikeMaster lvlSelection;
    public Settings_BikeMaster settingsRef;
    /// <summary>
    /// Open starts objectsType5 at x - (moveValue * 4), which is 800 units to the right of their
    /// resting x.
    /// </summary>
    private float moveValue = -200;

    //All Animation
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public GameObject[] objectsType5;
    public GameObject[] objectsType6;

    public Button signInBtn;
    /// <summary>
    /// Index 0 is shown while signed out and index 1 while signed in.
    /// </summary>
    public Sprite[] gSignSkins;
    public static Menu_BikeMaster obj;
    public static bool isAuthenticated = false;

    // Use this for initialization
    void Start()
    {
        obj = this;

        Invoke("checkAuthentication", 1.5f);
        changeSignInSkin();
        // The handlers are added on every Start and removed in OnDestroy, so only the live menu
        // hears sign-in and sign-out.
        GPGManager.userSignedOutEvent += signedOut;
        GPGManager.authenticationSucceededEvent += changeSignInSkin;
    }

    void OnDestroy()
    {
        GPGManager.userSignedOutEvent -= signedOut;
        GPGManager.authenticationSucceededEvent -= changeSignInSkin;
    }

    void signedOut()
    {
        changeSignInSkin();
    }

    /// <summary>
    /// Prompts only when the player is not signed in and the saved authenticationAsked flag is 0,
    /// then stores 1, so the prompt appears once across launches. isAuthenticated is set when the
    /// prompt starts, whatever its outcome.
    /// </summary>
    void checkAuthentication()
    {
        if (!PlayGameServices.isSignedIn() && PlayerPrefManager.getIntVal(PlayerPrefManager.authenticationAsked, 0) == 0)
        {
            PlayGameServices.authenticate();
            isAuthenticated = true;
            PlayerPrefManager.setIntVal(PlayerPrefManager.authenticationAsked, 1);
        }
    }

    public void GotoScene()
    {
        Application.LoadLevel("LevelEditor");
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// fMinDelay grows by 0.1 per object across all groups, staggering entries in the order Type3,
    /// Type5, Type1, Type2, Type6. For example, with two Type3 objects and one Type5 object, the
    /// Type5 move starts at delay + 0.3. Type3 fades ignore the stagger.
    /// </summary>
    public void Open(float delay = 0)
    {
        float fMinDelay = 0;
        gameObject.SetActive(true);
        //for Alpha
        foreach (GameObject go in objectsType3)
        {
            fMinDelay += .1f;
            // Stopping first cancels any tween still running from an earlier Open, so the
            // From-tweens start from the object's current resting state.
            iTween.Stop(go);
            iTween.FadeFrom(go, iTween.Hash("a", 0, "time", 1f, "delay", delay));
        }

        foreach (GameObject go in objectsType5)
        {
            fMinDelay += .1f;
            iTween.Stop(go);
            iTween.MoveFrom(go, iTween.Hash("x", go.transform.position.x - (moveValue * 4), "time", .5, "delay", delay + fMinDelay, "easeType", iTween.EaseType.easeOutBack));
        }

        //for move Up
        foreach (GameObject go in objectsType1)
        {
            fMinDelay += .1f;
            iTween.Stop(go);
            iTween.MoveFrom(go, iTween.Hash("y", go.transform.position.y - 800, "time", .4, "delay", delay + fMinDelay, "easeType", iTween.EaseType.easeOutCirc));
        }

        //for Move Left
        foreach (GameObject go in objectsType2)
        {
            fMinDelay += .1f;
            iTween.Stop(go);
            iTween.MoveFrom(go, iTween.Hash("x", go.transform.position.x - 500, "time", .9, "delay", delay + fMinDelay, "easeType", iTween.EaseType.linear));
        }

        foreach (GameObject go in objectsType6)
        {
            fMinDelay += .1f;
            iTween.Stop(go);
            iTween.ScaleFrom(go, iTween.Hash("x", 0, "y", 0, "time", .4, "delay", delay + fMinDelay, "easeType", iTween.EaseType.easeOutBack));
            // The punch starts 4 s plus the stagger after the call and does not add the delay
            // argument.
            iTween.PunchRotation(go, iTween.Hash("z", 40, "time", .4, "delay", 4 + fMinDelay, "easeType", iTween.EaseType.easeOutBack));
        }

    }

    //Open level selection
    public void OpenLevelSelection()
    {
        Close();
        lvlSelection.Open();
    }

    //Open Settings
    public void OpenSettings()
    {
        Close();
        settingsRef.Open();
    }

    public bool isMenuOpen()
    {
        return gameObject.activeInHierarchy;
    }

    public void showAchivs()
    {
         AdsManager.mee.ShowAchievements();
    }

    public void showLBs()
    {
        AdsManager.mee.ShowLeaderBoard();
    }

    void changeSignInSkin(string playerId = "")
    {
        if (PlayGameServices.isSignedIn())
        {
            signInBtn.image.overrideSprite = gSignSkins[1];
        }
        else
        {
            signInBtn.image.overrideSprite = gSignSkins[0];
        }
    }

    /// <summary>
    /// Signing out swaps the sprite at once; after signing in, the sprite changes only when
    /// authenticationSucceededEvent calls changeSignInSkin.
    /// </summary>
    public void SignInOrOut()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.signOut();
            signInBtn.image.overrideSprite = gSignSkins[0];
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }

    public void MoreGames()
    {
        gameConfigs.moreGames();    
    }

}
