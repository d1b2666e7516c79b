/*
 * Shows a localized message in a Text that hides itself: after 1.5 seconds it fades out and
 * deactivates. A new message stops the old fade and starts a fresh one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour {

    public static Dialog Instance;

    Color textColor;
    Text text;
    void Awake()
    {
        text = GetComponent<Text>();
        Instance = this;
        textColor = text.color;
         
        LocalizationManager.Intance.SetFont(text);
        gameObject.SetActive(false);
    }
    void Update () {
	}

    void ShowDialog(string str)
    {
        // Activated first, since a coroutine cannot start on an inactive GameObject.
        gameObject.SetActive(true);
        text.text = str;
        StopAllCoroutines();
        StartCoroutine(AutoHide());
    }

    public void ShowDialogByKey(string key)
    {
        ShowDialog(LocalizationManager.Intance.GetValue(key));
    }

    IEnumerator AutoHide()
    {
        text.color = textColor;
        yield return new WaitForSeconds(1.5f);
        while (text.color.a>0)
        {
            // Removes 0.02 alpha per frame, so from full alpha the fade takes 50 frames.
            text.color -= new Color(0,0,0,0.02f);
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }

}
