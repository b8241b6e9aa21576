/*
 * Shows the first captured shot in the first Image, then clears the capture slots so the next
 * captures start over.
 */
using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour {
	Texture2D[] Textures = new Texture2D[10];

	public Image[] Image=new Image[10];

	private Sprite Spr1;
	private Sprite Spr2;
	private Sprite Spr3;
	
	void Start () 
	{
	}

	public void ShowImage () 
	{
			Destroy(Textures[0]); // the previous photo's texture
			Textures[0] = new Texture2D(Screen.width, Screen.height);
			Textures[0].LoadImage(capture.Photosarray[1]);


			// LoadImage resizes the texture to the PNG, and the sprite takes its lower-left region
			// of half screen width and half screen height.
			Spr1 = Sprite.Create(Textures[0], new Rect(0, 0, Screen.width / 2, Screen.height/2), new Vector2(0, 0));
			Image[0].overrideSprite = Spr1;
			
			capture.Mee.Resetcapture ();
	}
}
