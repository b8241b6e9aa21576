/*
 * Animates its object without end, with each iTween OnComplete callback starting the next leg.
 * When ismoveto is false, onComp1 and onComp2 swing the rotation component named by axis between
 * -80 and 80 degrees, taking time seconds per leg. Otherwise it moves along moveaxis, taking
 * movetime seconds per leg.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RopeJarAnimScript : MonoBehaviour {
	public bool ismoveto=false;
	public string moveaxis;
	public float movefrom;
	public float moveto;
	public float movetime;
	public string axis;
	public float time=1f;
	// Use this for initialization
	void Start () {
	// axis and moveaxis are used as iTween hash keys, so they must hold a key name iTween reads
	// for the tween, such as "x", "y" or "z".
	if(!ismoveto){
		iTween.RotateTo(transform.gameObject, iTween.Hash(axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
	}else{
		// The first leg goes to movefrom; after that onComp4 and onComp3 alternate between
		// moveto and movefrom.
		iTween.MoveTo(transform.gameObject, iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp4"));
	}
	}
	void onComp1(){
		iTween.RotateTo(transform.gameObject, iTween.Hash(axis,80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp2"));
	}
	void onComp2(){
		iTween.RotateTo(transform.gameObject, iTween.Hash(axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
	}
	void onComp3(){
		iTween.MoveTo(transform.gameObject, iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp4"));
	}
	void onComp4(){
		iTween.MoveTo(transform.gameObject, iTween.Hash(moveaxis,moveto,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp3"));
	}
}
