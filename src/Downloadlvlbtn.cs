/*
 * While the download panel is active, draws a level-code text field, and on a left click it checks
 * two button rects: one downloads the typed code, the other leaves the panel.
 */
using UnityEngine;

using System.Text.RegularExpressions;
public class Downloadlvlbtn : MonoBehaviour {	
	/// <summary>
	/// The field's x is Screen.width divided by this; e.g. a width of 1300 gives -500.
	/// </summary>
	public static float lvlnametext = - 2.6f;

	public string LevelNametext = "LEVEL CODE";

	public GUIStyle username_style;

	public static Downloadlvlbtn meee;
	// Use this for initialization
	void  Start () {
		// Clears the default so the field starts empty and the download click needs typed text.
		LevelNametext = string.Empty;
		meee = this;
	}
	void downloadslideposs()
	{
	}

	// Update is called once per frame
	void Update ()
	{



		if(Input.GetMouseButtonDown(0) && !gameConfigs.ismoreGamesShowing)
		{
			clickcontrol(Input.mousePosition);
		}
		
	}

	
	
	void OnGUI()
	{
		if(Menu_Vallavex.downloadlvlactive == true)
		{
			// Accepts at most 7 characters, counted before the filter below.
			LevelNametext = GUI.TextField(new Rect(Screen.width/lvlnametext , Screen.height/4.2f,Screen.width/6f , Screen.width/2.3f), LevelNametext, 7, username_style);

			// Keeps only capital letters, digits and spaces, so "ab12C" becomes "12C".
			LevelNametext = System.Text.RegularExpressions.Regex.Replace(LevelNametext, @"[^A-Z0-9 ]", string.Empty);


		
			// Set after drawing, so it applies from the next GUI pass; a width of 1000 gives size
			// 20.
			username_style.fontSize =Screen.width/50;
		}
	}



	void clickcontrol(Vector2 pos)
	{
		// Both rect checks run on each click with the mouse position in screen coordinates.
		if(GameObject.Find("Downloadlvlbtn").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && (LevelNametext != string.Empty) )
		{
			LevelParser.mee.getLevelDataAt(LevelNametext,false);
		}
		if(GameObject.Find("Downloadlvlback").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Menu_Vallavex.mee.DownloadlvlDown();
			Menu_Vallavex.userlvlUp();
		}
		
	}
}
