using UnityEngine;

public class Destroyitself : MonoBehaviour {


	public float deadtime=2.0f;
	
	// Use this for initialization
	void Start () {

		// Removed deadtime seconds after Start, 2 s unless set in the Inspector.
		Destroy (this.gameObject, deadtime);

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
