using UnityEngine;

/// <summary>
/// The bike test scene's target panel; its close button hides it.
/// </summary>
public class Showtarget_kk : MonoBehaviour
{
	public static Showtarget_kk obj;

	void Start ()
	{
		obj = this;
	}

	public void hideTarget ()
	{
		gameObject.SetActive (false);
	}
}
