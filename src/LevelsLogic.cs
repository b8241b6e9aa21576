/*
 * Builds the level selection strip. Awake maps each of the 30 levels to a theme skin through
 * spritesOrder and creates the tiles. CreateTiles keeps the scene tile as level 1, clones 29 more
 * spaced spaceBetween apart along x, and locks those past the unlocked count from player prefs. It
 * then moves the slider to the last unlocked level.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class LVO : UnityEngine.Object
{
   public string uname    ="dummyUname";
   public string levelname="dummyLeveName";
   public int stars       =5;
   public string played   ="111";
}

public class LevelButtonsCreator_BM : MonoBehaviour {

    public SliderControllerNew sliderScriptRef;
	public GameObject tile;
	public Sprite[] _sprits;
    public Sprite[] themsSkins;
	public List<LevelSObject> lvlButtons = new List<LevelSObject>();
	private int total = 30,totalLvls=1;
	private float currentLevelDistance;
	public float spaceBetween = 5f;

    /// <summary>
    /// Values run from 0 to 6, so themsSkins needs at least seven sprites.
    /// </summary>
    int[] spritesOrder = { 0, 4, 3, 2, 1, 6, 5, 0, 0, 4, 4, 0, 1, 5, 2, 5, 1, 2, 3, 3, 3, 3, 6, 2, 5, 4, 1, 6, 6, 4 };


	void Awake () {
        _sprits = new Sprite[30];
        for(int i = 0; i < 30; i++)
        {
            _sprits[i] = themsSkins[spritesOrder[i]];
        }
		// After the tiles are built, maxLeft becomes round(29 * -5) = -145 with the default
		// spacing.
		CreateTiles(total);		
        //To set the slider positions 
        sliderScriptRef.maxLeft =Mathf.Round((total-1) * (spaceBetween * -1));
	}

	private void CreateTiles(int total) {
        totalLvls = 1;
        int UnlockedLvls = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, totalLvls);
        lvlButtons.Add(tile.GetComponent<LevelSObject>());
        tile.GetComponent<LevelSObject>().isLock = 0;
        for (int i = 1; i < total; i++)
        {
            // Tile index i is level i + 1 and is unlocked while i is below the stored count: with
            // 3 unlocked, levels 1 to 3 are open and level 4 onward gets isLock 1.
            if (i < UnlockedLvls)
            {
                GameObject levelbuttons = Instantiate(tile);
                levelbuttons.transform.SetParent(transform);
                Vector3 _pos = levelbuttons.transform.position;
                _pos.x += i * spaceBetween;
                levelbuttons.transform.localPosition = _pos;
                levelbuttons.GetComponent<LevelSObject>().lvlNumber.text = string.Empty + (i + 1);
                levelbuttons.GetComponent<LevelSObject>().isLock = 0;
                lvlButtons.Add(levelbuttons.GetComponent<LevelSObject>());
                
            }
            else
            {
                GameObject levelbuttons = Instantiate(tile);
                levelbuttons.transform.SetParent(transform);
                Vector3 _pos = levelbuttons.transform.position;
                _pos.x += i * spaceBetween;
                levelbuttons.transform.localPosition = _pos;
                levelbuttons.GetComponent<LevelSObject>().lvlNumber.text = string.Empty + (i + 1);
                levelbuttons.GetComponent<LevelSObject>().isLock = 1;
                lvlButtons.Add(levelbuttons.GetComponent<LevelSObject>());

            }
        }
        sliderScriptRef.isReady = true;
        // With spaceBetween 5 and 3 unlocked levels, the slider moves to x = -10, two tiles to the
        // left.
        currentLevelDistance = -spaceBetween * (UnlockedLvls - 1);
        Vector3 _position = sliderScriptRef.Slider.transform.position;
        _position.x = currentLevelDistance;
        sliderScriptRef.Slider.transform.position = _position;
    }


}
