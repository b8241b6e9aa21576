/*
 * Shows the level-selection object; OpenUpgrade hides it and calls upgradeScriptRef.Open, with obj
 * set by Awake.
 */
using UnityEngine;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	public static int SelectedLevel = 1;
	public static LevelSelection_BikeMaster obj;
	public UpgradePage_BikeMaster upgradeScriptRef;

	void Awake ()
	{
		obj = this;
	}

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void OpenUpgrade ()
	{
		gameObject.SetActive (false);
		upgradeScriptRef.Open ();
	}
}
