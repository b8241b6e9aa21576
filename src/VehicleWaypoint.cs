using UnityEngine;

public class VehicleWaypoint : MonoBehaviour {
	// the next way point you are going to
	public VehicleWaypoint nextPoint;
	/// <summary>
	/// Drawn as a yellow wire sphere around the point in the editor.
	/// </summary>
	public float radius = 10.0f;
	// this is for the traffic, you can set how fast you want the traffic to drive
	[Tooltip("Percentage of a vehicle's max speed to drive at")]
	[Range(0.0f, 1.0f)]
	public float speed = 1;

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, radius);
		// A magenta line joins this point to nextPoint when one is assigned.
		if (nextPoint)
		{
			Gizmos.color = Color.magenta;
			Gizmos.DrawLine(transform.position, nextPoint.transform.position);
		}
	}
}
