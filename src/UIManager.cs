/*
 * Registers each panel in panelArray by its GameObject name, hides them all in Awake and shows the
 * Start panel. ShowPanelByName layers a panel over the others behind a BlackMask, while
 * ChangeShowPanel hides all panels first. It also forwards collection queries to collectionPanel,
 * where -1 means no collection, and Start/Continue switching to startPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    [SerializeField]
    BasePanel[] panelArray;
    public static UIManager Instance;

    /// <summary>
    /// These names must match the panels' GameObject names, which are the dictionary keys.
    /// </summary>
    public const string StartPanelName= "StartPanel";
    public const string SystemPanelName = "SystemPanel";
    public const string ShopPanelName = "ShopPanel";
    public const string CollectionPanelName = "CollectionPanel";

    public CollectionPanel collectionPanel;

    public StartPanel startPanel;

    Dictionary<string, BasePanel> panelDic = new Dictionary<string, BasePanel>();

    void Awake()
    {
        Instance = this;
        foreach (BasePanel panel  in panelArray)
        {
            // Panel names must be unique, because Dictionary.Add throws on a duplicate.
            panelDic.Add(panel.gameObject.name,panel);
            panel.Hide();
        }
        ChangeShowPanel(StartPanelName);
    }

    public BasePanel ShowPanelByName(string panelname)
    {
        BlackMask.Instance.Show();
        BasePanel panel;
        // An unknown name leaves panel null: nothing shows and null is returned, though the mask
        // has already been shown.
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Show();
        }
        return panel;
    }

    public void HidePanelByName(string panelname)
    {
      
        BasePanel panel;
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Hide();
        }      
    }

    public void ChangeShowPanel(string panelname)
    {
        HideAll();
        this.ShowPanelByName(panelname);
        
    }

    public void HideAll()
    {
        foreach (BasePanel panle in panelArray)
        {
            panle.Hide();
        }
    }

    public void UnlockCollection(int index)
    {

        if (index == -1)
        {
            return;
        }
        
        collectionPanel.Unlock(index);
    }

    public bool IsGetCollection(int index)
    {
        if (collectionPanel==null)
        {
            return false;
        }
        // An index of -1 reports false without asking the panel.
        if (index==-1)
        {
            return false;
        }
        return collectionPanel.IsGetCollection(index);
    }

    public void SwitchStartAndContinue()
    {
        this.startPanel.SwitchStartAndContinue();
    }

    public void OnRewardBtnClick()
    {
        AdmobInterface.instance.showRewardedVideo();   
    }

}
