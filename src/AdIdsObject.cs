/*
 * Holds an app's title, its identifiers for several ad networks, and integer settings for ad
 * sequences and banners, as plain data with no logic.
 */
using UnityEngine;
/// <summary>
/// Marking it serializable lets Unity's serializer and JsonUtility read and write all these public
/// fields.
/// </summary>
[System.Serializable]
public class AdIdsObject
{
    public string AppTitle;
    public string app_Id;
    public int updateCounter = 0;

    //AdsTypes
    public int pause_ads_sequence;
    public int menu_ads_sequence;
    public int selection_ads_sequence;
    public int gameEnd_ads_sequence;
    public int rewarded_ads_sequence;
    public int show_banner;
    public int banner_type;

    /// <summary>
    /// Network identifiers are kept as plain strings, with no checks on their format or whether
    /// they are empty.
    /// </summary>
    public string admobBanner;
    public string admobInterstial;
    public string admobRewarded;
    public string unityId;
    public string LovinID;
    public string ironSourceId;
    public string chartboostAppID;
    public string chartboostAppSignature;
}
