/*
 * One-time shadow effect. Awake adds a CanvasGroup. On enable it plays the clip once, saves a
 * shown flag under "BlackShadow" plus the ID, waits showLengthTime, then fades out and
 * deactivates. With needDark it plays only if DarkMask is dark when enabled, and it follows later
 * dark toggles through its alpha.
 */
using UnityEngine;
using System.Collections;

public class BaseBlackShadow : MonoBehaviour
{
    public float showLengthTime;
    public AudioClip clip;
    public bool hasShow;
    public bool needDark;
    public int blackShadowSaveID;

    private CanvasGroup cg;

    private void Awake()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
        // Clicks pass through the shadow to the objects behind it.
        cg.blocksRaycasts = false;

        if(GameManager.save)
        {
            Load();
        }

        if(needDark)
        {
            DarkMask.Instance.OnDark += OnDark;

            // Called once here so the alpha matches the current dark state right away.
            OnDark();
        }
    }

    private void OnEnable()
    {
        if(!needDark)
        {
            ShowDarkShadow();
            return;
        }

        // If the scene is not dark at enable time, nothing plays; OnDark later only changes the
        // alpha.
        if(DarkMask.Instance.IsDark())
        {
            ShowDarkShadow();
        }
    }

    private void OnDestroy()
    {
        DarkMask.Instance.OnDark -= OnDark;
    }

    private void OnDark()
    {
        if(DarkMask.Instance.IsDark())
        {
            if(!hasShow)
            {
                Show();
            }
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// 开始播动画与视频
    /// </summary>
    protected virtual void ShowDarkShadow()
    {
        // Already shown, in this session or according to the saved flag, so the object hides
        // instead of replaying.
        if(hasShow)
        {
            gameObject.SetActive(false);
            return;
        }

        AudioManager.Instance.GetPlayByAudioClip(clip);
        hasShow = true;
        Save();

        StartCoroutine(AutoClose());
    }

    /// <summary>
    /// 自动关闭
    /// </summary>
    protected IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(showLengthTime);

        // Alpha drops 0.05 per frame, so a fade from 1 takes about 20 frames.
        while(cg.alpha > 0.0f)
        {
            cg.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }

        gameObject.SetActive(false);
    }

    protected void Save()
    {
        PlayerPrefs.SetInt("BlackShadow" + blackShadowSaveID, 1);
    }

    protected void Load()
    {
        if(PlayerPrefs.GetInt("BlackShadow" + blackShadowSaveID) == 1)
        {
            hasShow = true;
        }
    }

    protected void Show()
    {
        cg.alpha = 1.0f;
    }

    protected void Hide()
    {
        cg.alpha = 0.0f;
    }
}
