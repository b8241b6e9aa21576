/*
 * Update scrolls sliderpage on y from pointer movement, with the same 5-pixel drag test, clamp and
 * 0.9 momentum decay as the horizontal sliders. Start fixes totalButtons at 100 and derives
 * maxXLimit from it. It builds tiles at once only when the shared AllUserLevelsList already holds
 * more than one entry. It shows "Data not available" in the DataErrorText object when there is no
 * network. createTiles is the rebuild entry point: it schedules posDelay and Create through Invoke
 * around a direct clearTiles call.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Vertical swipe list of level tiles. With rows of 1 it builds numbered tiles, otherwise tiles
/// from the online user level list starting at index startIndex.
/// </summary>
public class SliderControlVertical : MonoBehaviour {
	
	
	public static SliderControlVertical mee;
	private string clickedon = string.Empty;
	
	
	
	public GameObject sliderpage;
	private bool mousedown;
	private float inix,finx;
	private float diff;
	private Vector3 sliderpos;
	
	private float outspeed=0;
	private bool directclick;
	private int totalButtons = 2;
	
	
	public int rows=1;
	private float yDeff=-0.09f;
	private float TileVerticalCreationStart = 0.67f;
	
	GameObject[] iconArray;

	public GameObject refObj;
	private float maxXLimit = 0.4f;
	public GUIText dataErrorText; 
	
	public static bool[] locks = new bool[]{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	void Start () {
		mee = this;
		totalButtons = (100) ; 
					print (totalButtons + "totalButtons");
					// -yDeff is 0.09, so this is 100 × 0.09 − 5 × 0.09 = 8.55 above minXLimit.
					// That is the span of 95 tile rows. minXLimit is a public field and must be
					// set before Start reads it here.
					maxXLimit = totalButtons*-yDeff + minXLimit - 5*-yDeff ;
		Input.multiTouchEnabled = false ; 	
					
		iconArray = new GameObject[totalButtons];
		
		// With one entry or none, no tiles are built here. Otherwise tiles start from list index
		// 1.
		if(MironoJsonListParser.AllUserLevelsList.Count>1){
			createTiles(1);
		}else{
			print("mirono list data not yet ready...");
		}
	
		dataErrorText = GameObject.Find("DataErrorText").GetComponent<GUIText>();
		dataErrorText.fontSize = Screen.width /40;
		dataErrorText.text = string.Empty;
		
		print("NetworkReachability.NotReachable"+NetworkReachability.NotReachable);
		
		if(Application.internetReachability == NetworkReachability.NotReachable){
			dataErrorText.text = "Data not available";		//Internet error message to be on screen
		}
	}
	
	/// <summary>
	/// firstIndex is the AllUserLevelsList index shown on the first tile in the multi-row layout.
	/// </summary>
	public void createTiles(int firstIndex){
		// Order matters: the page resets after 0.1 s, old tiles are destroyed now, and new ones
		// appear after 0.5 s, so Create sees startIndex already set.
		Invoke("posDelay",0.1f);
			startIndex = firstIndex;
			clearTiles();
			Invoke("Create",0.5f);
		
		print("createTiles..");
	}
	private void Create(){
		if(rows==1){ // for practice levels
			// Builds totalButtons − 1 tiles (99 with the Start value), labelled 1 upward from y =
			// 2 and stepping 0.09 down. This path ignores startIndex and the level list.
			for (int i=0;i<totalButtons-1 ;i++)
			{
				iconArray[i] = Instantiate(refObj);
				
				iconArray[i].transform.position = new Vector3(0.3f ,2f+ i*yDeff,0.1f);
				
				iconArray[i].transform.parent = sliderpage.transform;
				
				iconArray[i].name = ("Button"+i);
				iconArray[i].GetComponent<Tile>().srNoTxt.text =  (i+1).ToString();
			}
		}else{
			for ( int i=0;i<totalButtons;i++)
			{	
				// Stops at the end of the list. If fewer than five tiles were made, the error text
				// stays on screen.
				if(MironoJsonListParser.AllUserLevelsList.Count<=startIndex+i){
					print("mirono stopping loop and returned..");
					if (i<5){
						dataErrorText.text = "Data not available"; //If the user does not have internet connection in his browser					
					}
					break;
					
				}
				iconArray[i] = Instantiate(refObj);
				// Every rows-th tile goes to the right column at x 0.47, one yDeff step up. With
				// rows = 2, tiles 0 and 1 share y 0.67 at x 0.05 and 0.47, and tiles 2 and 3 share
				// y 0.49.
				if((i+1)%rows==0){ // so many tiles on verticle line
					iconArray[i].transform.position = new Vector3(0.47f
						,TileVerticalCreationStart + (i-1)*yDeff,0.1f);	 
				}else{
							iconArray[i].transform.position = new Vector3(0.05f
						,TileVerticalCreationStart + i*yDeff,0.1f);
				}
				
				iconArray[i].transform.parent = sliderpage.transform;
				// Names and labels use i + startIndex, so they match the list index of the entry
				// sent to the tile.
				iconArray[i].name = ("Button"+(i+startIndex));
				iconArray[i].GetComponent<Tile>().srNoTxt.text =  (i+startIndex).ToString();
				
				// SendMessage hands the list entry to a TimeMsg method on the new tile's
				// components.
				iconArray[i].SendMessage("TimeMsg",MironoJsonListParser.AllUserLevelsList[i+startIndex]);
				
				dataErrorText.text = string.Empty;
			}
		}
		
	}
	
	public void clearTiles(){
		// Runs only when this transform has at least one child, then walks all totalButtons slots
		// of iconArray.
		if(transform.childCount>=1){
			for ( int i=0;i<totalButtons;i++)
			{
				Destroy(iconArray[i]);
			}
		}
	}
	
	int startIndex;
	public float minXLimit;
	/// <summary>
	/// Snaps this object to y = minXLimit and z = 10, the lowest y the scroll clamp allows.
	/// </summary>
	private void posDelay(){
		transform.position = new Vector3(0,minXLimit,10) ;
		}
	void Update () {
		if(mousedown)
		{	
			// Worked example: a 30-pixel upward move in one frame shifts the page up 0.03.
			finx = Input.mousePosition.y;
			diff = finx-inix;
			inix = finx;
			outspeed = diff*0.001f;
			sliderpos = sliderpage.transform.position;
			sliderpos.y = sliderpos.y + outspeed;
			if(sliderpos.y<minXLimit){sliderpos.y = minXLimit;}
			if(sliderpos.y>maxXLimit){sliderpos.y = maxXLimit;}
			
			sliderpage.transform.position = sliderpos;
			
			if(diff>5||diff<-5)
			{
				directclick = false;
			}
		}
		else
		{
			
			sliderpos = sliderpage.transform.position;
			outspeed*=0.9f;
			sliderpos.y+=outspeed;
			if(sliderpos.y<minXLimit){sliderpos.y = minXLimit;}
			if(sliderpos.y>maxXLimit){sliderpos.y = maxXLimit;}
			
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
			// Both coordinates are divided by Screen.width. On a 1920×1080 screen, a press at y =
			// 540 gives 0.28, inside the 0.1 to 0.43 band.
			float pressX = Input.mousePosition.x/Screen.width;
			float pressY = Input.mousePosition.y/Screen.width;
			if(pressX>0.09f && pressX<0.89f )
			if(pressY < 0.43 && pressY > 0.1)
			{
				mousedown = true;
				inix = Input.mousePosition.y;				
			}
		}		
	}
}
