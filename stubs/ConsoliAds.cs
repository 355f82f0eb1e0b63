// Stand-in for the ConsoliAds ad plug-in (and the FyberPlugin namespace it brings): shows no ad,
// logs each one it is asked for; a rewarded video counts as watched and raises its shown event.
using UnityEngine;

namespace FyberPlugin { }

public class ConsoliAds
{
    public delegate void RewardedVideoShown();
    public static event RewardedVideoShown onRewardedVideoAdShownEvent;
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void LogScreen(string text) { Engine.Log("[ad log] " + text); }
    public void ShowInterstitial(int placement) { Engine.Log("[ad] interstitial " + placement); }
    public void ShowBanner() { Engine.Log("[ad] banner shown"); }
    public void HideBanner() { Engine.Log("[ad] banner hidden"); }
    public void ShowExitAd() { Engine.Log("[ad] exit ad"); }
    public void ShowRewardedVideo()
    {
        Engine.Log("[ad] rewarded video");
        if (onRewardedVideoAdShownEvent != null) onRewardedVideoAdShownEvent();
    }
}
