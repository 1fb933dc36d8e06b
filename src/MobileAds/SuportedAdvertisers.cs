namespace MobileAds
{
    public enum SuportedAdvertisers
    {
        Heyzap,
        Vungle,
        UnityAds,
        AdColony,
        AdMob,
        Chartboost
    }
}
