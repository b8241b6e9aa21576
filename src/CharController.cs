using UnityEngine;

/// <summary>
/// The animated rider: RBike sets its pose every physics step, each pose cross-fading to its clip.
/// </summary>
public class CharController : MonoBehaviour {

	public static CharController obj;
	Animation anim;

	void Awake () {
		obj = this;
		anim = GetComponent<Animation> ();
	}

	public void LeanForward () {
		anim.CrossFade ("LeanForward");
	}

	public void LeanBackWard () {
		anim.CrossFade ("LeanBackWard");
	}

	public void RidePose () {
		anim.CrossFade ("RidePose");
	}

	public void LeanNormal () {
		anim.CrossFade ("LeanNormal");
	}
}
