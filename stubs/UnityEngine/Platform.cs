// Stand-in for the Unity engine's input, time, device and logging, not the engine.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Input and prefs are plain static fields, and Time.time counts whole frames of
    /// Engine.FrameStep instead of a real clock.
    /// </summary>
    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>The stand-in has no keyboard.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameStep;
        public static float time => Engine.frame * Engine.FrameStep;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum SystemLanguage
    {
        English,
        French,
        Portuguese,
        Russian,
        Spanish,
        Ukrainian,
        Unknown
    }

    public static class Application
    {
        /// <summary>The machine's language (LANG), through .NET's current culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentCulture;
                string language = (culture.IsNeutralCulture ? culture : culture.Parent).EnglishName;
                return Enum.TryParse(language, out SystemLanguage value) ? value : SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url) => Engine.Log("opens " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, while Unity's PlayerPrefs persist between
        /// sessions.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log("log: " + message);

        public static void LogWarning(object message) => Engine.Log("warning: " + message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.EventSystems
{
}
