/*
 * Shows a banner ad and an interstitial ad together through the ad SDK's singleton.
 */
using UnityEngine;

public class myAdCalls : MonoBehaviour
{

    public void MenuAdsCall()
    {
        ConsoliAds.Instance.ShowBanner(9);
        ConsoliAds.Instance.ShowInterstitial(0);

    }
}
