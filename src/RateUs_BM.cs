/*
 * Rate popup: Rate saves rated as 1, opens the rate link through AdsManager, then hides itself.
 */
using UnityEngine;

public class RateUs_BM : MonoBehaviour
{
	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Rate ()
	{
		PlayerPrefManager.setIntVal (PlayerPrefManager.rated, 1);
		AdsManager.mee.rateMeURL ();
		Close ();
	}

	public void Close ()
	{
		gameObject.SetActive (false);
	}
}
