using UnityEngine;

/// <summary>
/// On the older bike: reaching "Finishingpoint" completes the level, and in the editor's test run
/// the level being built.
/// </summary>
public class BodyTriggerCs : MonoBehaviour
{
	public static bool EditorlevelComplete, Islevelcompleted;

	void OnTriggerEnter (Collider col)
	{
		if (col.name == "Finishingpoint") {
			Islevelcompleted = true;
			if (MainView.nowinTestMode) {
				EditorlevelComplete = true;
			}
		}
	}
}
