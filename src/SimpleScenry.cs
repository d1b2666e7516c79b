/*
 * Toggles a group of objects on left click: opening hides every object in Close and shows every
 * one in Open, and the next click reverses this. With isOnce set, clicks after the first opening
 * are ignored. A one-shot clip plays on every accepted click, while a looping clip starts on
 * opening and stops on closing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleScenry : MonoBehaviour,IPointerClickHandler{

    [Tooltip("将被关闭的物体")]
    public GameObject[] Close;
    [Tooltip("将被设置出现的物体")]
    public GameObject[] Open;

    public AudioClip clip;
    public bool clipIsLoop;
    public bool isOnce;

    /// <summary>
    /// False until the first click; it flips at the end of each accepted click.
    /// </summary>
    private bool isOpen;
    private AudioSource audioSource;

    protected void OnClick()
    {
        if (isOnce && isOpen)
        {
            return;
        }

        if (clip != null && !clipIsLoop)
        {
            AudioManager.Instance.GetPlay(clip,transform.position);
        }

        if (!isOpen)
        {
            if (clip != null && clipIsLoop)
            {
                if (audioSource == null)
                {
                    // The looping source is created once and replayed afterwards, so repeated
                    // openings do not add sources.
                    audioSource = AudioManager.Instance.GetPlay(clip, transform.position,0.5f,1,true);
                }
                else
                {
                    audioSource.Play();
                }
            }

            if (Close != null)
            {
                foreach (GameObject go in Close)
                {
                    go.SetActive(false);
                }
            }
            if (Open != null)
            {
                foreach (GameObject go in Open)
                {
                    go.SetActive(true);
                }
            }
        }
        else
        {
            if (audioSource != null)
            {
                audioSource.Stop();
            }
            if (Close != null)
            {
                foreach (GameObject go in Close)
                {
                    go.SetActive(true);
                }
            }
            if (Open != null)
            {
                foreach (GameObject go in Open)
                {
                    go.SetActive(false);
                }
            }
        }
        isOpen = !isOpen;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Right and middle clicks are ignored.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }

    }
}
