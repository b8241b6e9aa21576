/*
 * On each Update, which also runs in the editor, this casts 150 downward rays from points stepped
 * 0.5 units along the line from start toward end, and draws debug lines joining the ground points
 * those rays hit.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PolyGenerator : MonoBehaviour {

	public Transform start;
	public Transform end;

	private Ray ray;
	private RaycastHit info;
	List<Vector3> points = new List<Vector3>();

	public float precesion=0.5f;
	private Vector3 dir;

	// Use this for initialization
	void Start () 
	{
		
		dir = end.position-start.position;

	}
	
	void GeneratePoints()
	{
		points.Clear();
		Vector3 rayOrigin = start.position;

		Vector3 dir = end.position - start.position;
		dir.Normalize();
		for(int i=0;i<150;i++)
		{
			Ray r = new Ray(rayOrigin, -Vector3.up);
			if(Physics.Raycast(r, out info)){
				points.Add(info.point);
			}

			// The step is fixed at 0.5, so the 150 rays always cover 75 units whatever the
			// start-to-end distance; a ray that misses adds no point, so the line joins the
			// neighbouring hits instead.
			rayOrigin+= dir * 0.5f;
		}
		for(int i=0;i<points.Count;i++)
		{
			if(i < points.Count -1){
				Debug.DrawLine(points[i], points[i+1]);
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		GeneratePoints();
	}
}
