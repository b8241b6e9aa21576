/*
 * Shows the daily challenge page: on enable it animates its parts in, and Open picks a random
 * level, closes the menu and shows the page. A popup then tells whether the challenge can be
 * played. OpenUpgrade stamps the next challenge time and starts the chosen level.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyChallangePage_BM : MonoBehaviour
{
	public static bool isDailyChalLevelPlaying = false;
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public LevelButtonsCreator_BM lvlBtnCreatorScriptRef;
	public DailyChallengeTimer dailyTimerScriptRef;
	public Daily_New dailyTimerRef;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject YesPop;
	public GameObject NoPop;
	public Image lvlImage;

	int dailyChalLevel;
	/// <summary>
	/// Distance above their places from which the first group slides in.
	/// </summary>
	float slideDistance = 1000;

	void OnEnable ()
	{
		foreach (GameObject g in objectsType1) {
			// Each running tween is stopped first, so reopening the page restarts the animations.
			iTween.Stop (g);
			iTween.MoveFrom (g, iTween.Hash ("y", g.transform.position.y + slideDistance, "time", 1.5f, "delay", 0f));

		}
		float scaleDelay=0.5f;


		foreach (GameObject g in objectsType2) {
			iTween.Stop (g);
			// This group grows from zero half a second after the page opens; the third group fades
			// in from transparent.
			iTween.ScaleFrom (g, iTween.Hash ("Scale", Vector3.zero,"time",1.0f,"delay",scaleDelay));
		}

		foreach (GameObject g in objectsType3) {
			iTween.Stop (g);
			iTween.FadeFrom (g, iTween.Hash ("a", 0, "time", 1.0f));
		}
	}


	

	public void Close ()
	{
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		// Range with ints excludes the maximum, so with 30 levels the pick is from 5 to 28.
		dailyChalLevel = UnityEngine.Random.Range (5, CreateLevelButtons_BM.totalLevelsInGame-1);

		LevelSelection_BikeMaster.SelectedLevel=dailyChalLevel;
		Debug.Log(" DC SelectedLevel "+LevelSelection_BikeMaster.SelectedLevel);

		menuScriptRef.Close ();
		// The Yes or No popup is chosen 0.2 seconds later from DailyChallangeActive.
		Invoke("CheckPosibility",0.2f);
		gameObject.SetActive (true);
	}

	void CheckPosibility ()
	{
		YesPop.SetActive (DailyChallengeTimer.DailyChallangeActive);
		NoPop.SetActive (!DailyChallengeTimer.DailyChallangeActive);
	}
	public void OpenMenu ()
	{
		Close ();
		menuScriptRef.Open (0f);
	}

	public void OpenUpgrade ()
	{
		// Stores now plus one day as the next challenge time if none is stored or it has passed,
		// then marks the level as a daily challenge.
		dailyTimerRef.ValidateDailyTime ();
		isDailyChalLevelPlaying = true;
		upgradeScriptRef.GotoLvlFromWC ();
	}


}
