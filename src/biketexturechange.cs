using UnityEngine;

/// <summary>
/// On "BikeBody": shows the texture of bike Menu.bikenumber once a bike or pack tile sets isbikeclicked.
/// </summary>
public class biketexturechange : MonoBehaviour {
	public static bool isbikeclicked;

	void Update () {
		if (isbikeclicked) {
			GetComponent<Renderer> ().material.mainTexture = Resources.Load ("Bikes/Bike" + Menu.bikenumber) as Texture;
			isbikeclicked = false;
		}
	}
}
