/*
 * Remembers which entry of audioList is active. Its index is saved on pause and on destroy, and
 * Awake restores it when GameManager.save is set.
 */
using UnityEngine;

public class AudioSave : MonoBehaviour {
    public GameObject[] audioList;
    private bool isStart;

    void Awake()
    {
        if(GameManager.save)
        {
            Load();
        }
    }

    void Start()
    {
        // Guards against saving from a pause that arrives before Start.
        isStart = true;
    }

    void OnApplicationPause()
    {
        if(isStart)
        {
            Save();
        }
    }

    private void Load()
    {
        // With no saved key, GetInt returns 0, so the first entry is shown.
        int index = PlayerPrefs.GetInt("audioSave");

        foreach(var go in audioList)
        {
            go.SetActive(false);
        }
        audioList[index].SetActive(true);
    }

    void OnDestroy()
    {
        Save();
    }

    private void Save()
    {
        // Falls back to 0 when no entry is active, which saves the same index as the first entry.
        int index = 0;
        for(int i = 0; i < audioList.Length; i++)
        {
            if(audioList[i].activeSelf)
            {
                index = i;
                break;
            }
        }

        PlayerPrefs.SetInt("audioSave", index);
    }
}
