using UnityEngine;

/// <summary>
/// On "Finishingpoint": when the bike (tagged "Player") reaches it, the level is finished and the
/// scene's completion screen is shown: its script and its children's GUITextures are enabled.
/// </summary>
public class Finishblast : MonoBehaviour
{
	public static bool isfinished;
	public MonoBehaviour Levelcomplete;

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			isfinished = true;
			Levelcomplete.enabled = true;
			foreach (Transform c in Levelcomplete.transform) {
				c.GetComponent<GUITexture> ().enabled = true;
			}
		}
	}
}
