/*
 * Builds the item list once in Awake from a text resource. GetItem then looks an item up by ID and
 * returns the first match.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Items read from Resources/Items.txt, one a line: ID,Icon,nameKey,itemName.
/// </summary>
public class ItemManager : MonoBehaviour
{
    public static ItemManager _instance;

    public List<Item> Items = new List<Item>();

    void Awake()
    {
        _instance = this;
        foreach (string line in Resources.Load<TextAsset>("Items").text.Split('\n'))
        {
            string[] parts = line.Trim().Split(',');
            // A blank line, or one with a stray comma, is skipped; a non-numeric ID still throws
            // in int.Parse.
            if (parts.Length == 4)
            {
                Items.Add(new Item { ID = int.Parse(parts[0]), Icon = parts[1], nameKey = parts[2], itemName = parts[3] });
            }
        }
    }

    public Item GetItem(int id)
    {
        return Items.Find(item => item.ID == id);
    }
}
