// Stand-in for the ad service: it shows no ad and prints one line of what was asked.
using FenveFen.AdsInterop;
using UnityEngine;

public class ManagerGoogle
{
    public static ManagerGoogle Instance { get; } = new ManagerGoogle();

    public void ShowFullscreenBanner(bool first, bool second) => Engine.Log($"ad: full-screen ad asked ({first}, {second})");

    public void ShowSmallBanner(bool value) => Engine.Log($"ad: banner shown ({value})");

    public void HideSmallBanner(bool value) => Engine.Log($"ad: banner hidden ({value})");

    public void RefreshSmallBanner(AdPosition position, AdSize size) => Engine.Log($"ad: banner at {position}, {size}");
}
