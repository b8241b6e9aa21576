using UnityEngine;

/// <summary>
/// A tile of a downloaded level: a tap while the download panel is open plays it in LEVEL_USERS.
/// </summary>
public class prevDonloaded : MonoBehaviour {
	public string levelName;
	public GUITexture myLvlGui;

	void Update () {
		if (Input.GetMouseButtonDown (0) && Menu_Vallavex.downloadlvlactive && myLvlGui.HitTest (Input.mousePosition)) {
			LevelParser.playLevel (levelName);
		}
	}
}
