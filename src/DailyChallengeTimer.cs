/*
 * Decides from stored prefs whether the daily challenge is open and computes hours left. A new day
 * of the month at or after the stored hour opens it and stores the current hour, day and month. A
 * day more than one past the stored day also restamps the prefs but leaves the flag as it was.
 * Otherwise it closes.
 */
using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour
{
	
	public static DailyChallengeTimer mee;
	
	public static  bool DailyChallangeActive = true;
	int dailyTime;
	int  remainingTime = 23;
	int  remainingMinutes = 60;
	int remainingDay = 1;
	// Use this for initialization
	void Start ()
	{
		
		mee = this;

	}


	public void validateDailyChallange ()
	{
		// Missing keys are created as 0, so the first check reads day 0 and hour 0.
		if (!PlayerPrefs.HasKey ("dailyTime")) {
			PlayerPrefs.SetInt ("dailyTime", 0);

		}
		if (!PlayerPrefs.HasKey ("dailyDay")) {
			PlayerPrefs.SetInt ("dailyDay", 0);
		}
		
		if (!PlayerPrefs.HasKey ("dailyMinute")) {
			PlayerPrefs.SetInt ("dailyMinute", 0);
		}

		
		dailyTime = PlayerPrefs.GetInt ("dailyTime");
		int dailyDay = PlayerPrefs.GetInt ("dailyDay");
		print ("dailyTimePRef" + dailyTime + "dailyTime" + System.DateTime.Now.Hour);
		print ("dailyDayPRef" + dailyDay + "dailyDay" + System.DateTime.Now.Day);
		if (System.DateTime.Now.Day != dailyDay && System.DateTime.Now.Hour >= dailyTime) {
			PlayerPrefs.SetInt ("dailyTime", System.DateTime.Now.Hour);
			print ("You Can play it");
			DailyChallangeActive = true;
			PlayerPrefs.SetInt ("dailyDay", System.DateTime.Now.Day);
			// The month is stored under the "dailyMinute" key.
			PlayerPrefs.SetInt ("dailyMinute", System.DateTime.Now.Month);
		} else {
			if (System.DateTime.Now.Day > dailyDay + 1) {
				PlayerPrefs.SetInt ("dailyTime", System.DateTime.Now.Hour);
				print ("You Can play it day is more");
				PlayerPrefs.SetInt ("dailyDay", System.DateTime.Now.Day);
				PlayerPrefs.SetInt ("dailyMinute", System.DateTime.Now.Month);
			} else {
				print ("No you cant");
				DailyChallangeActive = false;
			}
		}


		int currentHour = System.DateTime.Now.Hour;
		if (currentHour == 0)
			currentHour = 24;

		dailyTime = PlayerPrefs.GetInt ("dailyTime");
		// A stored hour of 0 counts as 24.
		if (dailyTime == 0)
			dailyTime = 24;

		// Example: stored 10, now 15 gives 24 - 5 - 1 = 18. Stored 24, now 15 takes the other
		// branch, giving 24 - 15 - 1 = 8.
		if (dailyTime <= System.DateTime.Now.Hour) {
			remainingTime = 24 - (System.DateTime.Now.Hour - dailyTime) - 1;
			print ("a");
		} else {
			remainingTime = dailyTime - System.DateTime.Now.Hour - 1;
			print ("b");
		}
		print ("remainingTime" + remainingTime + " dailyTime" + dailyTime + " curretHour" + currentHour);



		// The stored "dailyMinute" value minus the current minute; the day difference is formed
		// the same way.
		remainingMinutes = PlayerPrefs.GetInt ("dailyMinute") - System.DateTime.Now.Minute;
		remainingDay = PlayerPrefs.GetInt ("dailyDay") - System.DateTime.Now.Day;

		print (" remaining minutes :: " + remainingMinutes);
	}



	public void resetTime ()
	{
		
	}
}
