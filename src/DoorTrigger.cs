/*
 * Door that does nothing while any batten is still active. After that it opens if the required
 * knapsack item is used; otherwise it rattles the handle, plays the mistake clip and shows a
 * dialog.
 */
using UnityEngine;

public class DoorTrigger : SimpleTrigger
{
    public HandleTween handleTween;

    public GameObject[] batten;

    protected override void OnClick()
    {
        foreach (GameObject obj in batten)
        {
            // Any active batten ends the click with no sound or message.
            if ( obj.activeSelf)
            {
                return;
            }
        }

        if (Knapsack.Instance.UserItem(ID))
        {
            OnOpen();
        }
        else
        {
            handleTween.DoRotate();
            if (mistkeClip != null)
            {
                AudioManager.Instance.GetPlay(mistkeClip, transform.position, 1.0f, 1.0f, false);
            }
            if (falseDialogKey != string.Empty)
            {
                Dialog.Instance.ShowDialogByKey(falseDialogKey);
            }
        }
    }
}
