using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Player levels: saved as "theme|name,x,y,z;name,x,y,z;..." under "&lt;level&gt;data" (with
/// &lt;level&gt;uname, &lt;level&gt;skyboxnumber, &lt;level&gt;ispublished), listed in "createulevels"
/// (made here) and "ulevelss" (downloaded), and exchanged with the level server at serverUrl:
/// POST publish (name, data) answers the level's code, GET level?code= answers its data.
/// </summary>
public class LevelParser : MonoBehaviour {
	public static LevelParser mee;
	public string serverUrl = "http://localhost:8765/";
	/// <summary>The level that the next scene loads.</summary>
	public static string currentLevel = string.Empty;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Places currentLevel's objects from Resources/OBJECTS, tagged "Inventory" and listed in MainView.allobjs.
	/// </summary>
	public static void loadMyObjectsAfterSceneLoad () {
		string[] level = PlayerPrefs.GetString (currentLevel + "data").Split ('|');
		if (level.Length < 2) {
			return;
		}
		foreach (string item in level [1].Split (new char[]{';'}, StringSplitOptions.RemoveEmptyEntries)) {
			string[] v = item.Split (',');
			GameObject obj = (GameObject)Instantiate (Resources.Load ("OBJECTS/" + v [0]));
			obj.name = v [0];
			obj.tag = "Inventory";
			obj.transform.position = new Vector3 (float.Parse (v [1], CultureInfo.InvariantCulture), float.Parse (v [2], CultureInfo.InvariantCulture), float.Parse (v [3], CultureInfo.InvariantCulture));
			MainView.allobjs.Add (obj);
		}
	}

	/// <summary>
	/// Plays a saved player level in LEVEL_USERS, in its own theme.
	/// </summary>
	public static void playLevel (string level) {
		currentLevel = level;
		Menu.skyboxnumber = PlayerPrefs.GetInt (level + "skyboxnumber");
		Application.LoadLevel ("LEVEL_USERS");
	}

	public void saveToServer (bool localOnly) {
		StartCoroutine (publish (localOnly));
	}

	/// <summary>
	/// Saves the level being built and publishes it: the server's code names it and is shown; if the
	/// server fails, it is kept unpublished under a local name and the failure is toasted.
	/// </summary>
	IEnumerator publish (bool localOnly) {
		string data = ThemesList.CurrentTheme + "|";
		foreach (GameObject obj in MainView.allobjs) {
			if (obj != null) {
				Vector3 p = obj.transform.position;
				data += string.Format (CultureInfo.InvariantCulture, "{0},{1},{2},{3};", obj.name, p.x, p.y, p.z);
			}
		}
		string code = null;
		if (!localOnly) {
			WWWForm form = new WWWForm ();
			form.AddField ("name", NewLvlCompleteUsercreating.NameString);
			form.AddField ("data", data);
			WWW www = new WWW (serverUrl + "publish", form);
			yield return www;
			if (string.IsNullOrEmpty (www.error)) {
				code = www.text.Trim ();
			}
		}
		string level = code ?? (prevCreated.lvledit ? currentLevel : "local" + DateTime.Now.Ticks);
		PlayerPrefs.SetString (level + "data", data);
		PlayerPrefs.SetString (level + "uname", NewLvlCompleteUsercreating.NameString);
		PlayerPrefs.SetInt (level + "skyboxnumber", ThemesList.CurrentTheme);
		PlayerPrefs.SetString (level + "ispublished", code != null ? "true" : "false");
		List<string> created = new List<string> (PlayerPrefs.GetString ("createulevels").Split (new char[]{'_'}, StringSplitOptions.RemoveEmptyEntries));
		if (prevCreated.lvledit) {
			created.Remove (currentLevel);
		}
		created.Remove (level);
		created.Add (level);
		PlayerPrefs.SetString ("createulevels", string.Join ("_", created.ToArray ()));
		// From now on this editor session edits the saved level (a second publish replaces it).
		currentLevel = level;
		prevCreated.lvledit = true;

		NewLvlCompleteUsercreating screen = NewLvlCompleteUsercreating.mee;
		iTween.FadeTo (screen.publishLoading.gameObject, iTween.Hash ("alpha", 0, "time", 0.3f));
		screen.publishit = false;
		if (code != null) {
			NewLvlCompleteUsercreating.publishtext.text = code;
			NewLvlCompleteUsercreating.publishpopup.GetComponent<GUITexture> ().enabled = true;
		} else if (!localOnly) {
			screen.savedtoServer = false;
			gameConfigs.mee.jarToast ("Level not published, the server did not answer: saved as " + level);
		}
	}

	/// <summary>
	/// Fetches a published level, keeps it in "ulevelss" and plays it (LEVEL_USERS) when playNow; an
	/// unknown code is toasted.
	/// </summary>
	public void getLevelDataAt (string code, bool playNow) {
		StartCoroutine (download (code.Trim (), playNow));
	}

	IEnumerator download (string code, bool playNow) {
		WWW www = new WWW (serverUrl + "level?code=" + Uri.EscapeDataString (code));
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			gameConfigs.mee.jarToast ("No level found with code " + code);
			yield break;
		}
		PlayerPrefs.SetString (code + "data", www.text);
		PlayerPrefs.SetInt (code + "skyboxnumber", int.Parse (www.text.Split ('|') [0]));
		List<string> downloaded = new List<string> (PlayerPrefs.GetString ("ulevelss").Split (new char[]{'_'}, StringSplitOptions.RemoveEmptyEntries));
		if (!downloaded.Contains (code)) {
			downloaded.Add (code);
			PlayerPrefs.SetString ("ulevelss", string.Join ("_", downloaded.ToArray ()));
		}
		if (playNow) {
			playLevel (code);
		} else {
			gameConfigs.mee.jarToast ("Level " + code + " downloaded");
			// Rebuilds the downloaded tiles so the new level's tile shows.
			foreach (Transform tile in SliderControlHorizontal.mee.sliderpage.transform) {
				Destroy (tile.gameObject);
			}
			SliderControlHorizontal.levelsDownloaded = false;
			SliderControlHorizontal.mee.setDownloadedItems ();
		}
	}

	public static void shareMyLevelCode (string code) {
		gameConfigs.mee.ShareNativePopup (gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName, "My Level code: " + code);
	}
}
