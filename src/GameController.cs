/*
 * Handles the end of a level through static fail and complete events, which the static Notify
 * methods raise. On failure it opens the fail page, lowers that level's score and runs the fail
 * actions after a delay. On completion it banks score and coins, unlocks the next level, spawns
 * celebration effects, fills the summary texts, submits to the leaderboard and runs the complete
 * actions after a delay. Level scores are stored in static arrays indexed by SelectedLevel - 1, so
 * SelectedLevel must be from 1 to 30.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using Prime31;

public class GameController : MonoBehaviour
{

	public static GameController myScript;
	public LevelFail_BikeMaster lvlFialScriptRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;

	public GameObject GameOver;
	public Text[] summaryTxts;
	public static int TotalScore = 0;
	int flips;
	int timetaken;
	float distance;
	int LvlScore;
	public static int coinscore_kk = 0;
	public static int total_coinscore_kk = 0;
	/// <summary>
	/// Full score for each level is 1000 + 500 × index, so level 1 is worth 1000 and level 30 is
	/// worth 15500; this is the cap and reset value for levelscores.
	/// </summary>
	public static int[] fixedscores = new int[30] {
		1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 
		10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500
	};
	/// <summary>
	/// The current reward for each level, lowered on each fail and restored on completion; being
	/// static, it keeps its values across scene loads.
	/// </summary>
	public static int[] levelscores = new int[30] {
		1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 
		10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500
	};
	public static int starsCollected = 0;
	public static Vector3 savepoint = Vector3.one;
	float[] xOffsets = {
		 3, 1.5f, 0f,3,1.5f,0
	};
	public static bool isLevelfailed_kk = false;
	public static bool isLevelCompleted = false;


	private static Vector3 lcEffectsPos = Vector3.zero;

	public static event LevelFail levelFailEvent;

	public static event LevelComplete levelCompleteEvent;

	public delegate void LevelFail ();

	public delegate void LevelComplete ();

	void Start ()
	{
		myScript = this;
		coinscore_kk = 0;
		gameConfigs.mee.runActions (gameConfigs.INGAME_page, LevelSelection_BikeMaster.SelectedLevel);
		
		
		
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps each instance attached only while
	/// enabled. The flags are cleared so a reloaded level starts neither failed nor completed.
	/// </summary>
	void OnEnable ()
	{
		levelFailEvent += new LevelFail (levelFailed);
		levelCompleteEvent += new LevelComplete (levelCompleted);
		isLevelCompleted=false;
		isLevelfailed_kk=false;
		ExitPageImage.isLevelCompleted = false;
		ExitPageImage.isLevelFailed=false;

	}

	void OnDisable ()
	{

		levelFailEvent -= new LevelFail (levelFailed);
		levelCompleteEvent -= new LevelComplete (levelCompleted);
	}

	void levelFailed ()
	{ 

		isLevelfailed_kk = true;
		Debug.Log ("-- level failed");
		lvlFialScriptRef.Open ();

		if ((bool)SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (1, 0.5f);//lose sound
			SoundManager.obj.stopBikeSound ();
		}
			Invoke("failRunActions",gameConfigs.LfAdDelay);
		// Each fail takes 100 off the level's reward, never below half its fixed score: level 3
		// (fixed 2000) goes 2000, 1900, and so on, and stops at 1000 after ten fails.
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] -= 100;
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel - 1],fixedscores[LevelSelection_BikeMaster.SelectedLevel-1]/2,fixedscores[LevelSelection_BikeMaster.SelectedLevel-1]);
		ExitPageImage.isLevelFailed = true;
	}
	
	void failRunActions ()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, LevelSelection_BikeMaster.SelectedLevel);
	}
	
	void levelCompleted ()
	{
		RBike.obj.TaskCompleted ();
		
		// The reward earned is whatever the fails left it at, and the array is then reset so the
		// next attempt starts from full score.
		LvlScore = levelscores [LevelSelection_BikeMaster.SelectedLevel - 1];
		levelscores [LevelSelection_BikeMaster.SelectedLevel - 1] = fixedscores [LevelSelection_BikeMaster.SelectedLevel - 1];
	
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;
		TotalScore += coinscore_kk;
		
		StoreManager.AddCoins (coinscore_kk);
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);
		
		if ((bool)SoundManager.obj) 
		{
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}
		lvlCompleteScriptRef.Invoke ("Open", 1.5f);
		int _levelUn = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1);
		Debug.Log ("lvl unlocked 1 st" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
		
		
		//if already played world tour level
		if (_levelUn == LevelSelection_BikeMaster.SelectedLevel && _levelUn < CreateLevelButtons_BM.totalLevelsInGame&&!DailyChallangePage_BM.isDailyChalLevelPlaying) {
			_levelUn += 1;
		}
		Debug.Log ("lvl unlocked" + _levelUn);
		PlayerPrefManager.setIntVal (PlayerPrefManager.levelsUnlocked, _levelUn);


			StartCoroutine(showLevelCompAnim());
		
       if (SoundManager.obj) {
            SoundManager.obj.PlaySource3Clip (0, 0, " no char sound");
        }

			StopCamera ();
		

		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
		//If World is Completed Show Game Over...
		if (LevelSelection_BikeMaster.SelectedLevel == CreateLevelButtons_BM.totalLevelsInGame)
		{
			GameOver.SetActive(true);
		}
		DisplaySummary ();

		Invoke("RunActionsLC",gameConfigs.LcAdDelay);

		GSConfig.CheckAchievments();
		
		
	}
		

	void RunActionsLC()
	{
			if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, LevelSelection_BikeMaster.SelectedLevel);
	}

	public void DisplaySummary ()
	{		
		summaryTxts [0].text = " " + ScoreIngame.Distshow;
		summaryTxts [1].text = " " + ScoreIngame.timeshow;

		print(coinscore_kk+"kkkk++++++++++coins score");
		summaryTxts [2].text = " " + coinscore_kk.ToString ();
		
		
		summaryTxts [3].text = " " + LvlScore;
		summaryTxts [4].text = " " + PlayerPrefs.GetInt(PlayerPrefManager.totalScore);
		// Clamping happens after the total was saved, so only the leaderboard submission is
		// limited to 100090.
		TotalScore=Mathf.Clamp(TotalScore,0,100090);
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID,TotalScore);
	}
	
	private void StopCamera ()
	{
		isLevelCompleted = true;
		ExitPageImage.isLevelCompleted = true;
		
	}

	public static void NotifyLevelFail ()
	{
		// Fail reports that arrive after the level is completed are dropped, so the complete page
		// is not followed by the fail page.
		if (!isLevelCompleted) {
			levelFailEvent ();
		}
	}

	public static void NotifyLevelComplete (Vector3 position)
	{
		// The position is stored before the event is raised because showLevelCompAnim, started
		// from the handler, places its effects relative to it.
		lcEffectsPos = position;
		Debug.Log ("pos to celebrate");
		levelCompleteEvent ();
	}

	IEnumerator showLevelCompAnim ()
	{
		
		GameObject eff = Instantiate (GameEffectsControler.instance.particleSystems [0]);
		// The first effect sits 3 units left of and 3 units above the finish position, because the
		// negative y offset is subtracted.
		eff.transform.position = lcEffectsPos - new Vector3(xOffsets[0],-3,0);
		// Three end effects spawn half a second apart, shifted left by 3, 1.5 and 0 units from the
		// finish position. Only the first three xOffsets entries are used.
		for (int i = 0; i < 3; i++) {
			eff = Instantiate (GameEffectsControler.instance.EndParticleEffects [i]);
			eff.transform.position = lcEffectsPos - new Vector3(xOffsets[i],0,0);
			yield return new WaitForSeconds (.5f);
		}
		yield return new WaitForSeconds (.5f);
	}

	public void moreGames(){
		gameConfigs.moreGames ();
	}
}
