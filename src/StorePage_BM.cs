/*
 * Store panel: Close goes back to the upgrade page when camefrom is "upgrade", otherwise it calls
 * the menu's Open(0), and then it clears camefrom.
 */
using UnityEngine;

public class StorePage_BM : MonoBehaviour
{
	public string camefrom = string.Empty;
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Close ()
	{
		gameObject.SetActive (false);
		if (camefrom == "upgrade") {
			upgradeScriptRef.Open ();
		} else {
			menuScriptRef.Open (0);
		}
		camefrom = string.Empty;
	}
}
