using UnityEngine;

/// <summary>
/// While set, the editor's camera input (pan, zoom, start/end point jumps) is ignored.
/// </summary>
public class Editortarget {
	public static bool ispaused;
}
