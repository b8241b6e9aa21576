/*
 * Pause menu that freezes game time while shown, animates its elements in on unscaled time, and
 * restores time on closing, including before a scene reload or leaving.
 */
using UnityEngine;

public class Pause_BikeMaster : MonoBehaviour {

	public GameObject[] objectsType1, objectsType2;

	float slideDistance = 100f;

	void OnEnable()
	{
		Time.timeScale = 0;
		foreach(GameObject currentObject in objectsType1)
		{
			// Starts each object slideDistance units left on x and slides it back over half a
			// second.
			iTween.MoveFrom(currentObject,iTween.Hash ("x", currentObject.transform.position.x - slideDistance,"time", 0.5f, "delay",0f,"ignoretimescale", true));
		}
		foreach(GameObject currentObject in objectsType2)
		{
			iTween.FadeFrom(currentObject,iTween.Hash ("a", 0, "time", 0.5f, "delay",0f,"ignoretimescale", true));
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Replay()
	{
		// Closing first resets timeScale to 1, so the reloaded scene does not start frozen.
		Close();
		Application.LoadLevel(Application.loadedLevel);
	}

	public void goHome()
	{
		Close();
		loading.LoadTheLevel("MENU_BIKEMASTER");
	}


}
