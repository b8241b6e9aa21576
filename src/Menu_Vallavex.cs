/*
 * Each move finds its panel by name and gives iTween a 0.5-second easeInExpo slide. The two flags
 * tell the tile scripts which overlay is up, and Awake clears them and sets mee on each load.
 */
using UnityEngine;

/// <summary>
/// The older menu's panels: each one slides on screen (x 0) or off to the right (x 1.5). The
/// menu's "Userlevelsbtn" opens the user-level panel.
/// </summary>
public class Menu_Vallavex : MonoBehaviour {
	public static Menu_Vallavex mee;
	/// <summary>
	/// Set by the Up methods and cleared by the Down ones. Tile reads InUserlvlActive and
	/// prevDonloaded reads downloadlvlactive before acting on a click.
	/// </summary>
	public static bool downloadlvlactive, InUserlvlActive;

	void Awake () {
		mee = this;
		downloadlvlactive = false;
		InUserlvlActive = false;
	}

	void Update () {
		// The flag stops a second open while the panel is already up.
		if (Input.GetMouseButtonDown (0) && !InUserlvlActive && GameObject.Find ("Userlevelsbtn").GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			userlvlUp ();
		}
	}

	static void slide (string panel, bool up) {
		iTween.MoveTo (GameObject.Find (panel), iTween.Hash ("x", up ? 0f : 1.5f, "time", 0.5f, "easetype", "easeInExpo"));
	}

	public static void MenuUp () {
		slide ("MainMenu", true);
	}
	public static void levelSelectionDown () {
		slide ("LevelSelection", false);
	}
	public static void upgradePageUp () {
		slide ("UpgradePage", true);
	}
	public static void userlvlUp () {
		InUserlvlActive = true;
		slide ("MainMenu", false);
		slide ("Userlevels", true);
	}
	public static void userlvlDown () {
		InUserlvlActive = false;
		slide ("Userlevels", false);
	}
	public static void DownloadlvlUp () {
		downloadlvlactive = true;
		slide ("Downloadlevels", true);
	}
	public void DownloadlvlDown () {
		downloadlvlactive = false;
		slide ("Downloadlevels", false);
	}
	public static void CreatelvlUp () {
		slide ("Createlevels", true);
	}
}
