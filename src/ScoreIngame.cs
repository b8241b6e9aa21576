/*
 * Drives the in-game HUD. Each frame while gametimestart is set and the level has neither
 * completed nor failed, it writes elapsed time, coins and bike distance to Text fields and copies
 * time and distance into static strings. Start and ResetTimer restart the clock from Time.time,
 * and obj points to the latest instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScoreIngame : MonoBehaviour {

	public Text Distancetxt,timeDisp,coinscore;

	private float startTime;

	public static string timeshow;

	public static string Distshow;

	public bool gametimestart;

	public static ScoreIngame obj;

	double _distt;

	void Start()
	{
		obj = this;
		startTime = Time.time;
		timeshow = string.Empty;
		Distshow = string.Empty;
		gametimestart = true;
		print ("game start herer falseeeeeeeeeeeee");
	}

	void Update()
	{
		if (!gametimestart) {
			return;
		}
		if (!GameController.isLevelCompleted && !GameController.isLevelfailed_kk) {//time to show according to time and distpart
			float t = Time.time - startTime;
			timeshow = timeconverting (Mathf.RoundToInt (t));
			timeDisp.text = string.Empty+ timeshow.ToString ();
			coinscore.text = string.Empty+GameController.coinscore_kk.ToString ();
			// "f2" gives two decimals, for example 12.3456 becomes "12.35".
			Distshow = RBike.obj._dist.ToString ("f2");
			Distancetxt.text = string.Empty+RBike.obj._dist.ToString ("f2");
						
		}
	}

	public void ResetTimer()
	{
		gametimestart = true;
		startTime = Time.time;
		print ("game start herer true");
	}

	public void scaleScoreObj()
	{
		iTween.PunchScale(coinscore.gameObject,iTween.Hash("x",1.1,"y",1.1,"time",0.3,"islocal",true));
	}

	/// <summary>
	/// Elapsed seconds become mm:ss, for example 125 gives "02:05"; minutes are not capped at 59.
	/// </summary>
	string timeconverting(int totalSeconds)
	{
		int sec=Math.Abs(totalSeconds%60);
		int min= Math.Abs(totalSeconds/60);
		return string.Format("{0:00}:{1:00}",min,sec);
	}
}
