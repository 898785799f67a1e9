// Stand-in for the ad network and its event reporting behind ADController: it shows no ad, logs each request,
// and reports a rewarded video as watched to its end.
using System;
using UnityEngine;

public static class AdNetwork
{
    public static void ShowRewardedVideo(string placement, Action<bool> onFinished)
    {
        Debug.Log("[ads] rewarded video " + placement + " watched");
        onFinished(true);
    }
    public static void ShowInterstitial() => Debug.Log("[ads] interstitial");
    public static void ShowBanner() => Debug.Log("[ads] banner shown");
    public static void HideBanner() => Debug.Log("[ads] banner hidden");
    public static void ShowFloatAd() => Debug.Log("[ads] float ad shown");
    public static void HideFloatAd() => Debug.Log("[ads] float ad hidden");
    public static void ReportEvent(string eventName, string value1, string value2) =>
        Debug.Log("[event] " + eventName + " " + value1 + " " + value2);
}
