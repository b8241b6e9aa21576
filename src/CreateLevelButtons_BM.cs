/*
 * Lays out level tiles in a row and sets the slider's limits and start position from the tile
 * spacing.
 */
using UnityEngine;

public class CreateLevelButtons_BM : MonoBehaviour
{
	public SliderControllerNew sliderScriptRef;

	public GameObject tile;
	public static int totalLevelsInGame = 30;

	public Sprite[] _sprits;

	float currentLevelDistance;

	public float spaceBetween = 5;
	// Use this for initialization
	void Start ()
	{
		CreateTiles (totalLevelsInGame);
		// With 30 levels and spacing 5, maxLeft is round(29 * -5) = -145.
		sliderScriptRef.maxLeft = Mathf.Round ((totalLevelsInGame - 1) * (spaceBetween * -1));
	}

	void CreateTiles (int total)
	{
		// Starts at 1, so it creates total - 1 tiles labelled 2 to 30, each i * spaceBetween
		// further right.
		for (int i = 1; i < total; i++) {
			GameObject newTile = Instantiate (tile);
			newTile.transform.SetParent (this.transform);
			Vector3 pos = newTile.transform.position;
			pos.x = pos.x + (i * spaceBetween);
			newTile.transform.localPosition = pos;
			newTile.GetComponent<LevelSObject> ().lvlNumber.text = string.Empty + (i + 1);
		}
		sliderScriptRef.isReady=true;
		// Offsets the slider by one spacing per selected level, e.g. level 3 gives x -15.
		currentLevelDistance = -spaceBetween * LevelSelection_BikeMaster.SelectedLevel;
		Vector3 sliderPos = sliderScriptRef.Slider.transform.position;
		sliderPos.x = currentLevelDistance;
		sliderScriptRef.Slider.transform.position = sliderPos;
	}
}
