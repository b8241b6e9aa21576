using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The editor's placed objects and the one selected (the "RTControllers" gizmo follows it). A press
/// off the selected object lets it go and gives the drags back to the camera.
/// </summary>
public class RTController : MonoBehaviour {
	public static GameObject selectedObject, highLightedObject;
	public static List<GameObject> InventortList = new List<GameObject>();

	void Update () {
		if (selectedObject != null && Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			if (!Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) || hit.collider.gameObject != selectedObject) {
				selectedObject = highLightedObject = null;
				RTCameraController.me.cameraSliderOnn = true;
			}
		}
	}
}
