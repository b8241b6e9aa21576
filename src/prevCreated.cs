using UnityEngine;

/// <summary>
/// A tile of the player's own levels: edit (unpublished) opens it in the editor; play (published)
/// plays it in LEVEL_USERS; share shares its code.
/// </summary>
public class prevCreated : MonoBehaviour {
	public static bool lvledit;
	public string levelName, NameStringUname;
	public GUITexture createlvlGui;
	public GameObject editlvl, published, playBtn, sharebtn;

	void Update () {
		if (!Input.GetMouseButtonDown (0)) {
			return;
		}
		if (editlvl.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			lvledit = true;
			LevelParser.currentLevel = levelName;
			NewLvlCompleteUsercreating.NameString = NameStringUname;
			Application.LoadLevel ("LevelEditor");
		}
		if (playBtn.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			LevelParser.playLevel (levelName);
		}
		if (sharebtn.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			LevelParser.shareMyLevelCode (levelName);
		}
	}
}
