/*
 * Shows the result screen for a built-in level. Start scales and animates the panel's GUITexture
 * children, works out the time bonus and total score, and adds half the total to the cash saved in
 * PlayerPrefs. The same numbers are written to scene GUIText objects and also drawn by OnGUI every
 * frame inside LTRect areas that LeanTween slides in from off screen. After three seconds Now
 * turns on input, and clickcontrol maps taps on Next, Home, Replay and Createnew to scene loads
 * and menu flags.
 */
using UnityEngine;
using System;

public class NormalLevelcomplete : MonoBehaviour
{

		bool nowclick;
	private	Font Textfont;
	private	float timebonus,cashtoassign;
	private static string NameString = string.Empty;
	private static GameObject publishpopup;
	private static string EmailString = string.Empty;
	private static GUIText publishtext;
	/// <summary>
	/// Rectangles for the IMGUI score panel. They start off screen, and LeanTween moves them in
	/// place during Start.
	/// </summary>
	private LTRect FbGui, LevelboxGui, LevelscoreGui, FlipscoreGui, TimebonusGui, TotalscoreGui;

	private GameObject publishpopUp, succespopup, Confirmpopup;
	private float w,h;
	private Texture2D Quit, Publish, NewlevelscoreGui;
	private Texture2D Editlevel;
	private static int i;

	private bool TermsAccepted;

