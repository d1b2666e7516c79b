/*
 * A single-instance trigger: a click opens it only when Knapsack.Instance.UserAndDestory(ID)
 * returns true. Opening plays its clip, opens the trigger, marks it complete, saves it under its
 * name and raises OnPutGlass. When saving is on, Awake reopens a saved plate silently and restores
 * isComplete.
 */
using System;
using UnityEngine;

/// <summary>
/// The glass (ID) used on the plate completes it; listeners are told.
/// </summary>
public class PlateTrigger : BaseTrigger
{
    public static PlateTrigger Instance;

    public bool isComplete;
    public event Action OnPutGlass;

    void Awake()
    {
        Instance = this;
        if (GameManager.save)
        {
            Load();
            isComplete = PlayerPrefs.GetInt(name) == 1;
        }
    }

    protected override void OnClick()
    {
        if (Knapsack.Instance.UserAndDestory(ID))
        {
            OnOpen();
        }
    }

    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
        BaseOpen();
        isComplete = true;
        Save();
        if (OnPutGlass != null)
        {
            OnPutGlass();
        }
    }
}
