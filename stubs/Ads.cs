// Stand-in for the ad service, which is not rebuilt: it shows nothing and reports every rewarded
// video as watched.
using System;
using UnityEngine;

public static class AdsService
{
    public static void ShowRewardedVideo(Action<bool> onClosed)
    {
        StandIn.Log("ad: rewarded video (stand-in, nothing shown)");
        onClosed(true);
    }
}
