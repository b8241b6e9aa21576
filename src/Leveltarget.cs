using UnityEngine;

/// <summary>
/// The level's target (on "Leveltarget"): its score and allowed time, set in the inspector, and the
/// level clock, counted in whole seconds since ResetTimer.
/// </summary>
public class Leveltarget : MonoBehaviour
{
	public int Levelscore = 1000;
	public int Allowedtime = 60;
	public static int Scoretoassign, Timetoassign;
	public static int roundedRestSeconds;
	public static bool isreset, skipIt;
	static float starttime;

	void Start ()
	{
		Scoretoassign = Levelscore;
		Timetoassign = Allowedtime;
	}

	void Update ()
	{
		roundedRestSeconds = Mathf.FloorToInt (Time.time - starttime);
	}

	public static void ResetTimer ()
	{
		starttime = Time.time;
		roundedRestSeconds = 0;
	}
}
