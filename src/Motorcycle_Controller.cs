using UnityEngine;

/// <summary>
/// On the older bike: flags a crash when the bike enters the object named "Crash" and counts the
/// flips, one for each full turn of the body either way.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
	public static bool crash;
	public static int score;
	float turned;

	void Start ()
	{
		score = 0;
	}

	void FixedUpdate ()
	{
		turned += GetComponent<Rigidbody> ().angularVelocity.z * Mathf.Rad2Deg * Time.deltaTime;
		if (Mathf.Abs (turned) >= 360) {
			score++;
			turned = 0;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.name == "Crash") {
			crash = true;
		}
	}
}
