/*
 * Serializable record for an inventory item: its ID, icon name, name key and display name.
 */
using UnityEngine;


[System.Serializable]
public class Item {
    //物品编号
    public int ID;
    //图片名称
    public string Icon;
    public string nameKey;
    //物品名称
    public string itemName;
}
