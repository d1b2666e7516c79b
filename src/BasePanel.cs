using UnityEngine;

/// <summary>
/// Panels stay active and show or hide through their CanvasGroup.
/// </summary>
public class BasePanel : MonoBehaviour
{
    CanvasGroup canvasGroup;

    /// <summary>
    /// Fetched lazily so Show and Hide work even when called before this component's Awake.
    /// </summary>
    CanvasGroup Group
    {
        get
        {
            if (canvasGroup == null)
            {
                canvasGroup = GetComponent<CanvasGroup>();
            }
            return canvasGroup;
        }
    }

    public void Show()
    {
        Group.alpha = 1;
        Group.blocksRaycasts = true;
    }

    public void Hide()
    {
        Group.alpha = 0;
        Group.blocksRaycasts = false;
    }
}
