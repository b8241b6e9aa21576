/*
 * On start, reads the unlocked-level count, with a missing value or 0 giving 1, and makes it the
 * selected level. A click on an object named "level1" to "level20" selects that level if it is
 * unlocked, punches its scale and opens the upgrade page one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ClickedLevel : MonoBehaviour {

	int _levelsUnlocked=1;

	void Start () {

		_levelsUnlocked =  PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked,1);
		if (_levelsUnlocked == 0) {
			_levelsUnlocked = 1;
		}
		LevelSelection_BikeMaster.SelectedLevel = _levelsUnlocked;

	}
	void goUpgrade()
	{
		LevelSelection_BikeMaster.obj.OpenUpgrade ();
		
	}
	
	void OnMouseDown(){


		print (_levelsUnlocked+"==kkkk__number of level unlocked==name ==" + gameObject.name);
		for (int i = 1; i <= 20; i++) {
			// The name must match exactly, so with 2 levels unlocked a click on "level3" does
			// nothing.
			if (gameObject.name == "level" + i && _levelsUnlocked >= i) {
				iTween.PunchScale(gameObject,iTween.Hash("x",1.2,"y",1.2,"time",0.9,"isLocal",true));
				LevelSelection_BikeMaster.SelectedLevel=i;

				Invoke("goUpgrade",1);
			
			}
		}
		
	}
}
