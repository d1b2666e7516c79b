/*
 * Like HoleTrigger but reversible. It re-evaluates on every DV, dark or glass event, shows while
 * all required conditions hold and hides as soon as any of them fails.
 */
using UnityEngine;

public class OnDVToShow : MonoBehaviour
{
    public bool needDV;
    public bool needDark;
    public bool needGlass;

    private CanvasGroup cg;

    void Start()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
        DVMask.Instance.OnDVEquip += OnDVEquip;
        DarkMask.Instance.OnDark += OnDVEquip;
        PlateTrigger.Instance.OnPutGlass += OnDVEquip;

        // Starts hidden and stays so until the first event, even if the conditions already hold.
        Hide();
    }

    void OnDestroy()
    {
        DVMask.Instance.OnDVEquip -= OnDVEquip;
        DarkMask.Instance.OnDark -= OnDVEquip;
        PlateTrigger.Instance.OnPutGlass -= OnDVEquip;
    }

    private void OnDVEquip()
    {
        bool isOk = true;
        if(needDV && !DVMask.Instance.IsDV())
        {
            isOk = false;
        }

        if(needDark && !DarkMask.Instance.IsDark())
        {
            isOk = false;
        }

        if(needGlass && !PlateTrigger.Instance.isComplete)
        {
            isOk = false;
        }

        if(isOk)
        {
            Show();
        }
        else
        {
            // Hiding also disables raycasts, so the hidden object cannot be clicked.
            Hide();
        }
    }

    private void Show()
    {
        cg.blocksRaycasts = true;
        cg.alpha = 1.0f;
    }

    private void Hide()
    {
        cg.blocksRaycasts = false;
        cg.alpha = 0.0f;
    }
}
