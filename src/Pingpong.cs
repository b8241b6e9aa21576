/*
 * Runs a repeating scale pulse on its object with iTween. Start tweens the scale to (-0.08, -0.04)
 * and alpha to 1 over 0.5 s. After 1 s, youBlink1 and youBlink2 call each other through Invoke,
 * one second apart. They alternate the scale target between zero and (-0.02, -0.01).
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Pingpong : MonoBehaviour {
	private void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", -0.08, "y", -0.04,"time",0.5,"delay",0,"easetype","linear"));

		iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","linear"));
		
		Invoke("youBlink1",1);
	}
	private void OnComplete(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time",0.8,"delay",1,"easetype","easeOutElasticNarsing"));
		
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",0.2,"delay",1,"easetype","easeincubic"));
	}
	private void OnComplete1(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time",0.8,"delay",1,"easetype","easeOutElasticNarsing"));
		
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",0.2,"delay",1,"easetype","easeincubic"));
	}
	/// <summary>
	/// Each ScaleTo here runs for 2 s, but the next one is issued 1 s later, while this tween is
	/// still running.
	/// </summary>
	private void youBlink1(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time",2,"delay",0,"easetype","easeOutElastic"));
		Invoke("youBlink2",1);
	}
	private void youBlink2(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", -0.02, "y", -0.01,"z",0, "time",2,"delay",0,"easetype","easeOutElastic"));
		Invoke("youBlink1",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
