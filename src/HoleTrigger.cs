/*
 * Hidden hole that appears once every required condition holds: DV equipped, dark and glass
 * placed. One check is subscribed to all three events. The first time it passes, the hole shows,
 * activates, plays its clip and unsubscribes, so it stays revealed and never replays.
 */
using UnityEngine;

public class HoleTrigger : MonoBehaviour
{
    public bool needDV;
    public bool needDark;
    public bool needGlass;

    private CanvasGroup cg;
    public AudioClip clip;

    public GameObject hole;

    void Start()
    {
        // Subscribes in Start, after the DVMask, DarkMask and PlateTrigger singletons are set in
        // their own Awake methods.
        cg = gameObject.AddComponent<CanvasGroup>();
        DVMask.Instance.OnDVEquip += OnDVEquip;
        DarkMask.Instance.OnDark += OnDVEquip;
        PlateTrigger.Instance.OnPutGlass += OnDVEquip;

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
        // A false need-flag skips its test, so with all three false the first event of any kind
        // reveals the hole.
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
            hole.SetActive(true);
            AudioManager.Instance.GetPlayByAudioClip(clip);
            // Unsubscribing makes the reveal permanent; removing again in OnDestroy does no harm.
            DVMask.Instance.OnDVEquip -= OnDVEquip;
            DarkMask.Instance.OnDark -= OnDVEquip;
            PlateTrigger.Instance.OnPutGlass -= OnDVEquip;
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
