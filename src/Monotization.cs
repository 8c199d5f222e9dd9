using UnityEngine.Advertisements;

public static class Monotization
{
    /// <summary>
    /// Initialises Unity Ads once; later calls do nothing.
    /// </summary>
    public static void LoadAds()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(AdsConfig.UnityAdAdID);
        }
    }

    /// <summary>
    /// Shows one ad from the first network in AdsConfig.NetWorks() that has one ready. The project
    /// holds no SDK for Airpush, ChartBoost or StartaApp, so those are passed over.
    /// </summary>
    public static void ShowAds()
    {
        foreach (NetworkType network in AdsConfig.NetWorks())
        {
            if (network == NetworkType.UnityAd && Advertisement.IsReady())
            {
                Advertisement.Show();
                return;
            }
        }
    }
}
