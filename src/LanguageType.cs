/*
 * Names three language choices: Chinese, English and Japanese.
 */
using UnityEngine;

public enum LanguageType
{
    Chinese,

    English,

    Japanese
}
