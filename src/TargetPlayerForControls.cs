using UnityEngine;
using UnityEngine.EventSystems;//Better try to use UI event system
using UnityEngine.SceneManagement;

public class TargetPlayerForControls : MonoBehaviour {
    public EventTrigger[] ets; //UI controllers to move the platform
	public MainView mainVewRef;
	// Use this for initialization
	void Awake () {
		// Moved to the scene root so it stops following its spawn parent.
		transform.parent = null;
	}
	

}
