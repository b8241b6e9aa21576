/*
 * Tweens this object's rotation with iTween when a Rearwheel-tagged body hits it, and snaps it
 * back to its start rotation 10 seconds after that body leaves.
 */
using UnityEngine;
using System.Collections;

public class Rotatethistrack : MonoBehaviour {
	public string axisname;
	public float rotationvalue;
	public float tweentime;

	Quaternion startrot;
	// Use this for initialization
	void Start () {
		startrot=transform.rotation;
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{

			// axisname is used as the iTween hash key, so it must name an axis key such as "z";
			// rotationvalue is the target angle.
			iTween.RotateTo(gameObject,iTween.Hash(axisname,rotationvalue,"time",tweentime,"easeType","easeInOutQuad"));

		}
	}
	void OnCollisionExit(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			
			// Each exit starts its own coroutine, so several exits within 10 seconds give several
			// snap-backs.
			StartCoroutine(waitforreset());
			
		}
	}
	IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(10f);
		transform.rotation=startrot;
	}
}
