/*
 * Switches this object from 2D to 3D physics when the bike body touches it. The trigger handler
 * removes the 2D parts, then fun adds 3D ones and launches the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxcolliderCheck : MonoBehaviour {
	public static BoxcolliderCheck obj;
	public List<Vector3> ghost_bikepos = new List<Vector3>();
	public float speed=1.8f;

	// Use this for initialization
	void Start () {
		obj=this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void fun(){
		gameObject.AddComponent<BoxCollider>();
		gameObject.AddComponent<Rigidbody>();

		// Each axis is drawn relative to the current position. For example, at x=0 the x value
		// lies between 30 and 100.
		Vector3 force=new Vector3(Random.Range(gameObject.transform.position.x+30,gameObject.transform.position.x+100), 
		                           Random.Range(gameObject.transform.position.y,gameObject.transform.position.y+50), 
		                           Random.Range(gameObject.transform.position.z-10,gameObject.transform.position.z+20));
		print (force+"==kk");
		// With the default speed of 1.8, x is scaled by 3.96, y by 1.8 and z by 1.8.
		gameObject.GetComponent<Rigidbody>().AddForce(force.x*speed*2.2f,force.y*speed,force.z*speed);
		gameObject.layer=LayerMask.NameToLayer("Default");
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		print("col.transform.name==="+col.transform.name);

		if(col.transform.name=="BikeCollisionBody")
		{

			Destroy(gameObject.GetComponent<BoxCollider2D>());
			Destroy(gameObject.GetComponent<Rigidbody2D>());

			// Destroy takes effect at the end of the frame, so this delay lets the 2D components
			// go before fun adds the 3D ones.
			Invoke("fun",0.05f);
		}
	}


}
