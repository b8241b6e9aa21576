/*
 * Does the same as Rotatethistrack for every direct child of parent. Start saves each child's
 * rotation in a dictionary, a Rearwheel hit tweens all children, and 10 seconds after it leaves
 * every child is restored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rotatetrack : MonoBehaviour {
	public Transform parent;
	public string axisname;
	public float rotationvalue;
	public float tweentime;

	Dictionary<Transform, Quaternion> startrot = new Dictionary<Transform, Quaternion>();
	// Use this for initialization
	void Start () {
		foreach(Transform child in parent)
		{
			// Only children under parent at Start get an entry.
			startrot[child]=child.rotation;
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			foreach(Transform child in parent)
			{
				iTween.RotateTo(child.gameObject,iTween.Hash(axisname,rotationvalue,"time",tweentime,"easeType","easeInOutQuad"));
			}
		}
	}
	void OnCollisionExit(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			
			StartCoroutine(waitforreset());
			
		}
	}
	IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(10f);
		foreach(Transform child in parent)
		{
			// A child added under parent after Start has no key here, so this lookup throws.
			child.rotation=startrot[child];
		}

	}
}
