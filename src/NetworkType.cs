/// <summary>
/// Ad networks AdsConfig can list; Monotization shows ads only for UnityAd.
/// </summary>
public enum NetworkType
{
    UnityAd,
    Airpush,
    ChartBoost,
    StartaApp
}
