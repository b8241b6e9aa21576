/*
 * Sets up a player-made level: it clears the saved point, applies the chosen skybox and theme when
 * a LevelParser instance exists, and loads the level's objects. It then moves the "Crash" object
 * 30 units below the lowest default-layer object. Each frame it turns a crash flag into an enabled
 * Levelfail component, and resetBikea respawns the bike at the saved point or at Playerpos.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class Crashsetup : MonoBehaviour {
	GameObject[] objects;
	
	float[] temp1;
	int i = 0;
	GameObject originalBike;
	GameObject dummyBike;
	public Material[] skybox;
	public GameObject NewlevelCompletesetup;


	public static Crashsetup mee;

	/// <summary>
	/// Starts at 0, so with no default-layer object below -6 the Crash object ends at y -30.
	/// </summary>
	float Lowestvaluey;
	void Start()
	{

		mee = this;
		tireCamSwitch.savedPoint = false; // each player level starts with no saved point
		if(LevelParser.mee)
		{
			RenderSettings.skybox = skybox[Menu.skyboxnumber];
			ChangeThemeTo(	Menu.skyboxnumber );
		}
		print ("Level_User Menu.skyboxnumber"+Menu.skyboxnumber);
		// Called before the scan below, so any objects it places are counted.
		LevelParser.loadMyObjectsAfterSceneLoad ();

		objects = GameObject.FindObjectsOfType<GameObject>();

		dummyBike = GameObject.Find("Playerpos");
		originalBike=GameObject.Find("modified_arj5_3_orgnew(Clone)");



		for( int i=0; i<objects.Length; i++)
		{
			if(objects[i].gameObject.layer == 0)
			{
				// Example: default-layer objects at y -10 and -25 give Lowestvaluey -25 and put
				// Crash at -55.
				if(objects[i].gameObject.transform.position.y < -6   )
				{
					if(objects[i].gameObject.transform.position.y < 0)
					{
						if(Lowestvaluey > objects[i].gameObject.transform.position.y)
						{
							Lowestvaluey = objects[i].gameObject.transform.position.y;
						}
						print("Lowest point "+Lowestvaluey);
					}
				}
			}

		}

		Lowestvalue ();

	}
	void Awake()
	{
	}
	void Lowestvalue()
	{
		GameObject.Find ("Crash").transform.position = new Vector3(GameObject.Find ("Crash").transform.position.x,Lowestvaluey-30,GameObject.Find ("Crash").transform.position.z);
	}

	GameObject previousbike;
	void Update()
	{

		if(Motorcycle_Controller.crash == true)
		{
			GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled=true;
			// The flag is cleared so Levelfail is enabled once per crash.
			Motorcycle_Controller.crash = false;
		}
	}
	
	
	/// <summary>
	/// Waits 0.1 seconds, then replaces the bike with a fresh copy from Resources rather than
	/// resetting the old one.
	/// </summary>
	public IEnumerator resetBikea()
	{
		
		yield return new WaitForSeconds (0.1f);
		
		Destroy (originalBike);
		originalBike=((GameObject)Instantiate(Resources.Load("modified_arj5_3_orgnew")));

		if (tireCamSwitch.savedPoint) {
			originalBike.transform.position = tireCamSwitch.bikeposNew;

		} else {
			originalBike.transform.position = dummyBike.transform.position;
		}
	}

	/// <summary>
	/// Deactivates every theme, then activates the one at val, so exactly one stays active.
	/// </summary>
	public void ChangeThemeTo(int val)
	{
		for (var i = 0; i < themes.Length; i++) {
			themes [i].SetActive (false);
		}
		themes [val].SetActive (true);
	}
	public GameObject[] themes;
}
