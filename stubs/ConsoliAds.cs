// Stand-in for the ConsoliAds ad SDK, which is not rebuilt: it shows no ad and says what it was asked.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner(int place) => Debug.Log("ConsoliAds: ShowBanner(" + place + ")");

    public void ShowInterstitial(int place) => Debug.Log("ConsoliAds: ShowInterstitial(" + place + ")");

    public void HideBanner() => Debug.Log("ConsoliAds: HideBanner()");
}
