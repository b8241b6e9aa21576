using UnityEngine;
using System;
using UnityEngine.UI;

public class Daily_New : MonoBehaviour
{
	public Text timeTxt;
	TimeSpan remainingTime;
	void OnEnable ()
	{
		CheckAvailability ();
	}

	void CheckAvailability ()
	{
		Debug.Log ("---  " + PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty));
		// No stored time, or a stored time that has passed, means the challenge is open.
		if (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty) == string.Empty) {
			DailyChallengeTimer.DailyChallangeActive = true;
		} else {
			DateTime dailyTime = DateTime.Parse (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty));
			if (dailyTime <= DateTime.Now) {

				DailyChallengeTimer.DailyChallangeActive = true;
			} else {
				DailyChallengeTimer.DailyChallangeActive = false;
				ValidateDailyTime ();
			}
		}
	}

	public void ValidateDailyTime ()
	{
		string defVal = string.Empty;

		if (!PlayerPrefManager.hasKey (PlayerPrefManager.dailyCTime) || DateTime.Parse (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty)) <= DateTime.Now) {

			// The first call, and any call once the stored time has passed, stores now plus one day;
			// otherwise the stored time is reused.
			PlayerPrefManager.setStrVal (PlayerPrefManager.dailyCTime, DateTime.Now.AddDays(1).ToString());
			defVal = PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty);
		} else {
				defVal = PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty);
		}
		// ToString and Parse both use the current culture, so the stored string must be read back
		// under the same one.
		DateTime dailyTime = DateTime.Parse (defVal);


		remainingTime = dailyTime - DateTime.Now;
		Debug.Log (" defVal" + remainingTime);
		// Unpadded and without days, e.g. 5:3:9; never negative, since a passed time is replaced above.
		timeTxt.text = "" + remainingTime.Hours + ":" + remainingTime.Minutes + ":" + remainingTime.Seconds;

	}
}
