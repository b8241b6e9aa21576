using UnityEngine;

/// <summary>
/// On a "SavePoint": the bike (tagged "Player") reaching it saves the point where the editor's test
/// run respawns it.
/// </summary>
public class triggercheck : MonoBehaviour
{
	public static Vector3 savepos;

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			savepos = transform.position;
		}
	}
}
