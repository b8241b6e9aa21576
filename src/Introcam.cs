/*
 * Flies an intro camera along waypoints while the player controls are hidden, then hands over to
 * the main camera and removes itself. The static isskiped flag survives scene reloads. Once a skip
 * has happened, or Leveltarget.skipIt asked for one, later runs hand over at once.
 */
using UnityEngine;
using System;

public class Introcam : MonoBehaviour 
{
	public float waypointRadius = 1;
	public float speed = 2f;
	public static bool isskiped=false;
	public Transform[] waypoints;
	public bool loop;
	Vector3 currentHeading;
	Vector3 targetHeading;
	
	Transform _transform;

	int targetwaypoint;
	public static bool nowstart;

	void Start()
	{
		print("aa "+Leveltarget.isreset);
		_transform = transform;
		foreach(Transform child in GameObject.Find("Controls").transform)
		{
			child.GetComponent<GUITexture>().enabled=false;
		}
		// When not skipped, the main camera is switched off 0.1 s later and the Skip button is
		// shown.
		if(isskiped==false)
		{
			Invoke("Createplayer",0.1f);
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled=true;
			nowstart=false;
		}
		if(isskiped==true)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled=true;
			GameObject.FindWithTag("Cam2").GetComponent<Camera>().enabled=false;
			foreach(Transform child in GameObject.Find("Controls").transform)
			{
				child.GetComponent<GUITexture>().enabled=true;
			}
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled=false;
			nowstart=true;
		}
		// Setting isskiped here makes the first Update hand over straight away and keeps later
		// Starts on the skip branch.
		if(Leveltarget.skipIt)
		{
			isskiped=true;
		}
		Leveltarget.skipIt=false;
	}


	void Createplayer()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled=false;
	}

	void Update () 
	{

		// Reaching a waypoint advances the target. Past the last one the target wraps to 0, and
		// without loop this component is disabled, which the hand-over check below picks up.
		if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{

			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;
				if (!loop)
				{
					enabled = false;
				}
			}
		}

		// A skip doubles the speed: with speed 2 the camera moves 4 units per second.
		if(isskiped==true)
		{
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * (2*speed));

		}
		else
		{
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);

		}
		// Hand-over happens when the camera is back on waypoint 0, at the end of a route that does
		// not loop, or on a skip. The component then destroys itself, so this runs once.
		if((_transform.position==waypoints[0].transform.position)||!enabled||(isskiped==true))
		{
			
			GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled=true;
			GameObject.FindWithTag("Cam2").GetComponent<Camera>().enabled=false;
			foreach(Transform child in GameObject.Find("Controls").transform)
			{
				child.GetComponent<GUITexture>().enabled=true;
			}
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled=false;
			nowstart=true;
			Leveltarget .ResetTimer();
			Destroy(gameObject.GetComponent<Introcam>());
		}

		if (Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
	}

	/// <summary>
	/// A press inside the Skip button's screen rectangle sets isskiped, so the next Update hands
	/// over.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if (GameObject.Find("Skip").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			isskiped=true;
		}

	}
}
