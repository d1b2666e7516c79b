using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Audio2Button : BaseTrigger {
    public GameObject audioButton;

    protected override void OnClick()
    {
        OnOpen();
    }

    protected override void OnOpen()
    {
        audioButton.SetActive(true);
        BlackMask.Instance.StopInteractable();
        StartCoroutine(PlayAudio());
    }

    private IEnumerator PlayAudio()
    {
        AudioSource audio = AudioManager.Instance.GetPlay(AudioManager.Instance.GetClipByName("audio"), this.transform.position, 1.0f, 1.0f, false);
        Dialog.Instance.ShowDialogByKey("ZM7");
        yield return new WaitForSeconds(1.8f);
        Dialog.Instance.ShowDialogByKey("ZM8");
        yield return new WaitForSeconds(1.8f);
        Dialog.Instance.ShowDialogByKey("ZM9");
        yield return new WaitForSeconds(1.8f);
        // The source is muted, not stopped.
        audio.volume = 0;
        AudioManager.Instance.GetPlayByName("互动音07");

        // Input stays blocked for the whole sequence, 3 × 1.8 = 5.4 s, and is restored only after
        // BaseOpen.
        BaseOpen();
        BlackMask.Instance.RestoreInteractable();
    }
}
