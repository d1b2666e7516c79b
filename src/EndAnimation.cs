/*
 * Ending sequence. Three sprites are shown in turn with BlackMask fades, the heartbeat and scare
 * sounds play, and background music stops and then resumes. The sequence ends on the start panel
 * with an interstitial, then hides this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EndAnimation : MonoBehaviour
{
    public static EndAnimation Instance;

    public Sprite[] endSprite;

    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();

        Instance = this;

        // Instance is set before hiding, so the ending can still be triggered while the object is
        // inactive.
        gameObject.SetActive(false);
    }

    public void ShowEndAnimation()
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // object.
        gameObject.SetActive(true);

        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        AudioManager.Instance.GetPlayByName("心跳");
        // endSprite needs at least three entries.
        image.sprite = endSprite[0];
        AudioManager.Instance.StopBG();
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);

        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[1];
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);

        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[2];
        BlackMask.Instance.Show(2f);
        AudioManager.Instance.GetPlayByName("惊悚音效");
        // With this last wait the sequence runs 1.5 + 1 + 1.5 + 1 + 3 = 8 s.
        yield return new WaitForSeconds(3);
        AudioManager.Instance.PlayBG();
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
		AdmobInterface.instance.ShowInterstitialIE ();

        gameObject.SetActive(false);
    }
}
