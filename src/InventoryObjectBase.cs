/*
 * Acts as a category button in the inventory list. Opening it records its name as the object to
 * create, drops the sub-type panel from half a screen width above to 0.18 screen widths below the
 * button, and loads that category's sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryObjectBase : MonoBehaviour
{
    public string objectName;

    public GameObject InvSubObjList;

    public InventoryObjTypeList InvObjTypeListRef;

    public int id;
    void Start()
    {
    }
    
    public void OpenSubTypes()
    {
        InventoryList.objectNameToCreate = objectName;
        iTween.Stop(InvSubObjList);
        InvSubObjList.transform.position = transform.position-Vector3.down*Screen.width*0.5f;
        
        iTween.MoveTo(InvSubObjList,iTween.Hash("position",transform.position+Vector3.down*(Screen.width*0.18f),"time",0.5f));
        StartCoroutine(InvObjTypeListRef.AssignTextures(id));
    }

    public void selectObjectName()
    {
        InventoryList.objectNameToCreate = objectName;
    }

    public void CloseSubTypes()
    {
        InvSubObjList.transform.position = transform.position + Vector3.up*(Screen.width* 0.5f);
        
    }


}
