using UnityEngine;

/// <summary>
/// A tile of the published levels' list: shows the level's name and code; a tap while the
/// user-level panel is open downloads and plays it.
/// </summary>
public class Tile : MonoBehaviour {
	public GUIText srNoTxt;
	string code;

	void TimeMsg (LVO level) {
		code = level.levelname;
		srNoTxt.text += ". " + level.uname + " (" + level.levelname + ")";
	}

	void Update () {
		if (Input.GetMouseButtonDown (0) && Menu_Vallavex.InUserlvlActive && GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			LevelParser.mee.getLevelDataAt (code, true);
		}
	}
}
