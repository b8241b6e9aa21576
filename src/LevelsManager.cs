using UnityEngine;

/// <summary>
/// Holds the level roots of Game_Main; only the one chosen on the upgrade page (levelToLoad =
/// SelectedLevel - 1) stays active.
/// </summary>
public class LevelsManager : MonoBehaviour {

	public static int levelToLoad;
	public GameObject[] levels;

	void Awake () {
		for (int i = 0; i < levels.Length; i++) {
			levels [i].SetActive (i == levelToLoad);
		}
	}
}
