/*
 * Keeps the game's scene objects by GameObject name and shows one at a time. Start hides every
 * scene and opens "s1", and ChangeScene swaps the active scene behind a BlackMask. CloseGameScene
 * and OpenGameScene only toggle the current scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScenesManager : MonoBehaviour {

    public List<GameObject> _sceneList=new List<GameObject>();
    Dictionary<string,GameObject> sceneDic=new Dictionary<string,GameObject>();

    public static ScenesManager Instance;

    [SerializeField]
    GameObject _curScenes;

	// Use this for initialization
	void Start () {
        // Instance is set in Start, so code in other objects' Awake methods sees it as null.
        Instance = this;

        foreach (GameObject scene in _sceneList)
        {
            // Scene names must be unique, because Dictionary.Add throws on a duplicate.
            sceneDic.Add(scene.name,scene);
            scene.SetActive(false);
        }

        ChangeScene("s1");
	}




    public void ReSetScenes()
    {
    
        // Clears only the list; the lookup filled in Start keeps its entries.
        _sceneList.Clear();
    }

    public void ChangeScene(string name)
    {
        if (name==string.Empty)
        {
            return;
        }
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
        BlackMask.Instance.Show();       
        GameObject newScene = sceneDic.GetValue(name);

        _curScenes = newScene;
        newScene.SetActive(true);

    }

    public void CloseGameScene()
    {
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
    }

    public void OpenGameScene()
    {
        BlackMask.Instance.Show();
        if (_curScenes != null)
        {
            _curScenes.SetActive(true);
        }
    }

    public void ShowSystemButton()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.SystemPanelName);
        CloseGameScene();
    }


}
