/*
 * Declares an empty MonoBehaviour, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ScenarioTrigger : MonoBehaviour {
	
}
