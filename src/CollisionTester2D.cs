using UnityEngine;

public class CollisionTester2D : MonoBehaviour {
	public static bool front_collided;
	public static bool rear_collided;
	
	void Start () 
	{
		
	}

	void OnCollisionStay2D()
	{
		if (gameObject.name == "coll_front_wheel") {
			front_collided=true;
		}
		if (gameObject.name == "coll_rear_wheel") {
			rear_collided=true;
		}
		
	}

	void Update()
	{
		// Both flags are cleared each frame, so each holds only while its wheel touches.
		front_collided=false;
		rear_collided=false;
	}
	
	
}
