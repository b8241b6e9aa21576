/*
 * At start, resizes every GUITexture child of the Controls object. It passes each inset size and a
 * 1280x720 reference to Guitexscale.buttoncalculations, then sets an inset at the origin sized as
 * Screen.width divided by ydashval and zval.
 */
using UnityEngine;

public class Scalecontrols : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{

				foreach (Transform child in GameObject.Find("Controls").transform) {
					float insetWidth = child.GetComponent<GUITexture>().pixelInset.width;
					float insetHeight = child.GetComponent<GUITexture>().pixelInset.height;
					Guitexscale.buttoncalculations(insetWidth, insetHeight,1280,720);
					child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
				}
		}

}
