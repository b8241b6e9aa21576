using UnityEngine;

/// <summary>
/// On "Levelfail", off until a crash: once enabled it respawns the bike and turns itself off.
/// </summary>
public class Levelfail : MonoBehaviour
{
	void OnEnable ()
	{
		Crashsetup.mee.StartCoroutine (Crashsetup.mee.resetBikea ());
		enabled = false;
	}
}
