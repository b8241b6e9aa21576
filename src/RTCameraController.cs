/*
 * Pans Camera.main by mouse or finger drag with inertia and keeps it at or above the XLimit and
 * YLimit minimums. A drag moves the camera against the pointer; on release the last frame's motion
 * continues and fades. The cameraSliderOnn setter turns panning on or off and clears the drag
 * state, and me gives other scripts this instance. Panning sideways also advances one tutorial
 * step.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class RTCameraController : MonoBehaviour 
{
	private bool mouseDown;
	private float initx;	// for slider
	private float currentx;
	private float currenty;	// for slider
	private float inity;	// for slider
	private float xdiff;
	private float ydiff;
	private float XoutSpeed;
	private float YoutSpeed;
	private bool  cameraSliderOn = true;

	public static RTCameraController me;

    /// <summary>
    /// Zeroing the speeds and moving the drag base to the current pointer stops a leftover glide or
    /// a jump on the next drag.
    /// </summary>
    public bool cameraSliderOnn
    {
        set
        {
            this.XoutSpeed = this.YoutSpeed = 0.0f;
            this.xdiff = this.ydiff = 0.0f;
            this.initx = this.inity = 0.0f;
            initx = currentx = Input.mousePosition.x;
            inity = currenty = Input.mousePosition.y;
            this.cameraSliderOn = value;
        }
    }

	/// <summary>
	/// Both limits are minimums; the camera may go above them but not below.
	/// </summary>
	public float YLimit = -10.0f;	// z as y on 2d
	public float XLimit;
	
	/// <summary>
	/// World units per pixel: a 100-pixel drag moves the camera 3 units.
	/// </summary>
	float moveOffset = 0.03f;

	// Zoom speed modifier (tweak this to adjust zoom sensitivity)
	private Camera camera;
	public float perspectiveZoomSpeed = 0.5f;
	public float orthoZoomSpeed = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		me = this;
	}
	/// <summary>
	/// Runs 1 second after the tutorial step advances, so HelpCount already points to the next
	/// texture.
	/// </summary>
	void swipedit()
	{
		TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
		print (TutorialCheck.HelpCount + " count num");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (cameraSliderOn) 
		{

			// A drag can start only outside test mode and while not paused.
			if ( Input.GetMouseButtonDown(0) && !MainView.nowinTestMode && !Editortarget.ispaused )	// for slider
			{
				mouseDown = true;
				initx = Input.mousePosition.x;
				inity = Input.mousePosition.y;
				
			}

			if(Input.GetMouseButtonUp(0))
			{
				// The last frame's pixel motion, times 0.03, becomes the glide speed after
				// release.
				XoutSpeed	= xdiff * moveOffset;	// for fiction less sliding on canvas
				YoutSpeed	= ydiff * moveOffset;	// for fiction less sliding on canvas
				mouseDown	= false;
				
			}
			
			if (mouseDown) 
			{
				currentx = Input.mousePosition.x;
				currenty = Input.mousePosition.y;
				// The base moves to the current pointer each frame, so xdiff and ydiff are motion
				// since the last frame.
				xdiff = currentx - initx;
				ydiff = currenty - inity;

				initx = currentx;
				inity = currenty;					// for slider

				// In the left 10% of the screen, or while either list is open, this frame's motion
				// is dropped; the base has already moved, so it is not applied later.
				if (initx < Screen.width * 0.1f || InventoryList.isOpen || ThemesList.isOpen ) 
					return;
				
				// For example, camera x 5 and xdiff 100 give 2: the camera moves if that is above
				// XLimit, otherwise it snaps to XLimit.
				float nextPosX = Camera.main.transform.position.x  - xdiff * moveOffset;
				
				if(nextPosX > XLimit)
				{
					Camera.main.transform.position -= new Vector3(xdiff * moveOffset, 0.0f, 0.0f);
					// In tutorial step 3, the first sideways pan shows the help arrow and moves
					// the tutorial on.
					if(TutorialCheck.inTutorialMoode && TutorialCheck.HelpCount==3)
					{
						TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().enabled=true;
						TutorialCheck.mee.helpArrow.gameObject.transform.position=new Vector3(0.27f,0.71f,0);
						TutorialCheck.HelpCount++;
						Invoke("swipedit",1f);
					}
					
					
				}
				else
				{
					Camera.main.transform.position = new Vector3(XLimit, Camera.main.transform.position.y, Camera.main.transform.position.z);
				}
				
				float nextPosY = Camera.main.transform.position.y - ydiff * moveOffset;
				
				if( nextPosY > YLimit )
				{
					Camera.main.transform.position  -= new Vector3(0.0f, ydiff * moveOffset, 0.0f);
				}
				
				else
				{
					Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, YLimit, Camera.main.transform.position.z);
				}
			}
			else 
			{
				
				if (initx < Screen.width * 0.1f || InventoryList.isOpen || ThemesList.isOpen )   
					return;
				
				// The glide speed falls by 10% each frame, so 3 becomes 2.7 and then 2.43, and is
				// under a tenth of its start after 22 frames.
				Camera.main.transform.position -= new Vector3(XoutSpeed, 0.0f, 0.0f);	// for moving by finger, by fiction
				XoutSpeed	*= 0.9f;												// for moving by finger, by fiction
				
				Camera.main.transform.position  -= new Vector3(0.0f, YoutSpeed, 0.0f);	// for moving by finger, by fiction
				YoutSpeed 	*= 0.9f;												// for moving by finger, by fiction
				
				// The Y limit is skipped in test mode and the X limit is always kept; hitting a
				// limit stops the glide on that axis.
				if(Camera.main.transform.position.y < YLimit && !MainView.nowinTestMode)
				{
					Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, YLimit, Camera.main.transform.position.z);
					YoutSpeed = 0.0f;
				}
				
				if (Camera.main.transform.position.x < XLimit ) 
				{
					Camera.main.transform.position = new Vector3(XLimit, Camera.main.transform.position.y, Camera.main.transform.position.z);
					XoutSpeed = 0.0f;
				}
			}
		}
	}
	

}
