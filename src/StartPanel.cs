/*
 * Start menu where New Game and Continue are alternatives, with one visible at a time.
 * StartNewGame sets the "hasSave" PlayerPrefs flag to 1, which makes Awake swap to Continue on
 * later runs. The other handlers play a click and open the game scene or other panels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StartPanel : BasePanel
{

    public GameObject newGameButton;
    public GameObject continueGameButton;

    void Awake()
    {
        Load();
    }

    public void StartNewGame()
    {

        ScenesManager.Instance.OpenGameScene();

        AudioManager.Instance.GetPlayByName("click");

        // Set before the swap, so the next launch also starts with Continue shown.
        PlayerPrefs.SetInt("hasSave",1);

        SwitchStartAndContinue();
        UIManager.Instance.HideAll();
        
    }

    public void ContinueGame()
    {
        ScenesManager.Instance.OpenGameScene();

        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.HideAll();
    }

    /// <summary>
    /// Flips based on newGameButton alone, so the two buttons must start in opposite states.
    /// </summary>
    public void SwitchStartAndContinue()
    {
        if (newGameButton.activeSelf)
        {
            newGameButton.SetActive(false);
            continueGameButton.SetActive(true);
        }
        else
        {
            newGameButton.SetActive(true);
            continueGameButton.SetActive(false);
        }
    }

    public void ShowAds()
    {
        AudioManager.Instance.GetPlayByName("click");
        Singleton<ADS>.Instance.ShowRewardedAd();   
    }

    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.ShopPanelName);

    }

    public void ShowSystem()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.SystemPanelName);
    }

    public void ShowCollection()
    {
        AudioManager.Instance.GetPlayByName("click");
        // ChangeShowPanel hides every other panel first, while Shop and System are layered on top
        // with ShowPanelByName.
        UIManager.Instance.ChangeShowPanel(UIManager.CollectionPanelName);
    }



    public void Load()
    {
        if (PlayerPrefs.GetInt("hasSave")==1)
        {
            SwitchStartAndContinue();
        }
    }

}
