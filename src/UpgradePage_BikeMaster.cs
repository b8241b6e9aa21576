/*
 * Upgrade screen panel that plays entrance animations for its UI groups whenever it is enabled,
 * and handles navigation from it. It can close itself to show level selection, or start the
 * gameplay scene for the chosen level. OnEnable tweens each group in with staggered delays.
 * GotoLevel refuses to load while the upgrade controller reports the current item as locked.
 */
using UnityEngine;

public class UpgradePage_BikeMaster : MonoBehaviour {
	public LevelSelection_BikeMaster lvlSelctionScript;
	public Menu_BikeMaster menuScriptRef;

	public UpgradeController_BM upgradeCtrScriptRef;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	public GameObject[] objectsType5;

	public Transform upgradeCamPos;
	public Transform trouserCamPos;
	public Transform pantCamPos;
	public Transform helmetPos;

	private float val=150f;
	private Vector3 targPos= Vector3.zero;
	private Vector3 targRotation= Vector3.zero;

	private float countt;

	/// <summary>
	/// Assigned in Awake, so the last page to awake is the one reachable statically.
	/// </summary>
	public static UpgradePage_BikeMaster instance;

	void OnEnable(){
		countt = 0;
		// countt keeps growing through this loop into the objectsType1 loop, so with two type5
		// objects the first type1 object waits 0.3 + 0.2 + 0.3 = 0.8s.
		foreach (GameObject opt in objectsType5) {
			countt += 0.1f;
			iTween.MoveFrom (opt, iTween.Hash ("y", opt.transform.position.y + 1000, "time", 0.7, "delay", countt));
		}
		foreach (GameObject opt in objectsType2) {
			iTween.Stop (opt);
			iTween.FadeFrom (opt, iTween.Hash ("a", 0, "time", 0.5f));
		}
		foreach (GameObject opt in objectsType1) {
			countt += 0.3f;
			iTween.Stop (opt);
			iTween.MoveFrom (opt, iTween.Hash ("x", opt.transform.position.x + 1700 , "time", 0.8f, "delay", 0.3 + countt, "easetype", iTween.EaseType.linear));


		}

		// The reset makes type3 delays restart at 1.6s, then 1.7s, and so on.
		countt = 0;
		foreach (GameObject opt in objectsType3) {
			iTween.Stop (opt);
			countt += 0.1f;
			iTween.MoveFrom (opt, iTween.Hash ("x", opt.transform.position.x + 1000, "time", 0.8f,"delay",1.5+countt, "easetype", iTween.EaseType.easeOutBack));
		}

		countt = 0;
		foreach (GameObject opt in objectsType4) {
			iTween.Stop (opt);
			countt += 0.1f;
			// Every type4 object scales up from zero together after the same 0.1s delay.
			iTween.ScaleFrom (opt.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1.5f,"delay",0.1, "easetype", iTween.EaseType.easeOutBack));
		}

	}

	void Awake () {
		instance = this;
		countt = 0;
	}

	public void Close () {
		this.gameObject.SetActive (false);
	}
	
	public void Open () {
		this.gameObject.SetActive (true);
	}
	
	public void OpenLvlSelection () {
		this.Close ();
		lvlSelctionScript.Open ();
	}


	public void GotoLevel(){
		if (upgradeCtrScriptRef.isItemLocked ()) {
			return;
		}

		print(LevelSelection_BikeMaster.SelectedLevel + "===========kkk=SelectedLevel=");
		// Subtracts one, so a SelectedLevel of 3 stores a levelToLoad of 2.
		LevelsManager.levelToLoad=LevelSelection_BikeMaster.SelectedLevel-1;
		loading.LoadTheLevel("Game_Main");
	}

	/// <summary>
	/// Same load as GotoLevel, but without the item-lock check.
	/// </summary>
	public void GotoLvlFromWC(){		
		print(LevelSelection_BikeMaster.SelectedLevel + ":::kkkkkkSelectedLevel");		
		LevelsManager.levelToLoad=LevelSelection_BikeMaster.SelectedLevel-1;		
		loading.LoadTheLevel("Game_Main");	
		
	}
	
}
