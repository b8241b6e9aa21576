using UnityEngine;

/// <summary>
/// Holder of the in-game exit dialog: the back key opens it while the level is neither completed
/// nor failed; IngameExit_BM's Yes and No close it.
/// </summary>
public class ExitPageImage : MonoBehaviour {

	public static bool isLevelCompleted, isLevelFailed;
	public GameObject exitDialog;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !isLevelCompleted && !isLevelFailed && !exitDialog.activeSelf) {
			exitDialog.SetActive (true);
			// Flipped back by the answer, as IngameExit_BM does.
			gameConfigs.ismoreGamesShowing = !gameConfigs.ismoreGamesShowing;
		}
	}

	public void Hide () {
		exitDialog.SetActive (false);
	}
}
