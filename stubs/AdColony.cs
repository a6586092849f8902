// Stand-in for AdColony, a rewarded-video ad network: no video is there unless the host or a test
// says so; showing one starts and finishes it at once.
using UnityEngine;

public static class AdColony
{
    public delegate void VideoStartedDelegate();
    public delegate void VideoFinishedDelegate(bool ad_was_shown);

    public static VideoStartedDelegate OnVideoStarted;
    public static VideoFinishedDelegate OnVideoFinished;
    public static bool videoAvailable;

    public static void Configure(string appVersion, string appId, params string[] zoneIds) { Debug.Log("AdColony: configured"); }

    public static bool IsVideoAvailable(string zoneId) { return videoAvailable; }

    public static void ShowVideoAd(string zoneId)
    {
        if (OnVideoStarted != null) OnVideoStarted();
        if (OnVideoFinished != null) OnVideoFinished(true);
    }
}
