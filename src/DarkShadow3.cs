/*
 * Variant that also blocks input on the first show. One second later it plays the glass-breaking
 * sound, reveals Num6 and restores input.
 */
using UnityEngine;
using System.Collections;

public class DarkShadow3 : BaseBlackShadow
{
    public GameObject Num6;
    protected override void  ShowDarkShadow()
    {
        if (hasShow)
        {
            gameObject.SetActive(false);
            return;
        }

        // Input is blocked only when the shadow actually plays; ShowNum restores it.
        BlackMask.Instance.StopInteractable();

        AudioManager.Instance.GetPlayByAudioClip(clip);
        hasShow = true;
        Save();

        StartCoroutine(AutoClose());
        StartCoroutine(ShowNum());
    }

    IEnumerator ShowNum()
    {
        yield return new WaitForSeconds(1f);
        AudioManager.Instance.GetPlayByName("玻璃碎裂");
        Num6.SetActive(true);
        BlackMask.Instance.RestoreInteractable();
    }


}
