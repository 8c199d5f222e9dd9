// Stand-in for the Unity Ads service, which is not rebuilt here: it is ready once initialised,
// and shows an ad by logging one line.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static bool isInitialized;
    static string gameId;

    public static void Initialize(string gameId)
    {
        Advertisement.gameId = gameId;
        isInitialized = true;
    }

    public static bool IsReady()
    {
        return isInitialized;
    }

    public static void Show()
    {
        Debug.Log("Unity Ads: ad shown for game " + gameId);
    }
}
