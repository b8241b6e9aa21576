/*
 * Leapfrogs two scenery blocks along x as the main camera moves. Start stores both start positions
 * and publishes this instance in the static me. Each Update measures how far scenario1Trigger lies
 * ahead of the camera on x. Past fixed thresholds it places one block 91 units before or after the
 * other. ResetScenarios puts both blocks back at the stored positions.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ScenarioCamTrigger : MonoBehaviour {
	public GameObject scenario1;
	public GameObject scenario2;
	public GameObject scenario1Trigger;
	public GameObject scenario2Trigger;
	
	public static  ScenarioCamTrigger me;
	
	
	
	public Vector3 scen1StartPos;
	public Vector3 scen2StartPos;
	
	
	private float defference1;
	private float defference2;
	// Use this for initialization
	void Start () {
		me = this;
		scen1StartPos = scenario1.transform.position;
		scen2StartPos = scenario2.transform.position;
		print("scen1StartPos"+scen1StartPos);
		print("scen2StartPos"+scen2StartPos);
	}
	
	// Update is called once per frame
	void Update(){
		
		defference1 = scenario1Trigger.transform.position.x - Camera.main.transform.position.x;
		defference2 = scenario2Trigger.transform.position.x - Camera.main.transform.position.x;
		//here difference defined when it functions when camera trigger passes the diff
		// adjusting layout position for scenario where the scene created..
		if(defference1>30){
			scenario2.transform.position = new Vector3(scenario1.transform.position.x-91,scenario2.transform.position.y,scenario2.transform.position.z);
		}
		
		if(defference1>100){
			// scenario1 takes scenario2's y and z here, not its own.
			scenario1.transform.position = new Vector3(scenario2.transform.position.x-91,scenario2.transform.position.y,scenario2.transform.position.z);
		}
		
		// Below 20, scenario2 jumps 91 ahead. Below -60, scenario1 then jumps 91 ahead of that new
		// scenario2 position.
		if(defference1<20){
			scenario2.transform.position = new Vector3(scenario1.transform.position.x+91,scenario2.transform.position.y,scenario2.transform.position.z);
		}
		
		if(defference1<-60){
			scenario1.transform.position = new Vector3(scenario2.transform.position.x+91,scenario2.transform.position.y,scenario2.transform.position.z);
		}
		

	}


	
	public void ResetScenarios(){
		scenario1.transform.position=scen1StartPos;
		scenario2.transform.position=scen2StartPos;
	}
}
