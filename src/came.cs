using UnityEngine;

public class came : MonoBehaviour {
	public Transform hero;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 /// <summary>
	 /// Only logs.
	 /// </summary>
	 void OnTriggerEnter (Collider other)
	{
		print("arj");
	}
}
