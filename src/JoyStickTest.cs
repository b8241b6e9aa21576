using UnityEngine;

/// <summary>
/// On the lean joystick control: RBike reads the joystick only while this is enabled.
/// </summary>
public class JoyStickTest : MonoBehaviour {

	public static bool joystickActivated;

	void OnEnable () {
		joystickActivated = true;
	}

	void OnDisable () {
		joystickActivated = false;
	}
}
