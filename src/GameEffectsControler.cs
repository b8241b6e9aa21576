using UnityEngine;

/// <summary>
/// The effect prefabs that GameController spawns at the finish: particleSystems[0] above it and
/// EndParticleEffects[0..2] along it.
/// </summary>
public class GameEffectsControler : MonoBehaviour {

	public static GameEffectsControler instance;
	public GameObject[] particleSystems, EndParticleEffects;

	void Awake () {
		instance = this;
	}
}
