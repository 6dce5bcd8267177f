// Stand-in for the ad service, which is not rebuilt: it only says what it was asked to show, and keeps
// the last request in asked.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
    public string asked;

    void Ask(string request)
    {
        asked = request;
        Debug.Log("AdsInappManager: " + request);
    }

    public void showInterstitialAd() { Ask("showInterstitialAd"); }
    public void showBannerAd() { Ask("showBannerAd"); }
    public void hideBannerAd() { Ask("hideBannerAd"); }
    public void showMoreApps() { Ask("showMoreApps"); }
    public void ShowPrivacyPolicy() { Ask("ShowPrivacyPolicy"); }
    public void showRateUs() { Ask("showRateUs"); }
}
