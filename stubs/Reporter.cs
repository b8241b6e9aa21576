// Stand-in for the Reporter in-game log viewer: collects the log lines and draws the last ones with GUI.Label.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	const int Kept = 100, Shown = 10;
	readonly List<string> lines = new List<string>();
	readonly GUIStyle style = new GUIStyle();

	void OnEnable() { Application.logMessageReceived += Collect; }
	void OnDisable() { Application.logMessageReceived -= Collect; }

	void Collect(string condition, string stackTrace, LogType type)
	{
		lines.Add(condition);
		if (lines.Count > Kept) lines.RemoveAt(0);
	}

	public void OnGUIDraw()
	{
		int first = System.Math.Max(0, lines.Count - Shown);
		for (int i = first; i < lines.Count; i++)
			GUI.Label(new Rect(10, 10 + 20 * (i - first), Screen.width - 20, 20), lines[i], style);
	}
}
