/*
 * Any collision with this object logs the collider's name, shows the reset button and disables the
 * Pro_Bike component on BikeRef.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour 
{


	public Pro_Bike probikeRef;
	public GameObject resetButton;

	public GameObject BikeRef;

	// Use this for initialization
	void Start () 
	{
	
	}
	void OnCollisionEnter(Collision col)
	{
		Debug.Log("head hitted" + col.collider.name);
		resetButton.SetActive(true);
		BikeRef.GetComponent<Pro_Bike>().enabled=false;
	}
}
