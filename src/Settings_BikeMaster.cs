/*
 * Settings panel: Close hides it and calls the menu's Open(0).
 */
using UnityEngine;

public class Settings_BikeMaster : MonoBehaviour
{
	public Menu_BikeMaster menuScriptRef;

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Close ()
	{
		gameObject.SetActive (false);
		menuScriptRef.Open (0);
	}
}
