/*
 * Spins the object every frame around one local axis chosen by _myAxis.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public enum myEnum
	{
		x  , y , z
	};
	public myEnum _myAxis = myEnum.x;
	Vector3 angle;
	public float speed=100f;

	void Start()
	{
		angle = transform.localEulerAngles;
	}
	void Update () {
		if(_myAxis==myEnum.x)
		{
			// The rate is in degrees per second: speed 100 over a 0.02-second frame turns the
			// object 2 degrees.
			transform.Rotate(Vector3.right * speed*Time.deltaTime);
		}
		else if(_myAxis==myEnum.y)
		{
			transform.Rotate(Vector3.up * speed*Time.deltaTime);
		}
		else if(_myAxis==myEnum.z)
		{
			transform.Rotate(Vector3.forward * speed*Time.deltaTime);
		}
	}
}
