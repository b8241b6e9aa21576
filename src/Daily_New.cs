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
		// No stored time means the challenge is open.
		if (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty) == string.Empty) {
			DailyChallengeTimer.DailyChallangeActive = true;
		} else {
			DateTime dailyTime = DateTime.Parse (PlayerPrefManager.getStrVal (PlayerPrefManager.dailyCTime, string.Empty));
			// Open only when the stored time falls exactly at midnight; otherwise closed and the
			// countdown is shown.
			if (dailyTime.Hour <= 0 && dailyTime.Minute <= 0) {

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

		if (!PlayerPrefManager.hasKey (PlayerPrefManager.dailyCTime)) {

			// The first call stores now plus one day; later calls reuse that stored time.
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
		// Unpadded and without days, e.g. 5:3:9; negative once the stored time has passed.
		timeTxt.text = "" + remainingTime.Hours + ":" + remainingTime.Minutes + ":" + remainingTime.Seconds;

	}
}
