/*
 * Records the parent's start position and puts the parent back there 10 seconds after a layer 8
 * object stops touching; each such exit starts its own timer.
 */
using UnityEngine;
using System.Collections;

public class Disablelift : MonoBehaviour {

	bool isdisable=false;
	Vector3 startpos;
	// Use this for initialization
	void Start () 
	{
		startpos= transform.parent.position;
	}
	void OnCollisionExit(Collision col)
	{
		if(col.gameObject.layer == 8)
		{
			StartCoroutine(waitforreset());
		}
	}

	IEnumerator waitforreset()
	{
		yield return new WaitForSeconds (10);

		transform.parent.position = startpos;
	}
}
