/*
 * A BaseTrigger that opens only when the knapsack's selected item matches ID; otherwise it plays a
 * mistake clip and shows a dialog when they are set.
 */
using UnityEngine;

public class SimpleTrigger : BaseTrigger {

    public bool needToDestroyItem;
    public AudioClip mistkeClip;

    public string falseDialogKey;
    public string openDialogKey;

    public bool needSave=true;

    void Awake()
    {
        if (GameManager.save && needSave)
        {
            Load();
        }
    }

    protected override void OnOpen()
    {
        BaseOpen();

        AudioManager.Instance.GetPlay(Clip,transform.position);

        if (needToDestroyItem)
        {
            // Removes the used item from the knapsack, which saves the updated list.
            Knapsack.Instance.DestoryCurItem();
        }
        if (openDialogKey!=string.Empty)
        {
            Dialog.Instance.ShowDialogByKey(openDialogKey);
        }

        // With needSave off, saving is skipped here, and Awake does not load either.
        if (needSave)
        {
            Save();
        }

    }

    protected override void OnClick()
    {
       
        if (Knapsack.Instance.UserItem(ID))
        {
            OnOpen();
        }
        else
        {
            if (mistkeClip != null)
            {
                AudioManager.Instance.GetPlay(mistkeClip,transform.position);
            }
            if (falseDialogKey != string.Empty)
            {
                Dialog.Instance.ShowDialogByKey(falseDialogKey);
            }
        }
    }

}
