using UnityEngine;

/// <summary>
/// Marker for the completion camera's loop; the editor only switches it off.
/// </summary>
public class Loopmove : MonoBehaviour {
}
