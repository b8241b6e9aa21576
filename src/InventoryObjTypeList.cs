/*
 * Manages the sub-type panel that appears under an inventory category. Start clones the template
 * image so the panel holds total items. AssignTextures fills them with one category's sprites
 * after a delay. HideInventorySubList parks the panel above this object whenever themes or testing
 * mode open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class InventoryObjTypeList : MonoBehaviour 
{

    public static InventoryObjTypeList mee=null;

    public Image gob;
    public GameObject ListObject;
    public static bool isOpen; 
    public List<Image> items;

    public INVObjTypes[] ObjImagesArr;


    [Serializable]
    public class INVObjTypes
    {
        public Sprite[] ObjImages;
    }

    private int total = 2
    , slideValue = 130;


    private string[]
        objectNames = {"BoxBiglThin","BoxSmallThin","Curve90","One4CircleSmall","One4Circle","Ramp","InsideCurve",
                        "SmallCone","HalfCircle","BoxAngle","BoxSmallThick","BoxBiglThick","HalfRamp","BigCone","CurveConeSmall",
                        "CurveConeLong","CircleRotater","circle","Booster","bomb"};

    void Start()
    {
        mee = this;
        // total is 2, so one copy is made; items must already hold the template for AssignTextures
        // to find two entries.
        for (int i = 0; i < total-1; i++)
        {
            Image copy = Instantiate(gob);
            copy.transform.parent = gob.transform.parent;
            copy.name = gob.name + i;
            copy.transform.localScale = Vector3.one;

            items.Add(copy);
        }
        ThemesList.isThemesOpenEvent +=HideInventorySubList;

        MainView.IsTestingModeEvent +=TestingOpened;
        MainView.IsEditorModeEvent += EditorOpened;


    }


    void OnDisable()
    {
        ThemesList.isThemesOpenEvent -=HideInventorySubList;

        MainView.IsTestingModeEvent -=TestingOpened;
        MainView.IsEditorModeEvent -= EditorOpened;
    }

    
    public IEnumerator AssignTextures(int _index,float delay=.2f)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log("assignTextures to sub types of objects");
        for (int i = 0; i < total; i++)
        {
            // Sprites come from ObjImagesArr[_index], but names come from the first total entries
            // of objectNames whatever _index is.
            items[i].overrideSprite = ObjImagesArr[_index].ObjImages[i];
            items[i].GetComponent<InventoryObject>().objectName = objectNames[i];
            items[i].GetComponent<InventoryObject>().objSubIndex = i;
        }
    }
    

    public void HideInventorySubList()
    {
        // Parks the panel Screen.height units above this object instead of deactivating it.
        ListObject.transform.position = transform.position + Vector3.up*Screen.height;
        isOpen = false;
    }

    void TestingOpened()
    {
        HideInventorySubList();
    }

    void EditorOpened()
    {

    }
}
