/*
 * While enabled, polls every half second after a one-second wait and makes the button clickable
 * only when the selected level's button has isLock 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CheckForActiveLvl_BM : MonoBehaviour
{
	public LevelButtonsCreator_BM lvlBtnCreatorRef;
	public Button btn;

	void OnEnable ()
	{
		InvokeRepeating ("chkForActLvls", 1, 0.5f);
	}

	void chkForActLvls ()
	{
		// SelectedLevel counts from 1, so level 1 reads index 0.
		if (lvlBtnCreatorRef.lvlButtons [LevelSelection_BikeMaster.SelectedLevel - 1].isLock == 0) {
			btn.interactable = true;
		} else {
			btn.interactable = false;
		}
	}

	void OnDisable ()
	{
		CancelInvoke ("chkForActLvls");
	}
}
