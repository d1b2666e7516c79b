/*
 * Button that must be held. A left press uses the Knapsack item with this trigger's ID and opens
 * on success; otherwise it lifts the lid cover and shows the failure dialog. Release puts the lid
 * back and plays the mistake clip. OnClick is empty, so the pointer handlers do all the work.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Audio1Trigger : SimpleTrigger, IPointerUpHandler, IPointerDownHandler {
    public GameObject lid;//不可点击的按钮上蒙着的东西

    public void OnPointerDown(PointerEventData eventData)
    {
        if(eventData.button == PointerEventData.InputButton.Left)
        {
            if (Knapsack.Instance.UserItem(ID))
            {
                OnOpen();
            }
            else
            {
                lid.SetActive(false);
                if (falseDialogKey != string.Empty)
                {
                    Dialog.Instance.ShowDialogByKey(falseDialogKey);
                }
            }
        }
        
    }

    public void OnPointerUp(PointerEventData eventData)
    {
            // Runs on every release, for any mouse button and even after a successful open, so the
            // mistake clip always plays.
            lid.SetActive(true);
        AudioManager.Instance.GetPlay(mistkeClip, transform.position, 1.0f, 1.0f, false);
    }

    protected override void OnClick()
    {
    }
}
