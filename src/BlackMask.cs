/*
 * Fades a full-screen CanvasGroup between opaque and clear over a given time, and switches the
 * current EventSystem off and on so other code can block input while a transition runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Full-screen black over everything: Show fades in from black, Hide fades to black; it also
/// blocks and restores input.
/// </summary>
public class BlackMask : MonoBehaviour
{
    public static BlackMask Instance;

    CanvasGroup cg;
    EventSystem eventSystem;

    void Awake()
    {
        Instance = this;
        cg = GetComponent<CanvasGroup>();
        eventSystem = EventSystem.current;
    }

    public void Show()
    {
        Show(0.5f);
    }

    public void Show(float time)
    {
        // Stopping the running fade first means the latest call wins; the new fade starts from its
        // own from value, not from the alpha the old one reached.
        StopAllCoroutines();
        StartCoroutine(Fade(1, 0, time));
    }

    public void Hide(float time)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(0, 1, time));
    }

    IEnumerator Fade(float from, float to, float time)
    {
        // A time of 0 or less skips the loop, and the end alpha is set at once.
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            cg.alpha = from + (to - from) * t / time;
            yield return null;
        }
        cg.alpha = to;
    }

    public void StopInteractable()
    {
        eventSystem.enabled = false;
    }

    public void RestoreInteractable()
    {
        eventSystem.enabled = true;
    }
}
