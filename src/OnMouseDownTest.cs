/*
 * Clicking this object's collider logs its name and reloads the scene.
 */
using UnityEngine;

public class OnMouseDownTest : MonoBehaviour {



	void OnMouseDown(){
		
		
		Debug.Log ("----= " + gameObject.name);
		Application.LoadLevel (Application.loadedLevel);	}

}
