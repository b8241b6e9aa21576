/*
 * Drag-to-scroll strip of downloaded level icons along x. Update moves sliderpage while the left
 * button is held, but only after a press between 10% and 60% of screen height. Movement is clamped
 * to [minXLimit, maxXLimit], and after release the last step decays as momentum.
 * setDownloadedItems reads the underscore-separated "ulevelss" PlayerPrefs string and sets the
 * scroll range from its entry count. Only on its first call after Start does it instantiate refObj
 * per entry, with that level's name and skybox texture.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class SliderControlHorizontal : MonoBehaviour {
	private string clickedon = string.Empty;
	public GameObject sliderpage;
	private bool mousedown;
	private float inix,finx;
	private float diff;
	private Vector3 sliderpos;
	
	private float outspeed=0;
	private bool directclick;
	private int totalButtons = 10;
	private float minXLimit = -1.2f;
	
	public Texture[] aa;
	
	public static SliderControlHorizontal mee;
	
	GameObject[] iconArray;
	
	public GameObject refObj;
	
	/// <summary>
	/// maxXLimit is not assigned in this class, so it keeps its default of 0 as the right-hand
	/// limit.
	/// </summary>
	private float maxXLimit;
	
	
	public static bool[] locks = new bool[]{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	void Start () {
		mee = this;
		Input.multiTouchEnabled = false;
		levelsDownloaded = false;
	}
	string[] allDownloadedItes;
	public static bool levelsDownloaded;
	void Update () {
		if(mousedown)
		{
			finx = Input.mousePosition.x;
			diff = finx-inix;
			inix = finx;
			outspeed = diff*0.001f;
			sliderpos = sliderpage.transform.position;
			sliderpos.x = sliderpos.x + outspeed;
			if(sliderpos.x<minXLimit){sliderpos.x = minXLimit;}
			if(sliderpos.x>maxXLimit){sliderpos.x = maxXLimit;}
			
			sliderpage.transform.position = sliderpos;
			
			// Any frame move over 5 pixels in either direction marks the gesture as a drag rather
			// than a click.
			if(diff>5||diff<-5)
			{
				directclick = false;
			}
		}
		else
		{
			
			sliderpos = sliderpage.transform.position;
			outspeed*=0.9f;
			sliderpos.x+=outspeed;
			if(sliderpos.x<minXLimit){sliderpos.x = minXLimit;}
			if(sliderpos.x>maxXLimit){sliderpos.x = maxXLimit;}
			
			sliderpage.transform.position = sliderpos;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			mousedown = false;			
			
			if(directclick)
			{
				print("clicked"+clickedon);
				for(int i=1;i<totalButtons+1;i++)
				{
					if(clickedon=="Button"+i)
					{
						print ("do work of "+clickedon);
						break;
					}
				}	
				
				
			}
			directclick = false;
			clickedon="none";			
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// Presses outside the 0.1 to 0.6 band of screen height leave mousedown false, so they
			// never scroll.
			float pressY = Input.mousePosition.y/Screen.height;
			if(pressY>0.1f && pressY<0.6f)
			{
				mousedown = true;
				inix = Input.mousePosition.x;				
			}
		}		
	}

	public void setDownloadedItems(){
			print ("setDownloadedItem="+PlayerPrefs.GetString("ulevelss"));
			// A stored string of two characters or fewer counts as no levels. "a_b" splits into
			// two names, so a level name can't contain '_'.
			if(PlayerPrefs.GetString("ulevelss").Length>2){
				allDownloadedItes = PlayerPrefs.GetString("ulevelss").Split('_');	
			}else{
				allDownloadedItes = new string[0];
			}
			print(totalButtons+"fff");
			// The scroll limit follows the number of levels in the list.
			minXLimit = -0.17f*allDownloadedItes.Length;
			totalButtons = allDownloadedItes.Length;
			iconArray = new GameObject[totalButtons];
			// levelsDownloaded is cleared in Start, so icons are built once per load of this
			// object. Later calls still replace totalButtons, minXLimit and iconArray, the last
			// with a fresh empty array, before returning.
			if(levelsDownloaded){
				return;
			}else{
				levelsDownloaded=true;
			for (int i=0;i<totalButtons;i++)
			{
				iconArray[i] = Instantiate(refObj);
				
				// Icons sit 0.17 apart from x = 0. With 10 entries the last one is at 1.53, and
				// minXLimit is -1.7.
				iconArray[i].transform.position = new Vector3(i*0.17f,0.15f,0.1f);
				
				iconArray[i].transform.parent = sliderpage.transform;
				
				iconArray[i].name = ("Button"+i);
				
				iconArray[i].GetComponent<prevDonloaded>().levelName = allDownloadedItes[i];
				print("skybox=="+PlayerPrefs.GetInt(allDownloadedItes[i]+"skyboxnumber"));
				// The saved "<level>skyboxnumber" int indexes aa; a level with no saved number
				// reads 0.
				iconArray[i].GetComponent<prevDonloaded>().myLvlGui.texture = aa[PlayerPrefs.GetInt(allDownloadedItes[i]+"skyboxnumber")];
			}
			}
	}
}
