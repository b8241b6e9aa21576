/*
 * Handles the in-game exit dialog: both answers hide the page and flip
 * gameConfigs.ismoreGamesShowing, and Yes also reports a level failure while the level is not
 * completed.
 */
using UnityEngine;

public class IngameExit_BM : MonoBehaviour
{
    public ExitPageImage exitPgeScriptRef;
    void Start()
    {
        print("kkkk_____yes___loading");
    }

    public void ExitYes()
    {
        print("kkkk_____yes");
        exitPgeScriptRef.Hide();
        print("kkkk_____yesyesss" + GameController.isLevelCompleted);
        if (!GameController.isLevelCompleted)
        {

            GameController.NotifyLevelFail();
        }

        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
    }
    public void ExitNo()
    {
        exitPgeScriptRef.Hide();
        gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
    }
}
