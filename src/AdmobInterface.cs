/*
 * Wraps the admob plugin in one object that is kept across scene loads. Start keeps the first
 * instance and destroys any later copies, and the kept instance registers the rewarded-video
 * callback and initialises the plugin with the banner and interstitial IDs. Awake reads the
 * remove-ads flag from PlayerPrefs, and the flag is written back on purchase and on quit. Banner
 * and interstitial calls return early while the flag is set. A rewarded video is shown if it is
 * ready; otherwise the call falls back to the ADS singleton and requests a load. The callback
 * grants one tip only when the ad closes after a reward event.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;
using System.Collections;

public class AdmobInterface : MonoBehaviour
{
    public enum BannerPosition
    {
        ABSOLUTE = 0,
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        MIDDLE_LEFT = 4,
        MIDDLE_CENTER = 5,
        MIDDLE_RIGHT = 6,
        BOTTOM_LEFT = 7,
        BOTTOM_CENTER = 8,
        BOTTOM_RIGHT = 9
    };

    /// <summary>
    /// Assigned in Start by the first copy, so it stays null until that Start has run.
    /// </summary>
    public static AdmobInterface instance;

    public string bannerID;
    public BannerPosition bannerPosition;

    /// <summary>
    /// Hidden from the Inspector because Awake loads it from PlayerPrefs key "RemoveAD".
    /// </summary>
    [HideInInspector]
    public bool isRemoveAd;

    public string fullID;

    private Admob ad;

    public string videoID;

    private Coroutine maskCoroutine;
    private GameObject loadingMask;

    void Awake()
    {
        // 获取保存的ISREMOVEAD
        if (PlayerPrefs.GetInt("RemoveAD") == 1)
        {
            isRemoveAd = true;
        }
    }

    void Start()
    {
       
            if (instance == null)
            {
                instance = this;
                // The object survives scene loads, so the plugin handler registered below stays
                // alive.
                DontDestroyOnLoad(gameObject);
                initAdmob();
            }
            else if (instance != this)
            {
                // Later copies remove themselves so the event handler is registered only once.
                Destroy(transform.gameObject);
            }
    }

    private void initAdmob()
    {
        ad = Admob.Instance();

        // Subscribed before the plugin is initialised, so no rewarded-video event is missed.
        ad.rewardedVideoEventHandler += onRewardedVideoEvent;

        ad.initAdmob(bannerID, fullID);
    }
	public void ShowInterstitialIE()
    {
        if (isRemoveAd)
            return;
        // When nothing is ready the call only starts a load, so no ad appears this time; a later
        // call can show the loaded one.
        if (ad.isInterstitialReady())
        {
            ad.showInterstitial();
        }
        else
        {
            ad.loadInterstitial();
        }
    }



    // 显示界面的Banner
    public void ShowBanner()
    {
        if (isRemoveAd)
            return;
        Admob.Instance().showBannerRelative(AdSize.SmartBanner, (int)bannerPosition, 0, bannerID);
    }

    // 隐藏Banner
    public void RemoveBanner()
    {
        // Not gated by isRemoveAd, so RemoveAD can still take the banner down after the flag is
        // set.
        Admob.Instance().removeBanner(bannerID);
    }

    // 去除广告
    public void RemoveAD()
    {
        RemoveBanner();
        isRemoveAd = true;
        SaveRemoveAd();
        print(isRemoveAd);

    }

    void OnApplicationQuit()
    {
        SaveRemoveAd();
    }

    /// <summary>
    /// 保存获取到的消除广告的值
    /// </summary>
    public void SaveRemoveAd()
    {
        // Only a true value is written, so a stored 1 is never cleared by this method.
        if (isRemoveAd)
        {
            PlayerPrefs.SetInt("RemoveAD", 1);
            print(PlayerPrefs.GetInt("RemoveAD"));
        }
    }

    public GameObject LoadingMask
    {
        get
        {
            if (loadingMask == null)
            {
            }

            return loadingMask;
        }
    }

    /// <summary>
    /// 显示视频广告
    /// </summary>
    public void showRewardedVideo()
    {
        // Stops the previous countdown so repeated calls do not run several timers at once.
        if (maskCoroutine != null)
        {
            StopCoroutine(maskCoroutine);
        }

        maskCoroutine = StartCoroutine(ShowMask());

        if (ad.isRewardedVideoReady())
        {
			print(true);
            ad.showRewardedVideo();
        }
        else
        {
            print(false);
			// The fallback ad plays now, and the admob video is requested so that a later call may
			// find it ready.
			Singleton<ADS>.Instance.ShowRewardedAd();
            ad.loadRewardedVideo(videoID);
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4);
    }

    //视频广告事件回调
	bool isFinished;
    /// <summary>
    /// isFinished is reset when a video starts and set on the reward event. On close, one tip is
    /// granted only if the reward arrived, so closing a video early grants nothing.
    /// </summary>
    void onRewardedVideoEvent(string eventName, string msg)
    {
        if (eventName == AdmobEvent.onRewarded)
        {
			isFinished = true;
        }
        else if (eventName == AdmobEvent.onAdClosed)
        {
			if (isFinished) {
                GameManager.Instance.GetTipsCount(1);
			}
        }
        else if (eventName == AdmobEvent.onRewardedVideoStarted)
        {
			isFinished = false;
            if (maskCoroutine != null)
            {
                StopCoroutine(maskCoroutine);
            }
            // The getter can return null, so the mask is only hidden when one exists.
            if (LoadingMask != null)
            {
                LoadingMask.SetActive(false);
            }
        }
    }
}
