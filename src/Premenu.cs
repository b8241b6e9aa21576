/*
 * Plays the attached AudioSource, disables screen sleep and fades in "Title". Four seconds later
 * it loads "Menu" while the static runWithOutStop is true.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Premenu : MonoBehaviour {
	
	// Use this for initialization
	public static bool runWithOutStop = true;
	void Start () {
			GetComponent<AudioSource>().Play ();
		Screen.sleepTimeout = -1;
		iTween.FadeTo(GameObject.Find("Title").gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.5,"easetype","easeInExpo"));
		Invoke("Menu", 4);
	}
	private void Menu()
	{
		if (runWithOutStop){
		Application.LoadLevel("Menu");
		}
	}

	
}
