/*
 * Handles clicks on the user-level menu while Menu_Vallavex.InUserlvlActive is set, hit-testing
 * GUITexture objects looked up by name. Close, download and create switch menus through
 * Menu_Vallavex and fill the matching horizontal slider. Next and previous slide Group1 and Group2
 * across the screen and fade Group2. The ten downTab buttons rebuild the vertical slider's tiles
 * from a starting number.
 */
using UnityEngine;

public class UserlvlBtns : MonoBehaviour {
	private bool tabsLocked = false;
	/// <summary>
	/// Holds the starting numbers for the ten tabs, a block of a hundred each; for example,
	/// downTab3 passes 201 to createTiles.
	/// </summary>
	private int[] tabSeries =  new int[]{1,101,201,301,401,501,601,701,801,901};
	// Use this for initialization
	void Start () {

		// Makes Group2 start fully transparent, the same state the previous-tabs button leaves it
		// in.
		iTween.FadeTo (GameObject.Find ("Group2").gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", .01, "easetype", "easeInExpo"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			BtnClicksdown (Input.mousePosition);
		}
	}
	/// <summary>
	/// The close, download, create, next and previous checks are independent, so one click can fire
	/// several of them; only the tab checks form an else-if chain.
	/// </summary>
	void BtnClicksdown (Vector2 position)
	{
		if (Menu_Vallavex.InUserlvlActive){
			if (GameObject.Find("uselvlpopupclose").GetComponent<GUITexture>().GetScreenRect().Contains (position)) {
				Menu_Vallavex.userlvlDown();
				Menu_Vallavex.MenuUp();
				
			}
			// This branch switches menus before filling the download slider, while the create
			// branch fills its slider first.
			if (GameObject.Find("Download").GetComponent<GUITexture>().GetScreenRect().Contains (position)) {
				Menu_Vallavex.DownloadlvlUp();
				Menu_Vallavex.userlvlDown();
				SliderControlHorizontal.mee.setDownloadedItems();
			}
			if (GameObject.Find("create").GetComponent<GUITexture>().GetScreenRect().Contains (position)) {
				SlidercreatelvlControlHorizontal.mee.setCreatedItems();
				Menu_Vallavex.CreatelvlUp();
				Menu_Vallavex.userlvlDown();
			}
			if (GameObject.Find("nextDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition)) {

				// Slides Group1 off to x -1 and Group2 in while fading Group2 to full alpha;
				// prevDownTabs reverses both moves and fades Group2 out.
				iTween.MoveTo (GameObject.Find ("Group1").gameObject, iTween.Hash ("x", -1f, "time", 0.8f, "delay", .05, "easetype", "easeInExpo"));
				iTween.MoveTo (GameObject.Find ("Group2").gameObject, iTween.Hash ("x", 0.1282493f	, "time", 0.8f, "delay", .05, "easetype", "easeOutExpo"));
				//alpha
				iTween.FadeTo (GameObject.Find ("Group2").gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", .05, "easetype", "easeInExpo"));
			
			} 
			if (GameObject.Find("prevDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition)) {

				iTween.MoveTo (GameObject.Find ("Group2").gameObject, iTween.Hash ("x", 1.19058f, "time", 0.8f, "delay", .05, "easetype", "easeInExpo"));
				iTween.MoveTo (GameObject.Find ("Group1").gameObject, iTween.Hash ("x", (0.1282493f), "time", 0.8f, "delay", .05, "easetype", "easeOutExpo"));
				//alpha
				iTween.FadeTo (GameObject.Find ("Group2").gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", .1, "easetype", "easeInExpo"));
			
			}
			// At most one tab fires per click, and each one clears the existing tiles before
			// creating its series.
			if (GameObject.Find("downTab1").GetComponent<GUITexture>().HitTest(Input.mousePosition) && !tabsLocked) {
				print("creatNext Buttons");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[0]);
		
			} else if (GameObject.Find("downTab2").GetComponent<GUITexture>().HitTest(Input.mousePosition)  && !tabsLocked) {
				print("creatNext Buttons in 2");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[1]);
	
			} else if (GameObject.Find("downTab3").GetComponent<GUITexture>().HitTest(Input.mousePosition)  && !tabsLocked) {
				print("creatNext Buttons in 3");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[2]);
				
				
			} else if (GameObject.Find("downTab4").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 4");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[3]);
				
				
			} else if (GameObject.Find("downTab5").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 5");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[4]);
				
				
			} else if (GameObject.Find("downTab6").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 6");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[5]);
				
				
			} else if (GameObject.Find("downTab7").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 7");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[6]);
				
				
			} else if (GameObject.Find("downTab8").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 8");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[7]);
				
				
			} else if (GameObject.Find("downTab9").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 9");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[8]);
				
				
			} else if (GameObject.Find("downTab10").GetComponent<GUITexture>().HitTest(Input.mousePosition)   && !tabsLocked) {
				print("creatNext Buttons in 10");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[9]);
				
				
			} else if (GameObject.Find("popupDown").GetComponent<GUITexture>().HitTest(Input.mousePosition) && !tabsLocked) {
				
				
			} else if (GameObject.Find("popupTop").GetComponent<GUITexture>().HitTest(Input.mousePosition) && !tabsLocked ) {
				
				
			} else if (GameObject.Find("popupBgBottom").GetComponent<GUITexture>().HitTest(Input.mousePosition) && !tabsLocked) {
				
				
			}
			// Set on every click while the menu is active, even one that hits nothing, so tab
			// rebuilds wait two seconds after any click; the other buttons ignore this lock.
			tabsLocked = true;
			Invoke("_booleanFalse",2);
		}
	}
	/// <summary>
	/// Runs two seconds after a click to allow tab rebuilds again.
	/// </summary>
	void _booleanFalse ()
	{
		tabsLocked = false;
	}	
}
