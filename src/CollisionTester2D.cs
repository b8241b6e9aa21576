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
		// Only the front flag is cleared each frame; the rear flag stays set once raised.
		front_collided=false;
	}
	
	
}
