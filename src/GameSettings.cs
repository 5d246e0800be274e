using UnityEngine;

public class GameSettings
{
    /// <summary>
    /// The saved language index, -1 when none is saved.
    /// </summary>
    public static int GetCurrentLang()
    {
        return PlayerPrefs.GetInt(Languages.Key, -1);
    }
}
