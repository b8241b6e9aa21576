using UnityEngine;

public class ObstacleAnim : MonoBehaviour {

	public GameObject animobj;

	void Start () {
	
	}
	public bool isrotate;
	public float to_rotateval;
	
	public bool ismove_x;
	public float to_xval;
	public float time_period=1f;
	/// <summary>
	/// Any 2D trigger entry starts the animation again; the move option moves the object to to_xval
	/// on local x.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col ) {
		if (isrotate) {
						iTween.RotateTo (animobj.gameObject, iTween.Hash ("x", to_rotateval, "time", time_period, "islocal", true));
				}
		if (ismove_x) {
			iTween.MoveTo (animobj.gameObject, iTween.Hash ("x", to_xval, "time", time_period, "islocal", true));
		}
	}


}
