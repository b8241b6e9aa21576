using UnityEngine;

/// <summary>
/// The editor's tutorial, on its first opening only: MainPopUp shows allTextures[HelpCount]. A tap
/// on the popup moves on one step, except at steps 0 and 4 (placing ObjecttoSelect), 3 (panning)
/// and 9 (zooming), which those actions move on; a tap on the last step ends it for good.
/// </summary>
public class TutorialCheck : MonoBehaviour {
	public static bool inTutorialMoode;
	public static int HelpCount;
	public static TutorialCheck mee;
	public static string[] ObjecttoSelect = { "Ramp1", "Bridge1", "Steps1" };
	public GUITexture helpArrow, MainPopUp;
	public Texture[] Arrowdirection, allTextures;
	public GameObject[] planess;

	void Awake () {
		mee = this;
		HelpCount = 0;
		inTutorialMoode = PlayerPrefs.GetInt ("Tutorialshown") == 0;
		MainPopUp.texture = allTextures [0];
		helpArrow.texture = Arrowdirection [0];
		MainPopUp.enabled = helpArrow.enabled = inTutorialMoode;
		planess [0].SetActive (inTutorialMoode);
	}

	void Update () {
		if (!inTutorialMoode || !Input.GetMouseButtonDown (0) || !MainPopUp.HitTest (Input.mousePosition)) {
			return;
		}
		if (HelpCount == 0 || HelpCount == 3 || HelpCount == 4 || HelpCount == 9) {
			return;
		}
		if (HelpCount == allTextures.Length - 1) {
			inTutorialMoode = false;
			PlayerPrefs.SetInt ("Tutorialshown", 1);
			MainPopUp.enabled = helpArrow.enabled = false;
			return;
		}
		HelpCount++;
		MainPopUp.texture = allTextures [HelpCount];
	}
}
