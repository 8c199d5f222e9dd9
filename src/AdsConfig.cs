/*
 * Holds static ad-network identifiers and a privacy link, and builds a fixed, ordered list of
 * network types.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsConfig : MonoBehaviour
{
    //-----------AIRPUSH------------
    public static string AirpushAdID = "YOUR_AIRPUSH_AD_ID";
    public static string AirpushAPIKey = "YOUR_AIRPUSH_API_KEY";
    //-----------UNITYADS------------
    public static string UnityAdAdID = "YOUR_UNITY_ADS_GAME_ID";
    //-----------END------------
    public static string privacyLink = "http://apps.example/";

    /// <summary>
    /// Builds a new list on every call, so a caller can change its copy without affecting later
    /// calls; entries go in a fixed order, UnityAd first and StartaApp last.
    /// </summary>
    public static List<NetworkType> NetWorks()
    {
        List<NetworkType> list = new List<NetworkType>();
        list.Add(NetworkType.UnityAd);
        list.Add(NetworkType.Airpush);
        list.Add(NetworkType.ChartBoost);
        list.Add(NetworkType.StartaApp);


        return list;
    }
}
