using UnityEngine;

public class RCamFollow : MonoBehaviour
{
    public Transform Target;

    private Vector3 dir;
    private float dist = 5;
	// Use this for initialization
	void Start ()
	{
	    // Keeps the starting direction from the target but fixes the distance to 5.
	    dir = transform.position - Target.position;
	    dir.Normalize();
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Covers half the remaining gap each frame, so the lag depends on frame rate.
        transform.position=Vector3.Lerp(transform.position,Target.position+dir*dist,0.5f);
	}
}
