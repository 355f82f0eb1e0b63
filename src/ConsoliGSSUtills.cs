/*
 * The game's own helper in front of the ad plug-in: interstitials, banner and exit ads are skipped
 * once ads were removed (PlayerPrefs isRemoveAds); rewarded videos stay on offer. SendEmail opens a
 * mail to the studio with the given subject.
 */
using UnityEngine;

public class ConsoliGSSUtills
{
    static bool isAdsRemoved()
    {
        return PlayerPrefs.GetInt(GameConstants.isRemoveAds, 0) == 1;
    }

    public static void showAd(int placement)
    {
        if (!isAdsRemoved())
        {
            ConsoliAds.Instance.ShowInterstitial(placement);
        }
    }
    public static void showBanner()
    {
        if (!isAdsRemoved())
        {
            ConsoliAds.Instance.ShowBanner();
        }
    }
    public static void hideBanner()
    {
        ConsoliAds.Instance.HideBanner();
    }
    public static void showExitAd()
    {
        if (!isAdsRemoved())
        {
            ConsoliAds.Instance.ShowExitAd();
        }
    }
    public static void showRewardedVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo();
    }
    public static void removeAds()
    {
        PlayerPrefs.SetInt(GameConstants.isRemoveAds, 1);
        hideBanner();
    }
    public static void SendEmail(string subject)
    {
        Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString(subject));
    }
}
