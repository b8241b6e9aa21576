/*
 * Follows the player with the camera and picks the skybox for the selected level. Awake publishes
 * the instance in the static mee. Start caches the Camera and sets RenderSettings.skybox from
 * LevelSelection_BikeMaster.SelectedLevel. After 0.2 s, kk records the unit direction from camera
 * to player and turns following on. Each Update then keeps the camera 5 units back along that
 * fixed direction, aimed at a point offset +2.5 on x from the player. SetfieldofView animates the
 * field of view through iTween ValueTo, which calls animateFieldOfView on each step.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class SmoothFollowCs : MonoBehaviour 
{
	public static SmoothFollowCs mee = null ; 
	
	
	public Transform player;
	public Material bluecloudmat;
	public Material sunsetmat;
	
	
	//Defining Distance of camera from Target.
	public float distance = 1f;
	public float Fardistance = 8f;
	
	//Defining Durationg between camera following.
	public float height = 2.0f;
	public float heightDamping = 2.0f;
	
	//This variable is of no use but there could be situation when we be required to rotate camera.
	public float rotationDamping = 3.0f;
	
	// This variable is defined to make the camera Ideal when placed behind the human.
	
	public bool isLongview = false;
	public Vector3 newdir;
	public float dist;
	
	 GameObject target;
	 Camera cam;
	
	void Awake () 
	{
		mee = this; 
	    Debug.Log ("kkk_____in awake____=");
	}
	void Start ()
	{
		Debug.Log ("kkk_____in start_____=");
		cam = GetComponent<Camera> ();
		// Levels 0–3, 7–12 and 16–20 get bluecloudmat, while 4–6 and 13–15 get sunsetmat. Any
		// other value leaves the scene's skybox unchanged.
		if (LevelSelection_BikeMaster.SelectedLevel == 0)
			RenderSettings.skybox = bluecloudmat;
		switch (LevelSelection_BikeMaster.SelectedLevel) {
		case 1:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 2:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 3:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 4:
			RenderSettings.skybox = sunsetmat;
			break;
		case 5:
			RenderSettings.skybox = sunsetmat;
			break;
		case 6:
			RenderSettings.skybox = sunsetmat;
			break;
		case 7:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 8:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 9:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 10:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 11:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 12:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 13:
			RenderSettings.skybox = sunsetmat;
			break;
		case 14:
			RenderSettings.skybox = sunsetmat;
			break;
		case 15:
			RenderSettings.skybox = sunsetmat;
			break;
		case 16:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 17:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 18:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 19:
			RenderSettings.skybox = bluecloudmat;
			break;
		case 20:
			RenderSettings.skybox = bluecloudmat;
			break;
		}

		Debug.Log ("kkk_________after switch _=");
		Debug.Log ("kkk_________dist=");
		// Until kk runs 0.2 s later, camstart is false and Update leaves the camera where it is.
		Invoke ("kk", 0.2f);
		
		
		
	    
		
	}
	void kk(){
		dist = Vector3.Distance (transform.position,player.position);
	    newdir  = player.position - transform.position;
		// Normalizing makes the 5 in Update a distance in world units. For a camera at (0,0,−10)
		// and the player at the origin, newdir is (0,0,1), so the camera is held at player −
		// (0,0,5).
		newdir.Normalize();
		camstart = true;
		// This empty object serves only as the LookAt point set each frame in Update.
		target = new GameObject ();
	}
	
	public void SetfieldofView(float toview){
			// The tween starts from the current fieldOfView. From 60 to a toview of 40, the view
			// narrows over 0.5 s with cubic easing.
			iTween.ValueTo(gameObject,iTween.Hash("from",cam.fieldOfView,
			                                          "to",toview,
			                                          "time",0.5,
			                                          "onupdate","animateFieldOfView",
			                                          "easetype","easeinoutcubic"));
	}
	void animateFieldOfView(float newFieldOfView){
		
		print ("changing field of view=="+newFieldOfView);
		cam.fieldOfView = newFieldOfView;
	}
	public static float angle;
	bool camstart;
	void Update () 
	{

		if (camstart == true) {
			// Both the offset 5 and newdir stay fixed after kk, so the viewing angle never changes
			// while following.
			transform.position = player.position - 5 * newdir;
			target.transform.position = player.position + new Vector3 (2.5f, 0, 0);
			transform.LookAt (target.transform);
		} 
	
	}

}
