/*
 * Each time this object is enabled, asks ShopInventory to show information for the configured item
 * type.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemInformation : MonoBehaviour
{
    public InventoryType _OpenItemInfo;
 

    void Awake()
    {
       
       
    }

    public void OnEnable()
    {
        ShopInventory.Instance.GetInformation(_OpenItemInfo);
       
    }
}
