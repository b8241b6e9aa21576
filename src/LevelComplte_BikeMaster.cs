/*
 * Plays the level-complete panel's entrance animations with iTween each time it is enabled, then
 * reveals a pop-in badge with a random caption once the staggered scale-ins finish. Enabling also
 * resets the save point and, if a daily challenge level was being played, awards 200 coins and
 * sets the daily challenge flags to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplte_BikeMaster : MonoBehaviour
{
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	public GameObject[] objectsType5;
	public GameObject[] objectsType6;
	public GameObject dailyChallangeObject;
	public Text textToShow;
	float slideDistance=200;


	string[] BadgeNames={"Good Job!","Exciting Drive!","You did it!"};
	void OnEnable()
	{
		float delay=0.5f;
		foreach(GameObject obj in objectsType1)
		{
			iTween.MoveFrom(obj,iTween.Hash("y",obj.transform.position.y+slideDistance,"time",0.5f,"delay",0.5f));
		}

		foreach(GameObject obj in objectsType2)
		{
			iTween.ScaleFrom( obj,iTween.Hash("Scale",Vector3.zero,"time",1,"delay",delay));
			delay+=0.2f;
		}
		// Restarts the stagger, so objectsType3 items start scaling at 0.2s and then every 0.1s
		// after that.
		delay=0.2f;
		foreach(GameObject obj in objectsType3)
		{
			iTween.ScaleFrom( obj,iTween.Hash("Scale",Vector3.zero,"time",0.3f,"delay",delay,"easeType",iTween.EaseType.easeInOutBack));
			delay+=0.1f;
		}

		foreach(GameObject obj in objectsType4)
		{
			iTween.FadeFrom(obj,iTween.Hash("alpha",0,"time",0.5f,"delay",2));
		}


		foreach(GameObject obj in objectsType5)
		{
			iTween.MoveFrom( obj,iTween.Hash("x",obj.transform.position.x-slideDistance,"time",0.5f,"delay",0));
		}
		foreach(GameObject obj in objectsType6)
		{
			// Hidden until Anim2 shows them and scales them in.
			obj.SetActive(false);
		}


		// The delay left over from the objectsType3 loop is 0.2 plus 0.1 per item, so three items
		// give 0.5s; objectsType2's delays do not affect this.
		Invoke("Anim2",delay);
	

		GameController.savepoint=Vector3.one;

		if(DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			// Needs at least three entries in objectsType2.
			objectsType2[2].SetActive(false);
			dailyChallangeObject.SetActive(true);
			StoreManager.AddCoins(200);
			DailyChallangePage_BM.isDailyChalLevelPlaying=false;
			DailyChallengeTimer.DailyChallangeActive=false;
		}



	}



	void Anim2()
	{
		textToShow.text=BadgeNames[UnityEngine.Random.Range(0,BadgeNames.Length)];
		foreach(GameObject obj in objectsType6)
		{
			obj.SetActive(true);
			// Each object starts at ten times its size and shrinks back to normal.
			iTween.ScaleFrom( obj,iTween.Hash("Scale",Vector3.one*10,"time",0.2f,"delay",0 ,"easeType",iTween.EaseType.easeInOutBack));
		}
	}
	public void Close()
	{
		gameObject.SetActive(false);
		Time.timeScale=1;
	}
	public void Open()
	{
		gameObject.SetActive(true);
	}
	public void Replay()
	{
		Close();
		Application.LoadLevel (Application.loadedLevel);

	}
	
	public void GoHome()
	{
		loading.LoadTheLevel ("MENU_BIKEMASTER");

	}
	public void NextLevel()
	{
		// The menu scene opens on page 1 and the star count is cleared.
		AllMenuController_BikeMaster.startwithPage=1;
		GameController.starsCollected=0;
		GoHome();
	}
	public void Shareit(){

		// Shares only when a gameConfigs.mee instance exists.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName,gameConfigs.mee.description);
		}

		}
}
