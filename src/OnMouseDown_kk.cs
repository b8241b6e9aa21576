/*
 * Clicking the object named closebtn calls hideTarget on Showtarget_kk.obj.
 */
using UnityEngine;

public class OnMouseDown_kk : MonoBehaviour {

	void Start () {
	
	}

	void OnMouseDown () {
		if(name=="closebtn")
		{
			Showtarget_kk.obj.hideTarget ();
		}
	
	}
}
