/*
 * Stores whether saveGo is active as a 0/1 int under saveIdString. It loads the value in Awake
 * when GameManager.save is set, and saves it on pause (after Start) and on quit.
 */
using UnityEngine;

public class SimpleSave : MonoBehaviour {

    public GameObject saveGo;
    public string saveIdString;

    private bool isStart;

    void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    // Use this for initialization
    void Start () {
        isStart = true;
	}

    private void OnApplicationPause()
    {
        if (isStart)
        {

            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    void Save()
    {
        int val = 0;
        if (saveGo.activeSelf)
            val = 1;
        else
            val = 0;
        PlayerPrefs.SetInt(saveIdString, val);
    }

    void Load()
    {
        // Only activates: a stored 0 or a missing key leaves saveGo as the scene set it.
        if (PlayerPrefs.GetInt(saveIdString)==1)
        {
            saveGo.SetActive(true);
        }
    }

}
