using UnityEngine;

public class checkController : MonoBehaviour {
	public static GameObject gameObjectSelected;
	// Use this for initialization
	void Start () {
		
		// Clears the shared selection when this object starts.
		gameObjectSelected = null;
	}
}
