/*
 * Grabs screenshots into static PNG byte arrays that showphotos later reads.
 */
using UnityEngine;
using System.Collections;

public class capture : MonoBehaviour {
	
	private  string Path1;
	static int Count = 0;
	public  Texture2D[] tex=new Texture2D[10];
	public static byte[] [] Photosarray=new byte[10][];

	public static capture Mee;
	public GUITexture[] Photo;
	
	void  Start ()
	{
		Mee = this;
	}
	
	// Update is called once per frame
	void  Update ()
	{

	}
	
	public IEnumerator Capturedata1(bool Snap = false)
	{
		// Count is raised before use, so at most two shots are stored, in slots 1 and 2, until
		// Resetcapture sets Count back to 0.
		if (Count < 2) {
			Count++;
			print ("Count" + Count);
			tex [Count] = new Texture2D (Mathf.CeilToInt (Screen.width / 1.75f) , Mathf.CeilToInt (Screen.height), TextureFormat.RGB24, false, false);
			yield return new WaitForEndOfFrame ();
			// Runs after WaitForEndOfFrame so the frame is fully rendered. The region starts a
			// quarter of the way across and is width/1.75 wide: a 1750-pixel screen gives x 437
			// and 1000 pixels.
			tex [Count].ReadPixels (new Rect (Screen.width / 4, 0, Screen.width / 1.75f, Screen.height), 0, 0);
			tex [Count].Apply ();
			Photosarray [Count] = tex [Count].EncodeToPNG ();
		}
	}
	
	public void Resetcapture()
	{
		for (int i = 0; i < Photosarray.Length; i++) 
		{
			Photosarray[i]=null;
		}
		
		Count = 0;
	}
}
