/*
 * Runs the sliding inventory menu. Start clones the template item image and fills each clone with
 * a sprite, name and id a second later. It also subscribes to theme and mode events so the menu
 * closes when themes or testing open. ShowInventoryList toggles the menu by sliding the list and
 * its button down or up and raising the open or close event. Every mouse press starts
 * createSelectedObject, which spawns the chosen object through Inventory once one has been
 * selected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class InventoryList : MonoBehaviour 
{

    public static InventoryList mee;

    public Image gob;
    public List<Image> items;
    public Inventory inventoryScript;
    public GameObject ListObject, ListButton, ObjectHintText ;

    public delegate void isInventoryOpen();
    public delegate void isInventoryClose();

    public static event isInventoryOpen isInventoryOpenEvent;
    public static event isInventoryClose isInventoryCloseEvent;

    private int _clicks;
    private int slideValue = 160;

    /// <summary>
    /// An index here matches the sprite index in Inventory.ObjImages and the id given to each item.
    /// </summary>
    public static string[]
      objectNames = { "Bag1","Bomb1","Bridge1","Bridge2","Bridge3","Circle1","Circle2","Container1","Container2","LinetPath1","LinetPath2","LinetPath3",
                      "LinetPath4","LinetPath5","LinetPath6","MetalBox1","Pipe1","Pipe2","PipeLine1","Ramp1","Ramp2","Ramp3","Ramp4","Ramp5","Ramp6",
                      "Ramp7","Ramp8","Ramp9","AnimType1","AnimType2","AnimType3","AnimType4","AnimType5","SavePoint","Steps1","Steps2","Steps3",
                      "Tyre1","Tyre2","Wheel1","Wheel2","Chain1","WoodenBox1","Trunk1"};
  
      public static bool isOpen = false; 

    public static string objectNameToCreate = string.Empty;

    void Start()
    {
        mee = this;
        isOpen = false; // the menu starts closed
        // Only Length - 1 copies are made while AssignTextures indexes items up to
        // objectNames.Length, so items must already hold one entry before these are added.
        for (int i = 0; i < objectNames.Length-1; i++)
        {
            Image copy = Instantiate(gob);
            copy.transform.SetParent(gob.transform.parent);
            copy.name = gob.name + i;
            copy.transform.localScale = Vector3.one;

            items.Add(copy);
        }
        Invoke("AssignTextures",1f);

        // Each subscription here is removed again in OnDisable.
        ThemesList.isThemesOpenEvent += HideInventoryList;

        MainView.IsTestingModeEvent +=TestingOpened;
        MainView.IsEditorModeEvent += EditorOpened;
    }

    void OnDisable()
    {
        ThemesList.isThemesOpenEvent -= HideInventoryList;
        
        MainView.IsTestingModeEvent -=TestingOpened;
        MainView.IsEditorModeEvent -= EditorOpened;
    }

    void AssignTextures()
    {

        for (int i = 0; i < objectNames.Length; i++)
        {
            // ObjImages must have at least objectNames.Length entries.
            items[i].overrideSprite = inventoryScript.ObjImages[i];
            items[i].GetComponent<InventoryObjectBase>().objectName = objectNames[i];
            items[i].GetComponent<InventoryObjectBase>().id = i;
        }

        
    }

    public void ShowInventoryList()
    {
        if (!isOpen)
        {
            // Opening moves both down by slideValue (160) from their current local position over
            // 0.5 s, and closing moves them up by the same amount.
            iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition- Vector3.up*slideValue,"time",0.5f,"isLocal",true));
            iTween.MoveTo(ListButton,iTween.Hash("position",ListButton.transform.localPosition - Vector3.up*slideValue,"time",0.5f,"isLocal",true));

            if(isInventoryOpenEvent!=null)
                isInventoryOpenEvent();
            
            _clicks = 0;
            HideObjectHintText();
            // Opening clears any earlier selection, so an object is created only after one is
            // picked during this opening.
            InventoryObject.objectSelected = false;
        }
        else
        {
            iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition  + Vector3.up*slideValue,"time",0.5f,"isLocal",true));
            iTween.MoveTo(ListButton,iTween.Hash("position",ListButton.transform.localPosition  + Vector3.up*slideValue,"time",0.5f,"isLocal",true));

            InventoryObjTypeList.mee.HideInventorySubList();

            if(isInventoryCloseEvent!=null)
                isInventoryCloseEvent();
        }
         
        isOpen = !isOpen;
    }

    /// <summary>
    /// Unlike the toggle, this does nothing when the list is already closed, so repeated calls from
    /// several events do not slide it twice.
    /// </summary>
    void HideInventoryList()
    {
        if (isOpen)
        {
            iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition + Vector3.up *slideValue,"time",0.5f,"isLocal",true)); 
            iTween.MoveTo(ListButton,iTween.Hash("position",ListButton.transform.localPosition  + Vector3.up*slideValue,"time",0.5f,"isLocal",true));
            isOpen = false;
            HideObjectHintText();

            if(isInventoryCloseEvent!=null)
                isInventoryCloseEvent();
        }
    }

    void HideListButton()
    {
        ListButton.SetActive(false);
    }


    void TestingOpened()
    {
        HideInventoryList();
        // Waits 0.5 s, the length of the slide, before hiding the button.
        Invoke("HideListButton",0.5f);
    }

    void EditorOpened()
    {
        ListButton.SetActive(true);
    }




    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
                StartCoroutine(createSelectedObject());
        }
    }

    IEnumerator createSelectedObject()
    {
        // The position is read 0.1 s after the press rather than at the press itself.
        yield return new WaitForSeconds(.1f);
        // Input.mousePosition.y counts from the bottom. On a 1080-pixel screen a press counts when
        // below 864 (80%), and it closes the list when below 540 unless an object is pending.
        // Presses above 864 only close the sub list.
        if (Input.mousePosition.y < Screen.height / 1.25f)
        {
            _clicks++;

            if (InventoryObject.objectSelected && objectNameToCreate != string.Empty)
            {
                InventoryObjTypeList.mee.HideInventorySubList();
                RTCameraController.me.cameraSliderOnn = false;
                inventoryScript.creatObject(objectNameToCreate);
                ShowObjectHintText();
                InventoryObject.objectSelected = false;
                _clicks = 0;
            }
            else if (Input.mousePosition.y < Screen.height / 2f)
            {
                HideInventoryList();
                InventoryObjTypeList.mee.HideInventorySubList();
            }
        }
        else
        {
            InventoryObjTypeList.mee.HideInventorySubList();
            _clicks = 0;
        }
    }

    /// <summary>
    /// Flips the hint's visibility rather than always showing it.
    /// </summary>
    public void ShowObjectHintText()
    {
        bool visible = ObjectHintText.activeSelf;
        visible = !visible;
        ObjectHintText.SetActive(visible);
    }

    void HideObjectHintText()
    {
        ObjectHintText.SetActive(false);
    }

}
