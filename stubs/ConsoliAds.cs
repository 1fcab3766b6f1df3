// Stand-in for the ConsoliAds ad SDK, which is not rebuilt: it shows no ad and says what it was asked.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner(int placeIndex)
    {
        Debug.Log("ConsoliAds: ShowBanner(" + placeIndex + ")");
    }

    public void ShowInterstitial(int placeIndex)
    {
        Debug.Log("ConsoliAds: ShowInterstitial(" + placeIndex + ")");
    }

    public void HideBanner()
    {
        Debug.Log("ConsoliAds: HideBanner()");
    }
}
