/*
 * Picks one of three languages from the system language in Awake, loads that language's text
 * resource into a key-to-text table, and later serves texts and the matching font. Any system
 * language other than Chinese and Japanese falls back to English.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Texts of the system's language, read from Resources/Localization/LANGUAGE.txt as KEY=text lines.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Intance;

    /// <summary>
    /// One font a LanguageType, in the enum's order.
    /// </summary>
    public Font[] fonts;
    public LanguageType languageType;

    Dictionary<string, string> textDic = new Dictionary<string, string>();

    void Awake()
    {
        Intance = this;
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            languageType = LanguageType.Chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            languageType = LanguageType.Japanese;
        }
        else
        {
            languageType = LanguageType.English;
        }

        TextAsset asset = Resources.Load<TextAsset>("Localization/" + languageType);
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                // Splits at the first '=', so a text may itself contain '='. A later duplicate key
                // overwrites an earlier one, and the '\r' of Windows line endings is stripped.
                textDic[line.Substring(0, index)] = line.Substring(index + 1).TrimEnd('\r');
            }
        }
    }

    public string GetValue(string key)
    {
        string value;
        // A missing key gives null.
        textDic.TryGetValue(key, out value);
        return value;
    }

    public void SetFont(Text text)
    {
        text.font = fonts[(int)languageType];
    }
}