	private GameObject publishBtn,pclosingBtn,destination;
	/// <summary>
	/// savedtoServer and publishit are declared here, but nothing in this class reads or sets them.
	/// </summary>
	bool savedtoServer,publishit;
		void Start ()
		 {
		Time.timeScale=1f;
		
			Textfont=Resources.Load("calibrib") as Font;

		// Each child must have a GUITexture. Its inset size and a 1280×720 reference go to
		// Guitexscale, and the new inset is built from Guitexscale's static ydashval and zval.
		foreach (Transform child in transform) {
			Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280f, 720f);
			child.GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);

		}
		w=Screen.width;
		h=Screen.height;
		
		GetComponent<AudioSource> ().Play ();
			Time.timeScale=1f;
			nowclick = false;
			// The delays are staggered from 0.3 s to 2.5 s, and Replay, the last tween, finishes
			// at 3.0 s, just when Now turns on input.
			iTween.FadeTo (GameObject.Find ("Bg"), iTween.Hash ("alpha", 0.3, "time", 1, "delay", 0.3, "easetype", "easeOutExpo"));
			iTween.FadeTo (GameObject.Find ("Box"), iTween.Hash ("alpha", 0.5, "time", 1, "delay", 0.3, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Moregames"), iTween.Hash ("y", 0, "time", 1, "delay", 1.75, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Fb"), iTween.Hash ("x", 0.17, "time", 1, "delay", 1.5, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("y", 0, "time", 1, "delay", 2, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Replay"), iTween.Hash ("y", 0, "time", 0.5f, "delay", 2.5, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Coins"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Footerup"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Home"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Title"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Createnew"), iTween.Hash ("y", 0.13, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
			iTween.MoveTo (GameObject.Find ("Cash"), iTween.Hash ("y", 0.92, "time", 1, "delay", 2.25, "easetype", "easeOutExpo"));

			GameObject.Find ("Scorelevel").GetComponent<GUIText> ().fontSize = Screen.width / 35;

			GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().fontSize = Screen.width / 35;

			GameObject.Find ("Timebonus").GetComponent<GUIText> ().fontSize = Screen.width / 35;

			GameObject.Find ("Flipsscore").GetComponent<GUIText> ().fontSize = Screen.width / 35;

			GameObject.Find ("Cash").GetComponent<GUIText> ().fontSize = Screen.width / 35;


			GameObject.Find ("Scorelevel").GetComponent<GUIText> ().text = Leveltarget.Scoretoassign.ToString ();


			GameObject.Find ("Flipsscore").GetComponent<GUIText> ().text = (Motorcycle_Controller.score * 10).ToString ();

			// The bonus is 3000 when the level's allotted time is at least the absolute remaining
			// time, and 1000 otherwise.
			if (Leveltarget.Timetoassign >= Mathf.Abs (Leveltarget.roundedRestSeconds)) {
				GameObject.Find ("Timebonus").GetComponent<GUIText> ().text = 3000.ToString ();
				timebonus = 3000;
			} else {
				GameObject.Find ("Timebonus").GetComponent<GUIText> ().text = 1000.ToString ();
				timebonus = 1000;
			}

			// The total is built again by parsing the bonus label, e.g. 2000 + 3 flips × 10 + 3000
			// = 5030.
			GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().text = (Leveltarget.Scoretoassign + Motorcycle_Controller.score * 10 + int.Parse (GameObject.Find ("Timebonus").GetComponent<GUIText> ().text)).ToString ();
		// The total is halved in integer division before it is added to the saved cash, so a total
		// of 5031 adds 2515.
		cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) + int.Parse (GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().text) / 2;

			// cashtoassign holds a whole number here, so its string parses as an int.
			PlayerPrefs.SetInt(gameEnum.Earnedcash, int.Parse(cashtoassign.ToString()));

			GameObject.Find ("Cash").GetComponent<GUIText> ().text = PlayerPrefs.GetInt (gameEnum.Earnedcash).ToString ();
			print(	"scr"+Screen.height/5);

			triggercheck.savepos = Vector3.zero;
			Leveltarget.isreset = true;
			Invoke ("Now", 3);


			// The Fb rectangle enters from 1.5 screen widths to the left, and the score rectangles
			// enter from 1.5 widths to the right. Each slides for 2 s with easeOutQuad.
			FbGui = new LTRect (-1.5f * w, w / 2.5f, w / 7f, w / 6f);
			LeanTween.move (FbGui, new Vector2 (0.18f * w, w / 2.5f), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LevelboxGui = new LTRect (1.5f * w, w / 8, w / 3, w / 2.75f);
			LeanTween.move (LevelboxGui, new Vector2 (w / 11, w / 8), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LevelscoreGui = new LTRect (1.5f * w, w / 5.65f, w / 3, w / 2.75f);
			FlipscoreGui = new LTRect (1.5f * w, w / 4.30f, w / 3, w / 2.75f);
			TimebonusGui = new LTRect (1.5f * w, w / 3.50f, w / 3, w / 2.75f);
			TotalscoreGui = new LTRect (1.5f * w, w / 2.90f, w / 3, w / 2.75f);
			
			LeanTween.move (LevelscoreGui, new Vector2 (w / 3.5f, w / 5.65f), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move (FlipscoreGui, new Vector2 (w / 3.5f, w / 4.30f), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move (TimebonusGui, new Vector2 (w / 3.5f, w / 3.50f), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move (TotalscoreGui, new Vector2 (w / 3.5f, w / 2.90f), 2.0f, new object[] { "ease", LeanTweenType.easeOutQuad });
			Invoke ("adddelay", 3);


		}
	void adddelay() {

	}
	void Now ()
	{
		nowclick = true;

	}
		void Update ()
	{
			// Clicks are ignored while the more-games overlay is showing.
			if (Input.GetMouseButtonDown (0) && nowclick == true	&& !gameConfigs.ismoreGamesShowing) {
				clickcontrol (Input.mousePosition);
			}
		}
		void clickcontrol (Vector2 pos)
		{
			if (GameObject.Find ("Next").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
				Menu.islevelcomplete = true;
				Application.LoadLevel("Menu");
			}
			if (GameObject.Find ("Home").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
				Application.LoadLevel ("Menu");
			}
			if (GameObject.Find ("Replay").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			Leveltarget.isreset=true;
				// The scene name is built from the level number, so level 4 reloads "LEVEL4".
				Application.LoadLevel ("LEVEL" + Menu.Levelnumber);
			}
			if (GameObject.Find ("Fb").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
			}
			if (GameObject.Find ("Createnew").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
				Application.LoadLevel ("Menu");
				Menu.Iscreatenew = true;	
				// Marks the origin so the menu can tell this path apart from the player-level
				// result screen.
				NewLvlCompleteUsercreating.prevScene="NormalLevelCompleted";
			}
		}
	
		/// <summary>
		/// Runs every frame, so the labels show the current static scores, and the total is summed
		/// again on each draw instead of read from the GUIText.
		/// </summary>
		void OnGUI ()
		{
			GUIStyle guiStyle = new GUIStyle ();
			guiStyle.padding = new RectOffset (0, 0, 0, 0);
			guiStyle.font = Textfont;
			guiStyle.fontSize = Screen.width / 35;
			guiStyle.normal.textColor = Color.white;
			
			GUI.DrawTexture (LevelboxGui.rect, GameObject.Find ("LevelscoreGui").GetComponent<GUITexture> ().texture);
			GUI.Label (LevelscoreGui.rect, Leveltarget.Scoretoassign.ToString (), guiStyle);

			GUI.Label (FlipscoreGui.rect, (Motorcycle_Controller.score * 10).ToString (), guiStyle);

			GUI.Label (TimebonusGui.rect, timebonus.ToString (), guiStyle);

			GUI.Label (TotalscoreGui.rect, (Leveltarget.Scoretoassign + Motorcycle_Controller.score * 10 + timebonus).ToString (), guiStyle);
			
			if (GUI.Button (FbGui.rect, GameObject.Find ("Fb").GetComponent<GUITexture> ().texture, guiStyle)) {
			
			}
			
		}
	}
