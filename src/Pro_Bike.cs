using UnityEngine;

/// <summary>
/// The bike test scene's bike script; only its enabled flag is used.
/// </summary>
public class Pro_Bike : MonoBehaviour {

	
}
