/*
 * Creates editor objects chosen from the inventory. creatObject places the new object on the mouse
 * ray and filters the choice during the tutorial. It loads every prefab under Resources/OBJECTS
 * whose name contains the requested name and passes each one to ApplyRtController. That method
 * registers the object in the MainView and RTController lists and makes it the selected object.
 */
using UnityEngine;
using System;
using System.Linq;

public class Inventory : MonoBehaviour
{
    public Sprite[] ObjImages = new Sprite[30];

    int totalObjs;
    /// <summary>
    /// World point of the last click, shared with ApplyRtController.
    /// </summary>
    public static Vector2 point;
    Ray raay;
    GameObject scenario1, scenario2;
    private Transform bikeBody;
    public static GameObject conformationPage;
    private GameObject inv_Object;
    private GameObject rtc;
    public static bool IsTestingModeEnabled = false;
    void Start()
    {
        conformationPage = GameObject.Find("conformationPage");

        scenario1 = GameObject.Find("scenario");
        scenario2 = GameObject.Find("scenario2");
	
	}
	
    public void creatObject(string name)
    {
        GameObject.Find("Soundmanager").SendMessage("Checksound", 4);

        raay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Point 28 units along the ray from the mouse; only its x and y are used later.
        point = raay.origin + raay.direction * 28;
        print("Obj to create :: " + name);

        rtc = GameObject.Find("RTControllers");
        // In the tutorial only the expected object for the current step is accepted:
        // ObjecttoSelect[0] at HelpCount 0, [1] at 4 and [2] at 7. The first two steps advance
        // HelpCount and swap the popup texture; the third changes the visible plane and the arrow
        // without advancing.
        if (TutorialCheck.inTutorialMoode)
        {
            if (TutorialCheck.HelpCount == 0 && TutorialCheck.ObjecttoSelect[0] == name)
            {
                name = TutorialCheck.ObjecttoSelect[0];
                TutorialCheck.HelpCount++;
                TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
                TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().enabled = true;
                TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.542f, 0.62f, 0);
                TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection[2];
                foreach (Transform child in GameObject.Find("Playarecontrols").transform)
                {
                    child.GetComponent<GUITexture>().enabled = false;
                }

            }
            else if (TutorialCheck.HelpCount == 4 && TutorialCheck.ObjecttoSelect[1] == name)
            {
                TutorialCheck.mee.helpArrow.enabled = true;
                TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.87f, 0.3f, 0);
                name = TutorialCheck.ObjecttoSelect[1];
                TutorialCheck.mee.planess[0].SetActive(false);
                TutorialCheck.mee.planess[1].SetActive(true);
                TutorialCheck.HelpCount++;
                TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
                foreach (Transform child in GameObject.Find("Playarecontrols").transform)
                {
                    child.GetComponent<GUITexture>().enabled = false;
                }
            }
            else if (TutorialCheck.HelpCount == 7 && TutorialCheck.ObjecttoSelect[2] == name)
            {


                TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection[1];
                TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.6f, 0.5f, 0);
                name = TutorialCheck.ObjecttoSelect[2];
                TutorialCheck.mee.planess[1].SetActive(false);
                TutorialCheck.mee.planess[2].SetActive(true);
                foreach (Transform child in GameObject.Find("Playarecontrols").transform)
                {
                    child.GetComponent<GUITexture>().enabled = false;
                }
            }
            else
            {
                // No entry of objectNames contains "wrongselection", so the loop below creates
                // nothing.
                name = "wrongselection";
            }
        }
        else
        {
            foreach (Transform child in GameObject.Find("Playarecontrols").transform)
            {
                child.GetComponent<GUITexture>().enabled = false;
            }
        }


        // Matching is by substring, so "Ramp1" creates only Ramp1, while "Bridge" would create
        // Bridge1, Bridge2 and Bridge3, with the last one ending up selected.
        for (int i = 0; i < InventoryList.objectNames.Length; i++)
        {
            if (InventoryList.objectNames[i].Contains(name))
            {
                inv_Object = Instantiate(Resources.Load("OBJECTS/" + InventoryList.objectNames[i])) as GameObject;

                ApplyRtController(inv_Object, name);
            }
        }
    }
    /// <summary>
    /// The object takes the requested name rather than the prefab name, sits at point with z forced
    /// to 0, and is tagged Inventory. The RT controllers are moved onto it, and it becomes both
    /// highlighted and selected.
    /// </summary>
    void ApplyRtController(GameObject inv_Object, String _name)
    {
        inv_Object.name = _name;
        inv_Object.transform.position = new Vector3(point.x, point.y, 0f);
        inv_Object.tag = "Inventory";

        MainView.allobjs.Add(inv_Object);
        rtc.transform.position = inv_Object.transform.position;
        RTController.InventortList.Add(inv_Object);
        RTController.highLightedObject = RTController.selectedObject = inv_Object;
    }

}
