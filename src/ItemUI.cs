/*
 * Displays one inventory item: SetId fetches its data from ItemManager and loads its sprite from
 * Resources/Sprites by the item's Icon name.
 */
using UnityEngine;
using UnityEngine.UI;


public class ItemUI : MonoBehaviour
{

    public Item item;
    public int id;
    Image image;
    Image ItemImage
    {
        get
        {
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            return image;

        }
    }

    public void SetId(int id)
    {
        this.item = ItemManager._instance.GetItem(id);
        this.id = id;
        ItemImage.sprite = Resources.Load<Sprite>("Sprites/" + item.Icon);
    }

    public void ShowOutLine()
    {
        // Reads the cached field, which is filled only once ItemImage has been used, as SetId
        // does.
        image.color = new Color(0.2f,0.2f,0.2f,1);
    }

    public void HideOutLine()
    {
        image.color = Color.white;
    }
}
