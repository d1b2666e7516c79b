using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the clickable triggers: ID is the item that opens it; opening hides Close and shows Open,
/// and is saved under the object's name.
/// </summary>
public class BaseTrigger : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public AudioClip Clip;

    [Tooltip("将被关闭的物体")]
    public GameObject[] Close;
    [Tooltip("将被设置出现的物体")]
    public GameObject[] Open;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }

    protected virtual void OnClick()
    {
    }

    protected virtual void OnOpen()
    {
        BaseOpen();
    }

    public void BaseOpen()
    {
        foreach (GameObject go in Close)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in Open)
        {
            go.SetActive(true);
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt(name, 1);
    }

    /// <summary>
    /// A saved trigger opens again, without sound.
    /// </summary>
    public void Load()
    {
        if (PlayerPrefs.GetInt(name) == 1)
        {
            BaseOpen();
        }
    }
}
