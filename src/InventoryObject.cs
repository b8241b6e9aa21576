/*
 * Picking a sub type sets the static objectSelected flag, closes the sub panel, and toggles both
 * the inventory list and the hint text; InventoryList then creates the object on a later press.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryObject : MonoBehaviour
{

   public static bool objectSelected = false;


    public Inventory inventoryRef;
    public InventoryList inventoryListRef;
    public string objectName;
    public int objSubIndex;
    public InventoryObjectBase inventoryObjBaseRef;

    public void selectObject()
    {
        objectSelected = true;

        Debug.Log("objectSelected  " + objectSelected);
        inventoryObjBaseRef.CloseSubTypes();
        inventoryListRef.ShowInventoryList();


        inventoryListRef.ShowObjectHintText();

    }
}
