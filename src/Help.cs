/*
 * Runs a one-time timed tutorial for the four on-screen controls. On the first Start in a session
 * the static helpshown flag is still false. The buttons are then made transparent, ShowIngameHelp
 * starts fading them in and out one by one a second later, and the whole object is switched off at
 * 8 s. On any later Start the object hides at once and asks ScoreIngame to reset its timer after
 * 0.1 s.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	public Transform leftlean,rightlean,forwardbtn,backwardbtn;
	public static bool helpshown;
	/// <summary>
	/// Set in Start so other code can reach the most recently started instance.
	/// </summary>
	public static Help obj=null;
	bool showtarget_kk;
	private Color clr;
	// Use this for initialization
	void Start () 
	{
		obj=this;
		showtarget_kk=false;
		if(helpshown==false)
		{

			DeActivate();
			Invoke("ShowIngameHelp",1);
			Invoke("FullDeactivate",8);
			helpshown=true;
		}
		else
		{
			gameObject.SetActive(false);
			print("calling from else");
			Invoke("callresettime",0.1f);
			
		}
	}
	void callresettime()
	{
		ScoreIngame.obj.ResetTimer();
	}
	void FullDeactivate()
	{
		transform.gameObject.SetActive(false);
	}
	void Activate()
	{
		transform.gameObject.SetActive(true);
	}
	void DeActivate()
	{
		// Zeroes the alpha of each button and of every child sprite so the fades in ShowIngameHelp
		// start from invisible; every child of the four buttons must carry a SpriteRenderer.
		clr = rightlean.GetComponent<Renderer>().material.color;
		clr.a =0;
		rightlean.GetComponent<Renderer>().material.color =clr;
		foreach(Transform child in rightlean)
		{
			clr = child.GetComponent<SpriteRenderer>().material.color;
			clr.a =0;
			child.GetComponent<SpriteRenderer>().material.color =clr;
		}
		clr = forwardbtn.GetComponent<Renderer>().material.color;
		clr.a =0;
		forwardbtn.GetComponent<Renderer>().material.color =clr;
		foreach(Transform child in forwardbtn)
		{
			clr = child.GetComponent<SpriteRenderer>().material.color;
			clr.a =0;
			child.GetComponent<SpriteRenderer>().material.color =clr;
		}
		clr = backwardbtn.GetComponent<Renderer>().material.color;
		clr.a =0;
		backwardbtn.GetComponent<Renderer>().material.color =clr;
		foreach(Transform child in backwardbtn)
		{
			clr = child.GetComponent<SpriteRenderer>().material.color;
			clr.a =0;
			child.GetComponent<SpriteRenderer>().material.color =clr;
		}
		clr = leftlean.GetComponent<Renderer>().material.color;
		clr.a =0;
		leftlean.GetComponent<Renderer>().material.color =clr;
		foreach(Transform child in leftlean)
		{
			clr = child.GetComponent<SpriteRenderer>().material.color;
			clr.a =0;
			child.GetComponent<SpriteRenderer>().material.color =clr;
		}
	}
	
	/// <summary>
	/// Each button fades in over 0.5 s and back out again, in the order forward (0.2 s), backward
	/// (2.5 s), left (4.2 s), right (5.5 s), with the delays counted from this call.
	/// </summary>
	public void ShowIngameHelp()
	{
		leftlean.gameObject.SetActive(true);
		rightlean.gameObject.SetActive(true);
		forwardbtn.gameObject.SetActive(true);
		backwardbtn.gameObject.SetActive(true);


		iTween.FadeTo(leftlean.gameObject, iTween.Hash("alpha",1, "time",0.5f,"delay",4.2f));
		iTween.FadeTo(leftlean.gameObject, iTween.Hash("alpha",0, "time",0.5f,"delay",5.5f));

		iTween.FadeTo(forwardbtn.gameObject, iTween.Hash("alpha",1, "time",0.5f,"delay",0.2f));
		iTween.FadeTo(forwardbtn.gameObject, iTween.Hash("alpha",0, "time",0.5f, "delay",2));

		iTween.FadeTo(backwardbtn.gameObject, iTween.Hash("alpha",1,"time",0.5f,"delay",2.5f));
		iTween.FadeTo(backwardbtn.gameObject, iTween.Hash("alpha",0,"time",0.5f,"delay",4));

		iTween.FadeTo(rightlean.gameObject, iTween.Hash("alpha",1, "time",0.5f,"delay",5.5f));
		iTween.FadeTo(rightlean.gameObject, iTween.Hash("alpha",0, "time",0.5f,"delay",6.7f));

	}
	
	/// <summary>
	/// Clicking the help hides it before the timed sequence ends.
	/// </summary>
	void OnMouseDown()
	{
		gameObject.SetActive(false);
		showtarget_kk=true;
		print("calling from mousedown");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
