/*
 * Starting one second in, every five seconds returns the object to its start position and stops
 * its rigidbody.
 */
using UnityEngine;

public class createcubes : MonoBehaviour {
	Vector3 startpos;
	// Use this for initialization
	void Start () {
		startpos = transform.position;
		InvokeRepeating ("create", 1, 5);
	}
	void create()
	{
		transform.position = startpos;
		GetComponent<Rigidbody> ().velocity = Vector3.zero;
	}

}
