/*
 * Shows a row of collectible slots in a scroll view, one in focus at a time, with its localized
 * name and description once unlocked. itemNumList keeps one 0/1 flag per slot and is stored in
 * PlayerPrefs as a string of digits. Awake loads it and then fills the text for slot curNum.
 * RollSrollRect starts SrollRectMove, which slides the view one step, rescales the old and new
 * slots and refreshes the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectionPanel : BasePanel {

    /// <summary>
    /// One flag per slot, with 1 meaning unlocked; its length sets how many digits Save writes.
    /// </summary>
    public int[] itemNumList = new int[7];
    public Transform[] itemArray;
    /// <summary>
    /// Index of the slot in focus; it starts at 0, and the checks in RollSrollRect keep it between
    /// 0 and itemArray.Length - 1.
    /// </summary>
    int curNum;

    public Text desText;
    public Text nameText;

    public string[] deskeyArray;

    public string[] nameKeyArray;

    public ScrollRect scrollRect;

    public Button leftButton;
    public Button rightButton;

    public float speed = 0.1f;

    void Awake()
    {
        Load();
        ShowDes();
    }

    void Start()
    {
        LocalizationManager.Intance.SetFont(desText);
        LocalizationManager.Intance.SetFont(nameText);
    }

    void OnApplicationQuit()
    {
        Save();
    }


    public void Unlock(int index)
    {
        // Unlock also runs during Load, so the save is rewritten once for each unlocked slot.
        itemArray[index].gameObject.GetComponent<Image>().color = Color.white;
        itemNumList[index] = 1;
        Save();
    }

    public bool IsGetCollection(int index)
    {
        if (itemNumList[index]==1)
        {
            return true;
        }
        return false;
    }

    public void RollSrollRect(bool isLeft)
    {
        AudioManager.Instance.GetPlayByName("click");
        // The click sound plays even when the move is refused at either end.
        if (isLeft && curNum==0)
        {
            return;
        }
        if (!isLeft && curNum == itemArray.Length-1)
        {
            return;
        }
        StartCoroutine(SrollRectMove(isLeft));
    }

    IEnumerator SrollRectMove(bool isLeft)
    {
        // One step in normalized scroll units: with 7 slots it is 1/6, about 0.167, so at speed
        // 0.1 the loop takes about 1.7 seconds.
        float steplength = 1f / (itemArray.Length - 1);
        float startPos = scrollRect.horizontalNormalizedPosition;

        // Both buttons stay off until the move ends, so a second coroutine cannot start and move
        // curNum twice.
        leftButton.interactable = false;
        rightButton.interactable = false;

        if (isLeft)
        {
           
            itemArray[curNum].localScale = new Vector3(0.5f,0.5f,0.5f);
            curNum--;
            float length = 0;
            while (length < steplength)
            {
                scrollRect.horizontalNormalizedPosition -= speed * Time.deltaTime;
                length += speed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            // Snaps to the exact target, since the frame-based loop can overshoot by up to one
            // frame's step.
            scrollRect.horizontalNormalizedPosition = startPos - steplength;
            itemArray[curNum].localScale = Vector3.one;
            ShowDes();
        }
        else
        {
           
            itemArray[curNum].localScale = new Vector3(0.5f, 0.5f, 0.5f);
            curNum++;
            float length = 0;
            while (length < steplength)
            {
                scrollRect.horizontalNormalizedPosition += speed * Time.deltaTime;
                length += speed * Time.deltaTime;
               
                yield return new WaitForEndOfFrame();
            }
            scrollRect.horizontalNormalizedPosition = startPos +steplength;
            itemArray[curNum].localScale = Vector3.one;
            ShowDes();
        }

       
        leftButton.interactable = true;
        rightButton.interactable = true;
    }

    void ShowDes()
    {
        if (itemNumList[curNum]==1)
        {
            desText.text = LocalizationManager.Intance.GetValue(deskeyArray[curNum]);
            nameText.text= LocalizationManager.Intance.GetValue(nameKeyArray[curNum]);
        }
        else
        {
            desText.text = LocalizationManager.Intance.GetValue("ZM2");
            nameText.text = string.Empty;
        }
        
    }

    public void Save()
    {

        string str=string.Empty;
        for (int i = 0; i < itemNumList.Length; i++)
        {
            // Appends each flag as a digit, so {1,0,0,0,0,1,0} becomes "1000010".
            str += itemNumList[i];
        }
        PlayerPrefs.SetString("collection", str);
    }

    void Load()
    {
        string str= PlayerPrefs.GetString("collection");
        for (int i = 0; i < str.Length; i++)
        {

            // Each character must be a digit, and a 1 at position i unlocks slot i.
            if (int.Parse(str[i].ToString())==1)
            {
                this.Unlock(i);
            }
        }
    }

    
}
