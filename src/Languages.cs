using UnityEngine;

/// <summary>
/// The voice languages; the chosen one is kept in PlayerPrefs.
/// </summary>
public class Languages
{
    public enum Language
    {
        Russian,
        English,
        French,
        Portuguese,
        Spanish
    }

    public const string Key = "Language";

    /// <summary>
    /// English until a language is set.
    /// </summary>
    public static Language GetLanguage()
    {
        return (Language)PlayerPrefs.GetInt(Key, (int)Language.English);
    }

    public static void SetLanguage(Language _lang)
    {
        PlayerPrefs.SetInt(Key, (int)_lang);
    }
}
