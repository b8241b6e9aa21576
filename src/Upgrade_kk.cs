/*
 * Scales the thumbnail for a 1-based item number to 1.5 and every other entry of bikes back to 1;
 * Start stores the instance in obj for callers such as UpgradeController_BM.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;


public class Upgrade_kk : MonoBehaviour {
	public GameObject[] bikes;
	public static Upgrade_kk obj;
	void Start () {
		obj = this;
	}

	public void showSelected(int bikenum)
	{
		print(bikes.Length+"=kkkk=length=selected imgggg"+bikenum);

		for (int i = 0; i <= (bikes.Length - 1); i++) 
		{ 
			if (i == (bikenum - 1)) {
				bikes [i].gameObject.GetComponent<RectTransform>().localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			} else
			{
				bikes [i].gameObject.GetComponent<RectTransform>().localScale = new Vector3 (1f, 1f, 1f);
			}
		} 
	}
}
