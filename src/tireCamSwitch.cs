using UnityEngine;

/// <summary>
/// On a "SavePoint": the bike (tagged "Player") reaching it saves the point where a player level
/// respawns it.
/// </summary>
public class tireCamSwitch : MonoBehaviour
{
	public static bool savedPoint;
	public static Vector3 bikeposNew;

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			savedPoint = true;
			bikeposNew = transform.position;
		}
	}
}
