using UnityEngine;

/// <summary>
/// Marks the editor's own camera behaviour; the editor switches it off in test mode and on in edit mode.
/// </summary>
public class MainCamera : MonoBehaviour {
}
