/*
 * Slides and scales in the level-fail panel's items when it is enabled, and picks a random failure
 * caption.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail_BikeMaster : MonoBehaviour {

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public Text textToShow;
	float slideDistance=100;

	string[] failText={"Try  again now!","You Failed!","Track Crash!","Bike Busted!"};
	void OnEnable(){
		// Restores normal speed, so the tweens run even if the game was paused.
		Time.timeScale=1;
		foreach(GameObject obj in objectsType1)
		{
			iTween.MoveFrom(obj,iTween.Hash("x",obj.transform.position.x-slideDistance,"time",0.5f,"delay",0f));
		}
		float delay=0.5f;
		foreach(GameObject obj in objectsType2)
		{
			iTween.ScaleFrom( obj,iTween.Hash("Scale",Vector3.zero,"time",1,"delay",delay));
			delay+=0.2f;
		}

		textToShow.text = failText[UnityEngine.Random.Range(0,failText.Length)];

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
		// Clears the failed flag and resets the timer before the scene reloads.
		GameController.isLevelfailed_kk=false;
		ScoreIngame.obj.ResetTimer();
		Application.LoadLevel(Application.loadedLevel);

		
	}
	public void GoHome()
	{
		loading.LoadTheLevel ("MENU_BIKEMASTER");

	}


	
}
