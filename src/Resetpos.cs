/*
 * Records the object's starting position and rotation, and restores both when it enters a trigger
 * whose GameObject is named exactly Reset.
 */
using UnityEngine;

public class Resetpos : MonoBehaviour
{
	Vector3 Startpos;
	Quaternion Startrot;
	// Use this for initialization
	void Start ()
	{
		Startpos=transform.position;
		Startrot=transform.rotation;
	}
	
		void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="Reset")
		{
			transform.position=Startpos;
			transform.rotation=Startrot;
		}

	}
}
