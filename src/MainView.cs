using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainView : MonoBehaviour {
	public static System.Collections.Generic.List<GameObject> allobjs = new System.Collections.Generic.List<GameObject>();
	public static bool OjbDragging = false;
	public static bool selctedoneobj = false;
	public static bool nowinTestMode = false;
	public delegate void EditorMode();
	public static event EditorMode IsEditorModeEvent;
	public delegate void TestingMode();
	public static event TestingMode IsTestingModeEvent;
	public static MainView mee;
	private string lv1 = string.Empty;
	private string lv2 = string.Empty;
	private string lv3 = string.Empty;
	private string lv4 = string.Empty;
	private GameObject dummyBike;
	public GameObject originalBike, originalBikeRef, bikeControls;
	public MainCamera camm;
	private Vector3 camStartPos, Startposition;
	public Camera camref;
	public bool isloaded;
	public GameObject NewlevelCompletesetup;
	public GameObject testSceneBtn, editSceneBtn, startPointBtn, endPointBtn, levelPublishBtn;
	private bool isStart, canZoomOut, canZoomIn, isEnd;
	public Texture2D editTex, testTex;
	public GUIStyle pauseStyle, deleteStyl;
	public GUISkin gs1;
	public static Rect closeBtnBox = new Rect(Screen.width - 60, Screen.height - Screen.height + 150, 50, 50);
	public static GameObject windowobj;
	public AudioClip[] playareaSound;
	public GUIStyle testScene;
	private bool makeCameMove = true;
	private bool iscrashed=false;
	float Lowestvaluey = -6F;

	void Awake () {
		if (isloaded) {
			Menu.lvldistance = 1;			
			GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled = false;
			GameObject.Find("Completecamera").GetComponent<Camera>().enabled = false;
			GameObject.Find("LevelComplete_End").transform.position = GameObject.Find("Endpoint" + Menu.lvldistance).transform.position;
		}
	}
	
	void Start () {
		triggercheck.savepos = Vector3.zero; // a new editor session starts with no checkpoint
		if (NewLvlCompleteUsercreating.prevScene == "createdlevel" || NewLvlCompleteUsercreating.prevScene == "NormalLevelCompleted") {
			
			BodyTriggerCs.EditorlevelComplete = false;
			nowinTestMode = false;
			Inventory.IsTestingModeEnabled = false;
			NewLvlCompleteUsercreating.prevScene = "null";
		} 
		
		//In Normal Conditions  input access will be false
		Editortarget.ispaused = true;
		// Editortarget.ispaused stays true until stopcamera runs, which blocks zooming, jumps to
		// start or end point, and fit to screen during the opening camera move.
		Invoke("stopcamera", 3.5f);//after 3.5 seconds stop all level completed animations
		Startposition = GameObject.Find("Startpoint").transform.position;//finding the position of startpoint
		
		//To display the play area all buttons are going to be set with their respective values at runtime 
		foreach (Transform playandresetbuttons in GameObject.Find("Playarecontrols").transform) {
			// Each button's current inset width and height feed the scale calculation against a
			// 1280x720 reference layout.
			float insetWidth = playandresetbuttons.GetComponent<GUITexture>().pixelInset.width;
			float insetHeight = playandresetbuttons.GetComponent<GUITexture>().pixelInset.height;
			Guitexscale.buttoncalculations(insetWidth,insetHeight,1280,720);
			playandresetbuttons.GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width / Guitexscale.ydashval,Screen.width / Guitexscale.zval);
		}
		
		//load the objects  in the required position if the level is loaded by the click on play 
		if (prevCreated.lvledit) {
			LevelParser.loadMyObjectsAfterSceneLoad();
		}
		
		// The static instance is set only here, so other scripts that read it before Start will
		// see null.
		mee = this;
		checkLevels();
		
		//To keep the dummy bike static
		gameObject.GetComponent<SmoothFollowCs>().enabled = false;
		dummyBike = GameObject.Find("Playerpos");
		GameObject.Find("spublish").GetComponent<GUITexture>().enabled = false;
		camStartPos = Camera.main.transform.position;//store the mainview camera position so we can use it later to return back to edit mode
		windowobj = GameObject.Find("Window");//the window is the game window to which we are placing the objects
		
		//to switch the buttons between test and edit modes
		Invoke("switchButtons", 3.6f);//We are using invoke method here to make the set active method is called after all the methods run in Start and stopcamera get finished 
	}
	
	void switchButtons()
	{
		// Runs just after the 3.5 second stopcamera timer, so the state set by Start, LevelParser and
		// stopcamera decides which buttons show.
		if (Inventory.IsTestingModeEnabled == false && nowinTestMode == false && Editortarget.ispaused == false) {
			testSceneBtn.SetActive (true);
			editSceneBtn.SetActive (false);
			levelPublishBtn.SetActive (true);
		} else {
			testSceneBtn.SetActive(false);
			levelPublishBtn.SetActive(false);
			// The edit button shows only when nothing is selected, the level is not complete, no
			// tutorial or crash is in progress, input is not paused and the finish has not fired.
			if (selctedoneobj == false && BodyTriggerCs.EditorlevelComplete == false && TutorialCheck.inTutorialMoode == false && iscrashed == false && Editortarget.ispaused == false && Finishblast.isfinished == false) {
				editSceneBtn.SetActive(true);
			} else {
				editSceneBtn.SetActive(false);
			}
		}
	}
	
	void LowestValue()
	{
		// Only objects tagged "Inventory" count; the result is the lowest such y below -6, or -6
		// itself when none lies lower.
		GameObject[] allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[]; //To get all the Objects that are active in the current Level
		Lowestvaluey = -6F;
		print(" coming after save??? ");                           
		for (int i = 0; i < allObjects.Length; i++) {
			if(allObjects[i].gameObject.tag == "Inventory")
			{
				if(allObjects[i].gameObject.transform.position.y < -6F)    // comparing the -6 and object y position
				{   
					// Any y already below -6 is also below 0, so this check never filters anything
					// out.
					if(allObjects[i].gameObject.transform.position.y < 0F)
					{
						if(Lowestvaluey>allObjects[i].gameObject.transform.position.y){                 //Checking present Lowest value and -6 and comparing the lowest value to lowest value of object
							Lowestvaluey = allObjects[i].gameObject.transform.position.y;
						}
					}
				}
			}
		}
		print ("lowesvalue is :: " + Lowestvaluey);
		//The crashpos object will be placed slightly below the lowestobjpos that we found 
		GameObject.Find("Crash").transform.position = new Vector3(GameObject.Find("Crash").transform.position.x,Lowestvaluey - 30F,GameObject.Find("Crash").transform.position.z);
	}
	
	void stopcamera()
	{
		makeCameMove = false;
		Editortarget.ispaused = false;
	}
	
	void Update () {
		if (Motorcycle_Controller.crash) {
			if(iscrashed == false)
			{
				iscrashed = true;
				// iscrashed keeps this from starting a second reset coroutine while the crash flag
				// stays set during the one second wait.
				StartCoroutine("resetBike");//As soon as the player touches the ground we are reseting the player to the lastknown position
			}
		}
		//update the MainView on every frame to move smoothly to new position as user swipes on the game view
		if (makeCameMove) {
			//if the tutorial mode is enabled then we need to show the lock image at certain position automatically 
			if(TutorialCheck.inTutorialMoode){
				// Lerping by deltaTime*2 covers about a third of the remaining distance per frame
				// at 60 fps, so the camera eases in and does not snap.
				transform.position = Vector3.Lerp(transform.position, new Vector3(-3.8f,-2.9f,-14.6f), Time.deltaTime*2);
			} else {
				transform.position = Vector3.Lerp (transform.position, new Vector3 (22, 10, -20), Time.deltaTime * 2);
			}
		}
		if (isStart) {
			//Change the camera position to startpoint
			Vector3 campos = new Vector3(Startposition.x,Startposition.y,transform.position.z);
			// Only x and y follow the start point; z stays put, so the current zoom distance is
			// kept.
			transform.position = Vector3.Lerp(transform.position, campos, 10*Time.deltaTime);
		}
		if (isEnd) {
			//Change the camera position to finishingpoint
			Vector3 campos = new Vector3(GameObject.Find("Finishingpoint").transform.position.x,GameObject.Find("Finishingpoint").transform.position.y,transform.position.z);
			transform.position = Vector3.Lerp(transform.position, campos, 10*Time.deltaTime);
		}
	}
	
	void gotoEndPoint()
	{
		if (Editortarget.ispaused == true || nowinTestMode == true) {
			return;
		}
		isEnd = true;
		startPointBtn.SetActive (isEnd);
		endPointBtn.SetActive (!isEnd);
		// Makefalse clears both flags after half a second, which bounds how far the lerp travels;
		// it cancels only other pending Makefalse calls.
		Invoke ("Makefalse", 0.5f);
	}
	
	void gotoStartPoint()
	{
		if (Editortarget.ispaused == true || nowinTestMode == true) {
			return;
		}
		isStart = true;
		startPointBtn.SetActive (!isStart);
		endPointBtn.SetActive (isStart);
		Invoke ("Makefalse", 0.5f);
	}
	
	void Makefalse()
	{
		isEnd = false;
		isStart = false;
		CancelInvoke ("Makefalse");
	}
	
	//On zoom in dcrease the camera views
	public void ZoomIn(){
		// IsSizeLimitsCrossed clamps the field of view to 50..70 and, after clamping, blocks this
		// step once; the next press goes through.
		if (IsSizeLimitsCrossed()||Editortarget.ispaused || !canZoomIn) {
			return;
		}

		if(TutorialCheck.inTutorialMoode){
			// In the tutorial, zoom stays locked until step 9, and the first zoom at step 9 moves
			// the tutorial on to step 10.
			if(TutorialCheck.HelpCount < 9)
			{
				return;
			}
			if(transform.position.z > -60){
				if(TutorialCheck.HelpCount == 9){
					TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3(0.71f,-0.01f,0);
					TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection[1];
					TutorialCheck.mee.planess[2].SetActive(false);
					TutorialCheck.HelpCount++;
					TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
				}
				camref.fieldOfView -= 0.2f;
				camref.orthographicSize -= 0.1f;
			}
		} else {
		// Zooming in stops once the camera is at z -60 or further back.
		if(transform.position.z > -60){
				camref.fieldOfView -= 0.2f;
				camref.orthographicSize -= 0.1f;
			}
		}
		
		isStart = false;
		isEnd = false;
	}

	
	bool IsSizeLimitsCrossed()
	{
		if(camref.fieldOfView<50) {
			camref.fieldOfView = 50;
			return true;
		}
		if(camref.fieldOfView>70)
		{
			camref.fieldOfView = 70;
			return true;
		}
		return false;
	}
	
	void FitToScreen()
	{
		if (Editortarget.ispaused == true) {
			return;
		}
		
		camref.fieldOfView = 60;
	}
	
	public void ZoomInStarts()
	{
		canZoomIn = true;
	}
	
	public void ZoomInEnds()
	{
		canZoomIn = false;
	}
	
	public void ZoomOutStarts()
	{
		canZoomOut = true;
	}
	
	public void ZoomOutEnds()
	{
		canZoomOut = false;
	}
	
	
	//On zoom out increase the view of camera
	public	void ZoomOut()
	{
		if (IsSizeLimitsCrossed() || Editortarget.ispaused || !canZoomOut) {
			return;
		}
		isStart = false;
		isEnd = false;
		
		if(TutorialCheck.inTutorialMoode){
			if(TutorialCheck.HelpCount < 9)
			{
				return;
			}
			// In the tutorial, zooming out is allowed only while the camera stands behind z -14.6,
			// the tutorial framing point.
			if(transform.position.z < -14.6){
				
				camref.orthographicSize += 0.1f;
				camref.fieldOfView += 0.2f;
			}
		} else {
		camref.orthographicSize += 0.1f;
		camref.fieldOfView += 0.2f;
		}
		
	}
	
	void OnGUI()
	{	//delete option
		if (RTController.selectedObject != null) {
			// The button size and position scale with screen width, so it sits in the same place
			// at any resolution.
			closeBtnBox = new Rect(Screen.width/1.08f, Screen.width/4, Screen.width/20, Screen.width/20);
			if (GUI.Button (closeBtnBox, string.Empty, deleteStyl)) {
				print ("Deleted");
			}
			selctedoneobj = true;
			// Marking testing mode here hides play controls while an object is selected; the else
			// branch clears it only outside test mode.
			Inventory.IsTestingModeEnabled = true;
		} else if (nowinTestMode == false) {
			Inventory.IsTestingModeEnabled = false;
			selctedoneobj = false;
		}
	}
	
	//Tested on test mode
	public void  gotoTestScene(){
		//Believing this action as a event in events we are going to disable the mainview camerascript
		gameObject.GetComponent<MainCamera>().enabled = false;
		
		gameObject.GetComponent<SmoothFollowCs>().enabled = true;
		
		//By enabling the following condition we are going to enable the play area
		Inventory.IsTestingModeEnabled = true;
		
		//Creating new instance of current bike control objects  by destroing the old instance at instnatiating 
		originalBike = Instantiate(originalBikeRef);
		print("bike got Initialized when Test mode enabled");
		
		//Activating the current bike control object and setting its Postion as the Dummybike position
		originalBike.SetActive(true);
		originalBike.transform.position = dummyBike.transform.position;
		
		//disabling the Orthographic view of camera
		camref.orthographic = false;
		
		//To show the play area buttions like play reset etc
		bikeControls.SetActive(true);
		testSceneBtn.SetActive(false);
		levelPublishBtn.SetActive(false);
		editSceneBtn.SetActive(true);
		//TO set some other buttons
		startPointBtn.SetActive(false);
		endPointBtn.SetActive(false);
		print ("TestMode");
		
		//Our Event is the method  where many objects are doing there stuff onn this event
		IsTestingModeEvent();
		
		gameObject.GetComponent<AudioSource> ().clip = playareaSound [1];
		gameObject.GetComponent<AudioSource> ().Play ();
		//Changing nowintestmode = true so we can send the bike to the checkpoint instead of startpoint
		nowinTestMode = true;
		//Static time is 0f
		Leveltarget.ResetTimer ();
		//after comming to test mode make the selected obj null as it was in selectedObj state
		RTController.selectedObject = null;
		Finishblast.isfinished = false;

		// The clip chosen above is started again here, so it restarts from the beginning.
		base.GetComponent<AudioSource>().Play();
		
		//Sending the bike to lower position so it will not show any crashed animations
		LowestValue ();
	}
	
	//Tested In EditMode
	public  void gotoEditScene()
	{
		EditMode();

		base.GetComponent<AudioSource>().Stop();

		// The next test run respawns at the edit scene's player position and not at an older
		// checkpoint.
		triggercheck.savepos = GameObject.Find("Playerpos").transform.position;
	}
	
	public void EditMode() //Method called at test mode where player gets crashed
	{
		print (" aa hiding ??");
		Inventory.IsTestingModeEnabled = false;
		gameObject.GetComponent<MainCamera>().enabled = true;
		gameObject.GetComponent<SmoothFollowCs>().enabled = false;
		//Bringing camera back to its position 
		gameObject.transform.position = new Vector3(20f,10,-20f);
		gameObject.transform.rotation = Quaternion.Euler(20,0,0);
		//destroying the bike
		Destroy(originalBike);
		// Destroy takes effect at the end of the frame, so originalBike can still be read in this
		// line.
		print ("ObikePos" + originalBike.transform.position + "DBikePos" + dummyBike.transform.position);
		dummyBike.SetActive(true);
		
		nowinTestMode = false;
		print ("EditMode");
		//Setting the edit scene as false
		
		editSceneBtn.SetActive(false);
		testSceneBtn.SetActive(true);
		levelPublishBtn.SetActive(true);
		startPointBtn.SetActive(false);
		endPointBtn.SetActive(true);
		Leveltarget.ResetTimer();
		bikeControls.SetActive(false);
		// Like the testing event, this throws when no listener is subscribed.
		IsEditorModeEvent();
	}
	
	public IEnumerator resetBike(){			//used to reset the bike to its normal position at test mode after the bike crashes
		// The one second delay leaves the crash visible before the respawn.
		yield return new WaitForSeconds(1);
		 //These bools are used to differenciate test mode and Editmode
		Motorcycle_Controller.crash = false;
		iscrashed = false;
		if (Inventory.IsTestingModeEnabled == true) {
			//Destroying the old instance of bike
			Destroy(originalBike);
			print ("bike got Initialized when Reset");
			// A zero save position means no checkpoint has been reached, so the bike spawns at the
			// player start.
			if (triggercheck.savepos != Vector3.zero) {
				originalBike = Instantiate(Resources.Load("modified_arj5_3_orgnew"), triggercheck.savepos, GameObject.Find("Playerpos").transform.rotation) as GameObject;
			} else {
				originalBike = Instantiate(Resources.Load("modified_arj5_3_orgnew"), GameObject.Find("Playerpos").transform.position, GameObject.Find("Playerpos").transform.rotation) as GameObject;
			}
		}
	}
	
	public void checkLevels()
	{
		var storedLevels = PlayerPrefs.GetString("lastlevel");
		char[] separators = {'_'};
		var levelNames = storedLevels.Split(separators);
		if(levelNames.Length>0)
		{
			// Fields are filled from the end of the string: for "a_b_c", lv1 = c, lv2 = b, lv3 = a
			// and lv4 stays empty.
			lv1 = levelNames[levelNames.Length-1];
		}
		if(levelNames.Length>1)
		{
			lv2 = levelNames[levelNames.Length-2];			
		}
		if(levelNames.Length>2)
		{
			lv3 = levelNames[levelNames.Length-3];			
		}
		if(levelNames.Length>3)
		{
			lv4 = levelNames[levelNames.Length-4];		
		}
	}
}
