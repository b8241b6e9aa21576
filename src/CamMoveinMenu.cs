/*
 * On start, iTween moves this object through the first three posns entries in turn, one second per
 * leg, so posns needs at least three entries.
 */
using UnityEngine;

public class CamMoveinMenu : MonoBehaviour {
	public GameObject[] posns;

	// Use this for initialization
	void Start () {

		movecam();
	}
	
	void movecam()
	{
		print(gameObject.name+"jhkjkjkj"+posns[0].gameObject.transform.position);
		iTween.MoveTo(gameObject,iTween.Hash("position",posns[0].gameObject.transform.position,"time",1

		                                     ,"islocal",true
		                                     ));
		// A delay of 1 starts this tween just as the first one ends, and the next tween's delay of
		// 2 continues the chain back to back.
		iTween.MoveTo(gameObject,iTween.Hash("position",posns[1].gameObject.transform.position,"time",1
		                                      ,"delay",1
		                                     ,"islocal",true
		                                     
		                                     ));

		iTween.MoveTo(gameObject,iTween.Hash("position",posns[2].gameObject.transform.position,"time",1
		                                     ,"delay",2
		                                     ,"islocal",true
		                                     ));
	}




}
