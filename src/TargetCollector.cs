/*
 * Collects a target when a trigger collider named "coincollision" enters it. The collision raises
 * the coin score, pulses the score display and flies an "img" icon across the controls camera. The
 * collected flag then makes the next Update hide this object.
 */
using UnityEngine;

public class TargetCollector : MonoBehaviour {
	private int collected = 0; //1 once collected: the next Update disables the object
	private Camera cam=null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (collected==1)
		{print("removed target colleted target");
			gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{ 
		if (GameController.isLevelCompleted) return;

		if(col.transform.name=="coincollision")
		{
			collected=1;
			GameController.coinscore_kk++;
			ScoreIngame.obj.scaleScoreObj();
			GameObject icon = Instantiate(Resources.Load("img")) as GameObject; //instantiates
			// The icon is parented to the controls UI camera, so the local position set next is
			// relative to that camera.
			cam = GameObject.Find("UICamera(Controls)(Clone)").GetComponent<Camera>();
			icon.layer = LayerMask.NameToLayer("UI");
			icon.transform.parent = cam.transform;

			icon.transform.localPosition = new Vector3(0 + Random.Range(0,0.1f), 0 + Random.Range(0,0.1f), 2f);

			print ("klklklk");
            iTween.MoveTo(icon.gameObject, iTween.Hash("position", cam.transform.localPosition + new Vector3(7.5f, 8f, 2f),
				                                         "delay",0.15, "time",0.9, "easetype", iTween.EaseType.linear));
			// The scale pulses: a 0.2 s bounce to 0.25, then from 0.15 s a 0.4 s ease back to 0.2.
			iTween.ScaleTo(icon.gameObject, iTween.Hash("x",0.25,"y",0.25,"time",0.2,"islocal",true,"easetype",iTween.EaseType.easeInBounce));
			iTween.ScaleTo(icon.gameObject, iTween.Hash("x",0.2,"y",0.2,"time",0.4,"delay",0.15,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		}
	}
}
