/*
 * Horizontal drag strip for locally created levels. Update moves this object's transform by the
 * pointer's x change times 0.001, clamped to [minXLimit, maxXLimit], with 0.9 momentum decay after
 * release. setCreatedItems splits the "createulevels" PlayerPrefs string on '_'. On its first call
 * after Start, it instantiates one refObj per name and fills its prevCreated component from that
 * name's "uname", "skyboxnumber" and "ispublished" keys. It also switches the tile's buttons by
 * publish state.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class SlidercreatelvlControlHorizontal : MonoBehaviour {
	public static bool createlvledit;
	
	private string clickedon = string.Empty;
	public GameObject sliderpager;
	private bool mousedown;
	private float inix,finx;
	private float diff;
	private Vector3 sliderpos;
	
	private float outspeed=0;
	private bool directclick;
	private int totalButtons = 5;
	private float minXLimit = -1.2f;
	public Texture[] aa;
	
	public static SlidercreatelvlControlHorizontal mee;
	
	GameObject[] iconArray;
	public GameObject refObj;
	/// <summary>
	/// maxXLimit is not assigned in this class, so the right-hand clamp stays at 0.
	/// </summary>
	private float maxXLimit;
	
	
	public static bool[] locks = new bool[]{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	void Start () {
		mee = this;
		Input.multiTouchEnabled = false;
		levelsCreated = false;
	}
	string[] allCreatedItes;
	public static bool levelsCreated;
	void Update () {
		if(mousedown)
		{
			finx = Input.mousePosition.x;
			diff = finx-inix;
			inix = finx;
			outspeed = diff*0.001f;
			// Drag steps read and write this object's own transform.
			sliderpos = transform.position;
			sliderpos.x = sliderpos.x + outspeed;
			if(sliderpos.x<minXLimit){sliderpos.x = minXLimit;}
			if(sliderpos.x>maxXLimit){sliderpos.x = maxXLimit;}
			
			transform.position = sliderpos;
			
			if(diff>5||diff<-5)
			{
				directclick = false;
			}
		}
		else
		{
			
			sliderpos = sliderpager.transform.position;
			outspeed*=0.9f;
			sliderpos.x+=outspeed;
			if(sliderpos.x<minXLimit){sliderpos.x = minXLimit;}
			if(sliderpos.x>maxXLimit){sliderpos.x = maxXLimit;}
			
			transform.position = sliderpos;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			mousedown = false;			
			
			if(directclick)
			{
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
			// Only presses between 10% and 60% of screen height start a drag.
			float pressY = Input.mousePosition.y/Screen.height;
			if(pressY>0.1f && pressY<0.6f)
			{
				mousedown = true;
				inix = Input.mousePosition.x;	
				print("mousePosition::y value is::"+Input.mousePosition.y/Screen.height);
			}
		}		
	}
	
	
	// create local tiles related stuff as called from local levels


	
	public void setCreatedItems(){
		print ("mirono allcreatedlevels="+PlayerPrefs.GetString("createulevels"));
			// A stored value of two characters or fewer means no created levels.
			if(PlayerPrefs.GetString("createulevels").Length>2){
				allCreatedItes = PlayerPrefs.GetString("createulevels").Split('_');	
			}else{
				allCreatedItes = new string[0];
			}
			totalButtons = allCreatedItes.Length;
			print(totalButtons+"totalButtons----");
			
			
			iconArray = new GameObject[totalButtons];
			print(allCreatedItes.Length+"levels");
			// With 6 levels this gives −1.02 + 0.5 = −0.52, so the strip scrolls 0.52 further left
			// than the bare tile span.
			minXLimit = -0.17f*totalButtons+0.5f;
			
			// levelsCreated is cleared in Start, so tiles are built once per load. Repeat calls
			// still reset totalButtons, iconArray and minXLimit before returning.
			if(levelsCreated){
				return;
			}else{
				levelsCreated=true;
			for (int i=0;i<totalButtons;i++)
			{
				iconArray[i] = Instantiate(refObj);
				
				// Tiles start at x = −0.15 and step 0.17, at y 0.568, placed in world space before
				// parenting.
				iconArray[i].transform.position = new Vector3(i*0.17f-0.15f ,0.568f,0.1f);
				
				iconArray[i].transform.parent = sliderpager.transform;
				
				iconArray[i].name = ("Button"+i);
				
				iconArray[i].GetComponent<prevCreated>().levelName = allCreatedItes[i];
				iconArray[i].GetComponent<prevCreated>().NameStringUname = PlayerPrefs.GetString(allCreatedItes[i]+"uname");
				print("previous created unames = "+allCreatedItes[i]+"uname"+" ="+PlayerPrefs.GetString(allCreatedItes[i]+"uname"));
				print (PlayerPrefs.GetInt (allCreatedItes [i] + "skyboxnumber") +" ispublished data="+allCreatedItes[i]+"ispublished");
				iconArray[i].GetComponent<prevCreated>().createlvlGui.texture = aa[PlayerPrefs.GetInt(allCreatedItes[i]+"skyboxnumber")];
				// Only the exact string "true" counts as published. Published tiles show the
				// published marker, play and share buttons and hide edit; other tiles get the
				// reverse.
				if(PlayerPrefs.GetString(allCreatedItes[i]+"ispublished") == "true"){
					print("yes mirono ispublished true..");
					// createlvledit is one static flag set per tile, so after the loop it reflects
					// only the last level.
					createlvledit = false;
					iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(false);
					iconArray[i].GetComponent<prevCreated>().published.SetActive(true);
					iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(true);
					iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(true);
				}else{
					print("no mirono ispublished not true..");
					createlvledit = true;
					iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(true);
					iconArray[i].GetComponent<prevCreated>().published.SetActive(false);  
					iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(false);
					iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(false);
				}
			}
			}
	}
}
