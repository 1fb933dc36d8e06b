/*
 * Stores the ad network setup as a ScriptableObject asset. For each network it keeps an enable
 * flag, per-platform flags, app and placement IDs, and a default order and weight.
 * AdvertiserSettings pairs one network with an order and a weight and keeps the network's name as
 * a string, and AdOrder holds a list of them. No logic runs here beyond that constructor and one
 * getter.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MobileAds
{
    [System.Serializable]
    public class AdOrder
    {
        /// <summary>
        /// Initialized empty, so a new AdOrder starts with a usable list.
        /// </summary>
        public List<AdvertiserSettings> advertisers = new List<AdvertiserSettings>();
    }

    public class AdSettings : ScriptableObject
    {
        public bool debugMode = false;
        public bool useOrder = false;

        //Vungle
        public bool useVungle = false;
        public bool vungleAndroid = false;
        public bool vungleIos = false;
        public bool vungleWindows = false;
        public string vungleAndroidAppId;
        public string vungleIosAppId;
        public string vungleWinAppId;
        public string vungleAndroidPlacementInterstitial;
        public string vungleAndroidPlacementRewarded;
        public string vungleIOSPlacementInterstitial;
        public string vungleIOSPlacementRewarded;
        public string vungleWinPlacementInterstitial;
        public string vungleWinPlacementRewarded;
        /// <summary>
        /// Default orders across the six networks are distinct, from Heyzap at 1 up to Chartboost
        /// at 6, while every default weight is 20, so no network starts weighted above another.
        /// </summary>
        public int vungleOrder = 2;
        public int vungleWeight = 20;

        //Chartboost
        public bool useChartboost = false;
        public bool chartboostAndroid = false;
        public bool chartboostIos = false;
        public string chartboostAppIdAndroid;
        public string chartboostAppSignatureAndroid;
        public string chartboostAppIdIos;
        public string chartboostAppSignatureIos;
        public int chartboostOrder = 6;
        public int chartboostWeight = 20;

        //AdMob
        public bool useAdmob = false;
        public bool admobAndroid = false;
        public bool admobIos = false;
        public string admobRewardedVideoIdAnrdoid;
        public string admobInterstitialIdAndroid;
        public string admobBannerIdAnrdoid;
        public string admobRewardedVideoIdIos;
        public string admobInterstitialIdios;
        public string admobBannerIdIos;
        public int admobOrder = 5;
        public int admobWeight = 20;

        //AdColony
        public bool useAdColony = false;
        public bool adcolonyAndroid = false;
        public bool adcolonyIos = false;
        public string adColonyAppIdAndroid;
        public string adColonyInterstitialZoneIdAndroid;
        public string adColonyRewardedZoneIdAnrdoid;
        public string adColonyAppIdIos;
        public string adColonyInterstitialZoneIdIos;
        public string adColonyRewardedZoneIdIos;
        public int adcolonyOrder = 4;
        public int adcolonyWeight = 20;

        //Heyzap
        public bool useHeyzap = false;
        /// <summary>
        /// Unlike the other networks, Heyzap has a single publisher ID and no per-platform flags.
        /// </summary>
        public string heyzapPublisherId;
        public int heyzapOrder = 1;
        public int heyzapWeight = 20;

        //UnityAds
        public bool useUnityAds = false;
        public bool unityAdsAndroid = false;
        public bool unityAdsIos = false;
        public string unityAdsIdAnrdoid;
        public string unityAdsVideoAdPlacementAndroid;
        public string unityAdsRewardedAdPlacementAndroid;
        public string unityAdsIdIos;
        public string unityAdsVideoAdPlacementIos;
        public string unityAdsRewardedAdPlacementIos;
        public int unityAdsOrder = 3;
        public int unityAdsWeight = 20;

        //External File
        public string externalFileUrl = "Paste your external config file url here";
    }

    [System.Serializable]
    public class AdvertiserSettings
    {
        /// <summary>
        /// advertiserName is taken from the advertiser only here; assigning advertiser later leaves
        /// the stored name unchanged.
        /// </summary>
        public AdvertiserSettings(SuportedAdvertisers _advertiser, int _order, int _weight)
        {
            advertiser = _advertiser;
            advertiserName = _advertiser.ToString();
            order = _order;
            weight = _weight;
        }

        public SuportedAdvertisers advertiser;
        public string advertiserName;
        public int order;
        public int weight;

        /// <summary>
        /// Returns the stored field, not a value parsed from advertiserName.
        /// </summary>
        public SuportedAdvertisers GetAdvertiser()
        {
            return advertiser;
        }
    }
}
