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
	 /// Only logs; the parameter hides the hero field.
	 /// </summary>
	 void OnTriggerEnter (Collider hero)
	{
		print("arj");
	}
}
