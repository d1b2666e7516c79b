using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    /// <summary>
    /// Every Load in the game is behind this flag.
    /// </summary>
    public static bool save = true;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Adds hints earned by a watched rewarded video, kept in PlayerPrefs.
    /// </summary>
    public void GetTipsCount(int n)
    {
        PlayerPrefs.SetInt("TipsCount", PlayerPrefs.GetInt("TipsCount") + n);
    }
}
