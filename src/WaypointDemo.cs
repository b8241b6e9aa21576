using UnityEngine;

/// <summary>
/// Holds four scene positions; it has no behaviour of its own.
/// </summary>
public class WaypointDemo : MonoBehaviour {
	//transform point one
	public GameObject pos1 ;
	//transform point two
	public GameObject pos2;
	// transform point three
	public GameObject pos3;
	// transform point four
	public GameObject pos4;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
