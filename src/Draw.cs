/*
 * A left click hides this object and plays its clip.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Draw : MonoBehaviour, IPointerClickHandler
{
    public AudioClip clip;



    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            gameObject.SetActive(false);
            AudioManager.Instance. GetPlayByAudioClip(clip);

        }


    }
}
