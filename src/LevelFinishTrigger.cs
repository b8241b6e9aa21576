/*
 * Reports completion at this trigger's position when a 2D collider enters, unless completion was
 * already reported.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {
	
	void Start () {
	
	}
	
	void OnTriggerEnter2D()
	{

		if (!GameController.isLevelCompleted) {
			GameController.NotifyLevelComplete (this.transform.position);
		}
	}
}
