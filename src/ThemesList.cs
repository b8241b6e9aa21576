/*
 * Builds the theme buttons, gives them sprites and ids, applies the starting theme and slides the
 * themes panel in and out. CurrentTheme, isOpen and mee are static, so other scripts read them
 * directly. The panel closes when the inventory opens or testing mode starts. Its button is hidden
 * in testing mode and shown again in editor mode. Listeners hear isThemesOpenEvent on each toggle
 * and ThemeChangedEvent on each theme change.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ThemesList : MonoBehaviour {
	public Image gob;
	public List<Image> items;
	public Inventory inventoryScript;
	public Material[] skybox;

	public static int CurrentTheme = 0;

	public GameObject[] themes;
	public Sprite[] ThemeSkins;
	public Color[] themeFogColor;

	public GameObject ListObject;
	public GameObject ListButton;

	string[] objectNames = new string[4]{ "Theme1", "Theme2", "Theme3", "Theme4" };

	public delegate void isThemesOpen ();

	public static event isThemesOpen isThemesOpenEvent;

	public delegate void ThemeChanged ();

	public static event ThemeChanged ThemeChangedEvent;

	public static bool isOpen = false;
	private int slideValue = 160;

	public static ThemesList mee = null;
	// Use this for initialization
	void Start() {
		mee = this;
		isOpen = false; // the panel starts closed

		// Adds objectNames.Length - 1 clones, which is three. AssignTextures reads items[0] to
		// items[3], so items must already hold one entry before these clones are added.
		for (int i = 0; i < objectNames.Length-1; i++) {


			Image clone = Instantiate<Image>(gob);
			clone.transform.SetParent(gob.transform.parent);

			clone.name = gob.name + i;
			clone.transform.localScale = Vector3.one;
			items.Add (clone);

		}

		// Sprites and ids are set one second later, and each item must carry a ThemeObject.
		Invoke("AssignTextures", 1.0f);
		// A saved level opened with Edit shows its own theme; a new level starts on the first one.
		CurrentTheme = prevCreated.lvledit ? PlayerPrefs.GetInt (LevelParser.currentLevel + "skyboxnumber") : 0;
		ChangeThemeTo(CurrentTheme);
		// OnDisable removes these same handlers; delegates built from the same target and method
		// compare equal, so the removal matches.
		InventoryList.isInventoryOpenEvent += new InventoryList.isInventoryOpen (HideThemesList);
		MainView.IsTestingModeEvent += new MainView.TestingMode (TestingOpened);
		MainView.IsEditorModeEvent += new MainView.EditorMode (EditorOpened);

	}

	void OnDisable() {

		InventoryList.isInventoryOpenEvent -= new InventoryList.isInventoryOpen (HideThemesList);
		MainView.IsTestingModeEvent -= new MainView.TestingMode (TestingOpened);
		MainView.IsEditorModeEvent -= new MainView.EditorMode (EditorOpened);

	}

	void AssignTextures () {

		for (int i = 0; i < objectNames.Length; i++) {

			items[i].overrideSprite = ThemeSkins[i];
			items[i].GetComponent<ThemeObject>().themeId = i;

		}

	}

	public void ShowThemesList () {

		if (!isOpen) {
			
			// The panel and its button slide together by slideValue (160) local units over 0.5 s,
			// for example x 0 to 160.
			iTween.MoveTo (ListObject, iTween.Hash ("position", ListObject.transform.localPosition + Vector3.right * slideValue, "time", 0.5f, "isLocal", true));
			iTween.MoveTo (ListButton, iTween.Hash ("position", ListButton.transform.localPosition + Vector3.right * slideValue, "time", 0.5f, "isLocal", true));

		} else {
			iTween.MoveTo (ListObject, iTween.Hash ("position", ListObject.transform.localPosition - Vector3.right * slideValue, "time", 0.5f, "isLocal", true));
			iTween.MoveTo (ListButton, iTween.Hash ("position", ListButton.transform.localPosition - Vector3.right * slideValue, "time", 0.5f, "isLocal", true));
		}

		// The flag flips as the slide starts, and the event fires on both opening and closing.
		isOpen = !isOpen;

		if (isThemesOpenEvent != null) {

			isThemesOpenEvent ();
		}
	}

	/// <summary>
	/// Unlike ShowThemesList, this only closes the panel and raises no event.
	/// </summary>
	void HideThemesList () {

		if (isOpen) {


			iTween.MoveTo (ListObject, iTween.Hash ("position", ListObject.transform.localPosition - Vector3.right * slideValue, "time", 0.5f, "isLocal", true));
			iTween.MoveTo (ListButton, iTween.Hash ("position", ListButton.transform.localPosition - Vector3.right * slideValue, "time", 0.5f, "isLocal", true));
			isOpen = false;

		}
	}

	void HideListButton () {

		ListButton.SetActive (false);
	}

	void TestingOpened () {

		HideThemesList ();
		// The 0.5 s delay matches the slide time, so the button hides after the panel has moved
		// out.
		Invoke ("HideListButton", 0.5f);

	}

	void EditorOpened () {

		ListButton.SetActive (true);
	}


	/// <summary>
	/// Only theme val stays active. val must be a valid index into both themes and skybox.
	/// </summary>
	public void ChangeThemeTo(int val) {
		for (int i = 0;i < themes.Length ; i++) {

			themes[i].SetActive(false);
		}

		themes [val].SetActive (true);

		// Fog is on only for theme 0.
		if (val == 0) {
			
			RenderSettings.fog = true;

		} else {

			RenderSettings.fog = false;
		}


		RenderSettings.skybox = skybox [val];

		if (ThemeChangedEvent != null) {
			
			ThemeChangedEvent ();
		}

	}



}
