/*
 * Sets up the menu scene on load. It may open the rating popup, then opens either the main menu
 * page or, through that page, level selection, depending on the static startwithPage. It also
 * clears in-game state left over from the last level. The other methods run iTween entrance slides
 * for groups of UI objects and hand over from the menu or upgrade page to the store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class AllMenuController_BikeMaster : MonoBehaviour
{

	public GameObject[] pagePops;
	public StorePage_BM storepageScriptRef;
	public LevelSelection_BikeMaster lvlScriptRef;
	public Menu_BikeMaster menuScriptRef;
	public RateUs_BM rateScriptRef;
	/// <summary>
	/// Start reads this once and resets it to 0, so a value of 1 only affects the next menu load
	/// after it is set.
	/// </summary>
	public static int startwithPage=0;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] titleObjs;

	float delayy=2f;
	float moveValue=1000;
	void Start ()
	{
			Debug.Log("slected level"+ LevelSelection_BikeMaster.SelectedLevel);
			if (gameConfigs.mee && (gameConfigs.mee.ratingPopupInThisLevels.Contains(LevelSelection_BikeMaster.SelectedLevel)) )
		 {
				// The rated key defaults to 0 here, so the popup keeps showing in listed levels
				// until a nonzero value is stored.
				if(PlayerPrefManager.getIntVal(PlayerPrefManager.rated,0)==0)
				{
					Debug.Log("now ShowRate..");
					rateScriptRef.Open();
				}
		}
	
		 if (startwithPage == 0)
		{
			delayy=3f;
			pagePops [startwithPage].SetActive (true);
			pagePops [startwithPage].GetComponent<Menu_BikeMaster> ().Open (delayy);
		} 
		 else if (startwithPage == 1)
		{
			delayy=0;
			pagePops [0].SetActive (true);
			// The menu page is switched on just long enough to schedule OpenLevelSelection 0.2
			// seconds later, then switched off again.
			pagePops [0].GetComponent<Menu_BikeMaster> ().Invoke ("OpenLevelSelection", 0.2f);
			pagePops[0].SetActive(false);
		} 
	
		startwithPage = 0;

		GameController.savepoint=Vector3.one;
		
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		
		gameConfigs.mee.runActions (gameConfigs.MENU_page, 0);
	}
	
	IEnumerator  cameraStartUp ()
	{yield return new WaitForSeconds(0.1f);
		titleObjs [0].SetActive (true);
		iTween.MoveFrom (titleObjs [0], iTween.Hash ("x", -50, "y", -8, "time", 2f, "delay", 0f, "easeType", iTween.EaseType.linear));
	
		yield return new WaitForSeconds(3f);
	}
	
	void Open (float _delay = 2)
	{

		foreach (GameObject item in objectsType1)
		{

			// Stopping first keeps a new slide from stacking on an unfinished one. MoveFrom then
			// places the object 500 units higher and slides it back to where it was.
			iTween.Stop (item);
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y + 500, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
		}




		foreach (GameObject item in objectsType2)
		{
			iTween.Stop (item);
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y - moveValue, "time", 1, "delay", _delay));
		}
	}


	
	public void OpenStore ()
	{Menu_BikeMaster.obj.Close ();
		storepageScriptRef.Open ();
	}
	
	public void OpenStore2 ()
	{
		storepageScriptRef.camefrom = "upgrade";
		UpgradePage_BikeMaster.instance.Close ();

		storepageScriptRef.Open ();
	}


	
}
