/*
 * Toggles dark mode. Each Show call flips isDark, swaps the sprite and raises OnDark, and other
 * scripts read the state through IsDark.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DarkMask : MonoBehaviour
{
    public static DarkMask Instance;

    private bool isDark;
    public event Action OnDark;

    public Sprite darkSprite;
    public Sprite whiteSprite;

    private Image image;

    private void Awake()
    {
        Instance = this;

        image = GetComponent<Image>();
    }

    public void Show()
    {
        // A toggle, not a setter: two calls return the scene to light.
        isDark = !isDark;

        if(isDark)
        {
            image.sprite = darkSprite;
        }
        else
        {
            image.sprite = whiteSprite;
        }

        if(OnDark != null)
        {
            OnDark();
        }
    }

    public bool IsDark()
    {
        return isDark;
    }
}
