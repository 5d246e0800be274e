// Stand-in for the analytics service: it sends nothing and prints the screen it is told of.
using UnityEngine;

public class GoogleAnalytics
{
    public static GoogleAnalytics Instance { get; } = new GoogleAnalytics();

    public void LogScreen(string name) => Engine.Log("analytics: screen " + name);
}
