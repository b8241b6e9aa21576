/*
 * Touching coincollision gives a brief slow-motion wide view, and changetimescale restores the
 * normal view.
 */
using UnityEngine;

public class Camchangecollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	void changetimescale()
	{

		SmoothFollowCs.mee.isLongview=false;
		Time.timeScale=1;
		SmoothFollowCs.mee.SetfieldofView(60);
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.name=="coincollision"){

			SmoothFollowCs.mee.isLongview=true;
			SmoothFollowCs.mee.SetfieldofView(90);

			Time.timeScale=0.3f;
			// Invoke counts scaled time, so at 0.3 speed this fires after about 1.3 real seconds.
			Invoke("changetimescale",0.4f);
			print("jkjkjkjkjk");
		}
	}

}
