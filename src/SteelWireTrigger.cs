/*
 * On click, shows the DarkMask and plays Clip, unless the screen is already dark.
 */
using UnityEngine;

public class SteelWireTrigger : BaseTrigger {

    protected override void OnClick()
    {
        if (!DarkMask.Instance.IsDark())
        {
            DarkMask.Instance.Show();
            AudioManager.Instance.GetPlayByAudioClip(Clip);
        }

    }
}
