/*
 * Settings and pause panel: it toggles music and sound mute, returns to the start menu, resumes
 * the game or resets all progress. hasAudio and hasMuis start true and only track clicks made
 * here, and they drive the "close" icons over each toggle.
 */
using UnityEngine;

public class SystemPanel : BasePanel
{
    public GameObject Gameperfab;

    GameObject audioCloseImage;
    GameObject musicCloseImage;

    bool hasAudio = true;
    bool hasMuis = true;


    void Awake()
    {
        audioCloseImage = transform.Find("audioBg/close").gameObject;
        musicCloseImage = transform.Find("musicBg/close").gameObject;

        // Starts hidden until it is shown through UIManager.
        Hide();

    }

    public void OnClickMuteMusic()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetMuteMusic();
        hasMuis = !hasMuis;
        // The icon is shown while music is muted, that is, when hasMuis is false.
        if (hasMuis)
        {
            musicCloseImage.SetActive(false);
        }
        else
        {
            
            musicCloseImage.SetActive(true);
        }

    }

    public void OnClickMuteAudio()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetAudioMute();
        hasAudio = !hasAudio;
        if (hasAudio)
        {
            audioCloseImage.SetActive(false);
        }
        else
        {
            audioCloseImage.SetActive(true);
        }


    }

    public void BackToStart()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        ScenesManager.Instance.CloseGameScene();
    }

    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.ShopPanelName);
    }

    public void ContinueGame()
    {
        AudioManager.Instance.GetPlayByName("click");
       
        ScenesManager.Instance.OpenGameScene();
        Hide();
    }

    public void OnClickExit()
    {
        AudioManager.Instance.GetPlayByName("click");
        Hide();
    }

    public void Reset()
    {
        // Destroys the running game object, wipes PlayerPrefs and empties the knapsack before a
        // fresh copy of Gameperfab is created.
        Destroy(GameObject.FindGameObjectWithTag("MainGame"));
        PlayerPrefs.DeleteAll();
        Knapsack.Instance.Clear();
        GameObject clone= Instantiate(Gameperfab, transform.root, false);
        // Placed first among the root's children, ahead of the existing siblings in hierarchy
        // order.
        clone.transform.SetAsFirstSibling();
        BlackMask.Instance.Show();

        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        // Sets the Start panel back to New Game when Continue was showing.
        if (UIManager.Instance.startPanel.continueGameButton.activeSelf)
        {
            UIManager.Instance.SwitchStartAndContinue();
        }
        // Runs after DeleteAll and writes the in-memory unlock flags back, so collection progress
        // survives the reset.
        UIManager.Instance.collectionPanel.Save();

    }
}
