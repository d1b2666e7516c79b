/*
 * Holds the player's inventory as a list of ItemUI clones under ItemBg and shows only curItem,
 * while the others stay inactive. The top and bottom buttons cycle curItem with wrap-around.
 * EquipItem toggles isClick, and triggers call UserItem or UserAndDestory to test whether the
 * selected item has a given id. The id list is stored in PlayerPrefs under "Itemlist" after each
 * gain or removal and on pause or quit, and Start rebuilds it when GameManager.save is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Knapsack : MonoBehaviour
{
    Transform itemBg;
    ItemUI curItem;
    List<ItemUI> itemList = new List<ItemUI>();

    public GameObject itemUIPrefab;

    /// <summary>
    /// True while curItem is selected; only EquipItem sets it, and any change of current item
    /// clears it.
    /// </summary>
    bool isClick;

    Text nameText;

    public static Knapsack Instance;

    Color textColor;

    /// <summary>
    /// Set at the end of Start, so pause events before that point do not save.
    /// </summary>
    bool isStart;

    void Awake()
    {
        Instance = this;
        itemBg = transform.Find("ItemBg");
        nameText = transform.Find("NameText").GetComponent<Text>();
        textColor = nameText.color;
    }


    // Use this for initialization
    void Start()
    {
        if (GameManager.save)
        {
            LoadItemlist();
        }
        LocalizationManager.Intance.SetFont(nameText);
        isStart = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            // Pressing K deletes every PlayerPrefs key, the saved item list and collection
            // included.
            PlayerPrefs.DeleteAll();
        }
        
    }


    void OnApplicationPause()
    {
        // Skipped before Start, when the list is not loaded yet and saving would overwrite the
        // stored ids with an empty string.
        if (isStart)
        {
            SaveItemlist();
        }
    }
    void OnApplicationQuit()
    {
        SaveItemlist();
    }

    public void Clear()
    {
        curItem = null;
        isClick = false;
        foreach (ItemUI item in itemList)
        {
            Destroy(item.gameObject);
        }
        itemList.Clear();
    }

    public void EquipItem()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (curItem == null)
        {
            return;
        }
        isClick = !isClick;
        
       
        // Selecting outlines the item, shows its name and calls ShowDV; deselecting the item with
        // id 1001 calls ShowDV again.
        if (isClick)
        {
            curItem.ShowOutLine();
            StopAllCoroutines();
            StartCoroutine(ShowNameText( curItem.item.nameKey));
            DVMask.Instance.ShowDV();
            
        }
        else
        {
            curItem.HideOutLine();
            if (curItem.id==1001)
            {
                DVMask.Instance.ShowDV();
            }
        }
    }


    public void GetItemByID(int id)
    {


        GameObject clone = Instantiate(itemUIPrefab, itemBg, false);
        ItemUI item = clone.GetComponent<ItemUI>();
        item.SetId(id);
        itemList.Add(item);

        // The previous item is hidden so only the new one shows.
        if (curItem != null)
        {
            curItem.HideOutLine();
            curItem.gameObject.SetActive(false);
        }
        curItem = item;
        isClick = false;

        // Four yoyo loops to 0.75 scale (grow, shrink, grow, shrink) end back at the original
        // scale after 0.8 seconds.
        clone.transform.DOScale(1.5f * 0.5f, 0.2f).SetLoops(4, LoopType.Yoyo);

        // Stops an earlier name fade so it does not keep lowering the new text's alpha.
        StopAllCoroutines();
        StartCoroutine(ShowNameText(item.item.nameKey));

        SaveItemlist();
    }

    IEnumerator ShowNameText(string key)
    {
        nameText.text = LocalizationManager.Intance.GetValue(key);
        nameText.color = textColor;
        nameText.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        while (nameText.color.a > 0)
        {
            // Removes 0.04 alpha per frame, so from full alpha the fade takes 25 frames after the
            // one-second wait.
            nameText.color -= new Color(0, 0, 0, 0.04f);
            yield return new WaitForEndOfFrame();
        }
        nameText.gameObject.SetActive(false);
    }

    public void DestoryCurItem()
    {
        ItemUI destoryItem = curItem;
        isClick = false;
        // Picks the next item with wrap-around before the old one is removed; with three items at
        // index 2, the next is index 0.
        int num = itemList.IndexOf(curItem);
        num++;
        if (num == itemList.Count)
        {
            num = 0;
        }

        if (itemList.Count != 0)
        {
            curItem = itemList[num];
            curItem.gameObject.SetActive(true);
        }

        itemList.Remove(destoryItem);
        Destroy(destoryItem.gameObject);
        SaveItemlist();
    }

    public bool UserItem(int id)
    {
        if (isClick)
        {
            if (id == curItem.id)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public bool UserAndDestory(int id)
    {
        if (UserItem(id)) {
            DestoryCurItem();
            return true;
        }
        return false;
    }

    void SaveItemlist()
    {
        string str = string.Empty;
        foreach (ItemUI item in itemList) {
            // Each id gets a trailing comma, so 1001 and 1002 become "1001,1002,".
            str += item.id;
            str += ",";
        }
        PlayerPrefs.SetString("Itemlist",str);

    }


    void LoadItemlist()
    {
        string str = PlayerPrefs.GetString("Itemlist");
        if (str==string.Empty)
        {
            return;
        }
        string[] ids = str.Split(',');
        // Split leaves an empty last entry after the trailing comma, which Length - 1 skips; each
        // GetItemByID call also re-saves the list.
        for (int i = 0; i < ids.Length-1; i++)
        {
            GetItemByID(int.Parse(ids[i]));
        }
    }

    public void OnClickTopButton()
    {
        DVMask.Instance.Hide();
        AudioManager.Instance.GetPlayByName("click2");
        if (itemList.Count <= 0) {
            return;
        }
        curItem.HideOutLine();
        isClick = false;
        int num = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        // Steps back with wrap-around: from index 0 of three items it goes to index 2.
        num--;
        if (num==-1)
        {
            num = itemList.Count - 1;
        }
        curItem = itemList[num];
        curItem.gameObject.SetActive(true);
    }

    public void OnClickBottomButton()
    {
        DVMask.Instance.Hide();
        AudioManager.Instance.GetPlayByName("click2");
     
        if (itemList.Count <= 0)
        {
            return;
        }

        curItem.HideOutLine();
        isClick = false;
   
        int num = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        num++;

        if (num == itemList.Count)
        {
            num = 0;
        }
        curItem = itemList[num];
        curItem.gameObject.SetActive(true);

    }

}
