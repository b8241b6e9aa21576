using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asks the level server for the published levels and has the user-level list build its tiles.
/// Entry 0 is a placeholder: the tabs start at 1.
/// </summary>
public class MironoJsonListParser : MonoBehaviour {
	public static List<LVO> AllUserLevelsList = new List<LVO> ();

	class LevelList {
		public List<LVO> levels;
	}

	void Awake () {
		AllUserLevelsList = new List<LVO> { new LVO () };
	}

	IEnumerator Start () {
		WWW www = new WWW (LevelParser.mee.serverUrl + "list");
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			print ("level list not available: " + www.error);
			yield break;
		}
		AllUserLevelsList.AddRange (JsonUtility.FromJson<LevelList> (www.text).levels);
		SliderControlVertical.mee.createTiles (1);
	}
}
