using UnityEngine;

/// <summary>
/// An obstacle the rider crashed into: its 2D collision goes off and its 3D body takes over.
/// </summary>
public class CollisionConverter : MonoBehaviour {

	public Collider2D collision2D;
	public Rigidbody body3D;

	public void ConvertCollisionTo3D () {
		collision2D.enabled = false;
		body3D.isKinematic = false;
	}
}
