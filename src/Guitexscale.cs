using UnityEngine;

/// <summary>
/// Scales GUITexture buttons laid out for a reference screen: Screen.width / ydashval is the
/// button's width on this screen, and Screen.width / zval its height, so the shape is kept.
/// </summary>
public class Guitexscale {
	public static float ydashval = 1, zval = 1;

	public static void buttoncalculations (float w, float h, float refW, float refH) {
		ydashval = refW / w;
		zval = refW / h;
	}
}
