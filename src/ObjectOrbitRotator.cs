/*
 * Lets the player spin a preview by dragging, but only if the press started on the object named
 * "BIKE OBJECT".
 */
using UnityEngine;

public class ObjectOrbitRotator : MonoBehaviour {
	public GameObject CamPoint;
	public Camera Cam;
	RaycastHit hit;
	Ray Newray;
	bool isDown;
	float offsetx;
	float offsety;
	float xdiff;
	float ydiff;
	float initx;
	float inity;
	bool canRotate;
	
	void Update()
	{	
		if(Input.GetMouseButtonDown(0))
		{
			Newray = Cam.GetComponent <Camera>().ScreenPointToRay (Input.mousePosition);
			
			// The ray must hit within 100 units. A press anywhere else turns rotation off and
			// stops the coasting at once.
			if(Physics.Raycast(Newray, out hit, 100) && hit.transform.name=="BIKE OBJECT")
			{
				canRotate = true;
			}
			else
			{
				canRotate = false;
			}
		}
		
		if(!canRotate)
			{
				return;
			}
		
		if (Input.GetMouseButtonDown (0)) {
			isDown = true;
			initx = Input.mousePosition.x;
			inity = Input.mousePosition.y;		
		}
		
		if (Input.GetMouseButtonUp (0)) {
			isDown = false;
		}
		
		if (isDown) {
			xdiff = Input.mousePosition.x - initx;
			initx = Input.mousePosition.x;
			
			// A 50-pixel drag in one frame turns CamPoint by 2 degrees.
			offsetx = xdiff * 0.04f;
			
			ydiff = Input.mousePosition.y - inity;
			inity = Input.mousePosition.y;
			
			offsety = ydiff * 0.04f;
			
		} else {
			// After release the spin keeps going and slows by 3% each frame.
			offsetx = offsetx * 0.97f;
			offsety = offsety * 0.97f;
			
		}

		CamPoint.transform.Rotate (0f, -offsetx, 0f);
		
	}
}
