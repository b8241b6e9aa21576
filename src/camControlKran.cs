/*
 * Caches the main camera's GUILayer in Start and exposes a drag speed and a static camera-move
 * flag.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour {
	Vector3 dragOrigin;
 	public float dragSpeed = 2;
	GUILayer guiLayer;
	Touch touch ;
	public static bool canMoveCam;
	bool cantMove;
	// Use this for initialization
	void Start () {
		guiLayer = Camera.main.GetComponent<GUILayer>();
		}

	void Update () {
	}
}
