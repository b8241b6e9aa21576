/*
 * Turns this object's first 2D collision, or its first entry into a trigger named waterTrigger,
 * into a crash through RBike.obj; after that, obstacles touched by this object are switched to 3D.
 */
using UnityEngine;

public class RCollisionTester : MonoBehaviour
{
    private GameObject mes;
   

    // Use this for initialization
	void Start () 
    {
        collided = false;
	}
	
    bool collided;
    /// <summary>
    /// collided lets only the first hit count; when the obstacle's grandparent has a
    /// CollisionConverter, that obstacle is switched to 3D as well.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (collided)
            return;
        collided = true;


        RBike.obj.ConvertAnimToPhyChar();
        RBike.obj.ConvertBodyTo3D();


        if (col.transform.parent && col.transform.parent.parent)
        {
            CollisionConverter cv = col.transform.parent.parent.GetComponent<CollisionConverter>();
            if (cv != null)
                cv.ConvertCollisionTo3D();
           
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
		if (col.transform.name == "waterTrigger" && !collided) {
			collided = true;

			RBike.obj.ConvertAnimToPhyChar ();
			RBike.obj.ConvertBodyTo3D ();

		}
    }

    /// <summary>
    /// After the crash (holded 1), any trigger whose grandparent has a CollisionConverter is
    /// converted on each physics step it stays in contact.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (RBike.obj.holded == 1)
        {
            if (col.transform.parent == null)
                return;
            if (col.transform.parent.parent == null)
                return;
            CollisionConverter cv = col.transform.parent.parent.GetComponent<CollisionConverter>();
            if (cv == null)
                return;
            if (col.transform.parent.parent.GetComponent<CollisionConverter>())
                col.transform.parent.parent.GetComponent<CollisionConverter>().ConvertCollisionTo3D();
        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
