// Stand-ins for the ad SDKs' entry points: each only logs that an ad would show.
using UnityEngine;

public class Admob_Consent
{
    public static Admob_Consent _Instance = new Admob_Consent();

    public void showAds()
    {
        Debug.Log("ad: AdMob interstitial would show");
    }
}

public class SochoSdk
{
    public static SochoSdk Instance = new SochoSdk();

    public void ShowInterstitial()
    {
        Debug.Log("ad: interstitial would show");
    }
}

public class chart_Ads
{
    public static chart_Ads chart_AdsInstance = new chart_Ads();

    public void ShowAds()
    {
        Debug.Log("ad: Chartboost ad would show");
    }
}
