/*
 * Runs the results screen shown after a player-made level is finished. On start it splits the
 * remaining time into minutes and seconds, picks a time bonus from the level distance, and adds
 * half of the level score, flip score and bonus to the cash saved in PlayerPrefs. After a
 * one-second delay Update passes each mouse press to clickcontrol, which hit-tests the pointer
 * against named GUITexture buttons for terms, replay, publish, share, create-new and the terms
 * checkbox. The static fields mee, prevScene and publishtext let other scripts reach this screen,
 * and static fields keep their values across scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewLvlCompleteUsercreating : MonoBehaviour {
	public GUISkin GuiSkinStyle;
	public GUISkin GuiSkinStyle2;
	public GUISkin GuiSkinStyle3;

	public GUITexture Board, home, publish, reply, moregames, terms1, Next, share, twitter;
	public GUITexture publishLoading, selctCheck, watchvideo;
	int ShowCount;
	bool nowclick;
	private float timebonus,cashtoassign;

	/// <summary>
	/// Only Publish reads this flag, and the terms checkbox flips it; it starts true, so publishing
	/// is allowed until the box is unchecked.
	/// </summary>
	private bool TermsAccepted=true;

	/// <summary>
	/// Tells the menu which screen led to it: this class sets "createdlevel", and
	/// NormalLevelcomplete sets "NormalLevelCompleted".
	/// </summary>
	public static string prevScene="null";
	public static GameObject publishpopup;
	public static int i;
	public static int Publishcount;
	public static float Finalminutes, Finalseconds;
	float Minutes;
	float Seconds;
	public static string NameString = string.Empty;
	public static string EmailString = "demail";
	public static Text publishtext;
	private GameObject publishBtn,pclosingBtn,destination;
	public bool savedtoServer;
	public bool publishit;
	private bool hidebutton;

	/// <summary>
	/// Points at the most recently started instance, because Start assigns it on every scene load.
	/// </summary>
	public static NewLvlCompleteUsercreating mee;
	
	void Start () {

		mee = this;
		// Resets the time scale to 1 so the Invoke delays and iTween animations below run at
		// normal speed.
		Time.timeScale = 1f;
		publishit = false;
		hidebutton = false;
		TermsAccepted = true;
		Publishcount = 0;

		publishpopup = GameObject.Find ("publishsuccses");

		/*=================float string to time like 00:20	============*/
		Minutes = Mathf.Abs (Leveltarget.roundedRestSeconds / 60);
		// Both parts are made absolute, so a negative remaining time still gives a positive pair,
		// e.g. 95 becomes 1 and 35.
		Seconds = Mathf.Abs (Leveltarget.roundedRestSeconds % 60);
		/*==============set final minutes	============*/

		Finalminutes = Minutes;
		Finalseconds = Seconds;
		/*==============get level code	============*/
		publishtext = GameObject.Find("lvlcode").GetComponent<Text>();

		if (Finalminutes<Mathf.Abs (Leveltarget.roundedRestSeconds / 60)) {
			Finalminutes=Finalminutes;
		} else {
			Finalminutes = Mathf.Abs (Leveltarget.roundedRestSeconds / 60);
		}

		if (Finalseconds<Mathf.Abs (Leveltarget.roundedRestSeconds % 60)) {
			Finalseconds=Finalseconds;
		} else {
			Finalseconds = Mathf.Abs (Leveltarget.roundedRestSeconds % 60);
		}

		/*==============Calculate time score	==================*/
		switch (Menu.lvldistance) {
			// Distance 1 earns 3000 only when the minutes part is below 1 and the seconds
			// remainder is below 40, so 0:35 gives 3000 and 1:10 gives 1000. A distance outside 1
			// to 3 leaves timebonus at 0.
			case 1:
			// The whole time is tested against the limit, so for distance 2 a time of 1:55 is
			// under 2:50.
			if (Math.Abs(Leveltarget.roundedRestSeconds/60)<1 && Math.Abs (Leveltarget.roundedRestSeconds % 60) <40) {
					timebonus = 3000;
				} else {
					timebonus = 1000;
				}
				break;
			case 2:
			// Distances 2 and 3 compare the whole absolute time in seconds against 170 and 294.
			if (Math.Abs (Leveltarget.roundedRestSeconds) < 2 * 60 + 50) {
					timebonus = 3000;
				} else {
					timebonus = 1000;
				}
				break;
			case 3:
			if (Math.Abs (Leveltarget.roundedRestSeconds) < 4 * 60 + 54) {
					timebonus = 3000;
				} else {
					timebonus = 1000;
				}
			break;
		}

		print("check complete");

		nowclick = false;

		GUIStyle thisStyle = GuiSkinStyle.box;
		// Font sizes follow the screen width, so a 1280-pixel-wide screen gets 32 for the first
		// two skins and 25 for the third.
		var fontSize = Screen.width / 40;
		GuiSkinStyle2.box.fontSize = fontSize;
		thisStyle.fontSize = fontSize;
		GuiSkinStyle3.box.fontSize = Screen.width / 50;

		if (Application.loadedLevelName == "LEVEL_USERS") {
			iTween.MoveTo (Next.gameObject, iTween.Hash ("x", 0.79, "y", 0.59, "time", 0.5, "delay", 0.7, "easetype", "easeOutExpo"));
			iTween.MoveTo (share.gameObject, iTween.Hash ("x", 0.7, "y", 0.08, "time", 0.5, "delay", 0.8, "easetype", "easeOutExpo"));

		} else {

		}
		// callbutton1 starts at 0.5 s, and Now opens input at 1 s so a press that is still held
		// from gameplay is not treated as a button tap.
		Invoke ("callbutton1", 0.5f);
		Invoke ("Now", 1f);

		// The float sum is halved before it is added, e.g. a saved 500 plus (2000 + 3 flips × 10 +
		// 3000) / 2 = 2515 gives 3015, which is floored and stored.
		cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) + (Leveltarget.Scoretoassign + Motorcycle_Controller.score * 10 +timebonus) / 2;

		PlayerPrefs.SetInt(gameEnum.Earnedcash, Mathf.FloorToInt(cashtoassign));


		// Clears the stored position and raises Leveltarget.isreset, so these shared statics are
		// reset before any replay or new level reads them.
		triggercheck.savepos = Vector3.zero;
		Leveltarget.isreset = true;

		Invoke ("adddelay", 2f);
		print ("alex stopped recording...");
	}
	void adddelay() {

	}
	void Now ()
	{
		nowclick = true;
	}

	void Update () {
		// When Publish sets publishit, every later click on this screen is ignored, because only
		// Start clears the flag.
		if (Input.GetMouseButtonDown (0) && nowclick == true && !publishit	) {
			clickcontrol (Input.mousePosition);
		}
	}

	/// <summary>
	/// Each button is found by name on every click, so each named object must be in the scene; only
	/// the twitter button is null-checked. The tests are separate ifs, so one press can trigger
	/// every button whose rectangle it falls in.
	/// </summary>
	void clickcontrol (Vector2 pos)
	{
		if (GameObject.Find ("terms1a_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			Application.OpenURL ("http://levelgames.example/terms.html");
		}

		// Replay resets the counters and completion flags, then swaps the result audio for the
		// camera's audio.
		if (GameObject.Find ("Replaya_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			ShowCount = 0;
			Leveleditretry();
			hidebutton = false;

			BodyTriggerCs.Islevelcompleted = false;

			Finishblast.isfinished = false;
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("Leveltarget").GetComponent<AudioSource>().enabled = false;
		}
		if (GameObject.Find ("Fba_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			// Publishing needs the terms box checked, and it runs at most once per screen because
			// savedtoServer is set before the save call.
			if (TermsAccepted && !savedtoServer) {
				iTween.FadeTo (publishLoading.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.0f));

			    publishit = true;
                hidebutton = true;
                Publishcount++;
				savedtoServer = true;
				LevelParser.mee.saveToServer(false);
			}

		}
		if (GameObject.Find ("Sharea_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			// Sharing the level code works only outside the LEVEL_USERS scene.
			if (Application.loadedLevelName != "LEVEL_USERS") {
				LevelParser.shareMyLevelCode(publishtext.text);
			}
		}
		if (GameObject.Find ("watchvideoa_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			print("watch video");
		}
		if (GameObject.Find ("craeteNewa_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			// The statics set after the load call keep their values in the Menu scene.
			Application.LoadLevel ("Menu");
			Menu.Iscreatenew = true;
			Menu.islevelcomplete = false;
			prevScene = "createdlevel";
			i = 0;
		}
		if (GameObject.Find ("twittera_lvl") != null) {
			if (GameObject.Find ("twittera_lvl").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
				var shareMessage = "My Level code: "+publishtext.text+" Can you Play my created level in stuntman 3D -New Stunt Game http://goo.gl/KvCuLD";
			}
		}
		if (selctCheck.gameObject.GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			print(selctCheck.gameObject.GetComponent<GUITexture>().texture.name);
			// If the checkbox texture is named "select", the press unchecks it and dims Publish to
			// 0.1 alpha; any other name checks it again and restores full alpha.
			if(selctCheck.gameObject.GetComponent<GUITexture>().texture.name=="select")
			{
				TermsAccepted = false;
				selctCheck.gameObject.GetComponent<GUITexture>().texture = Resources.Load("Leveleditortexture/Deselect") as Texture2D;
				iTween.FadeTo (publish.gameObject, iTween.Hash ("alpha", 0.1, "time", 0.3));

			}else{
				TermsAccepted = true;
				selctCheck.gameObject.GetComponent<GUITexture>().texture = Resources.Load("Leveleditortexture/Select") as Texture2D;
				iTween.FadeTo (publish.gameObject, iTween.Hash ("alpha", 1, "time", 0.2));

			}
		}

	}

	/// <summary>
	/// In LEVEL_USERS, retrying hides this panel and reloads the scene. In the editor scene it
	/// hides the panel, returns the camera to edit mode and shows the play-area controls again.
	/// Both paths then clear the editor test flags.
	/// </summary>
	void Leveleditretry() {
		if (Application.loadedLevelName == "LEVEL_USERS") {
	
			Crashsetup.mee.NewlevelCompletesetup.GetComponent <NewLvlCompleteUsercreating>().enabled=false;
			foreach(Transform c in Crashsetup.mee.NewlevelCompletesetup.transform) {
				c.GetComponent<GUITexture>().enabled=false;
			}
			Application.LoadLevel(Application.loadedLevelName);

		}else{
			MainView.mee.NewlevelCompletesetup.GetComponent <NewLvlCompleteUsercreating>().enabled=false;
			foreach(Transform c in MainView.mee.NewlevelCompletesetup.transform) {
				c.GetComponent<GUITexture>().enabled=false;
			}
			GameObject.Find("Camera").GetComponent<MainView>().EditMode();

			foreach(Transform c in GameObject.Find("Playarecontrols").transform) {
				c.GetComponent<GUITexture>().enabled=true;
			}
		}
		
		BodyTriggerCs.EditorlevelComplete = false;
		MainView.nowinTestMode = false;
	}

	/// <summary>
	/// Re-invokes itself every 0.15 s until ShowCount reaches 6, so the count started at 0.5 s is
	/// done at about 1.4 s.
	/// </summary>
	void callbutton1 ()
	{
		if (ShowCount < 6) {
			Invoke ("callbutton1", 0.15f);
			ShowCount++;
		}
	}

	/// <summary>
	/// Saves directly, without the terms or savedtoServer checks that Publish applies.
	/// </summary>
	public void SaveToServer(){
		LevelParser.mee.saveToServer(false);
	}
}
