using UnityEngine;

public class ButtonClick : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	public void MoveForword()
	{

		Debug.Log("on button Press...");


	}

	void OnTriggerEnter(Collider col)
	{
		// Shared script: only the object named "helmet" reacts to triggers, and only "resetbtn" to
		// clicks.
		if(gameObject.name=="helmet")
		{
		Application.LoadLevel("BikeTestingScene");

		}


	}


	void OnMouseDown()
	{
		if(gameObject.name=="resetbtn")
		{
			Application.LoadLevel(Application.loadedLevel);

		}

	}

	// Update is called once per frame
	void Update () {
	
	}


}
