using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;
using SimpleJSON;
using LitJson;


/// <summary>
/// Settings sit in static fields so other scripts read them without a reference; Awake fills them
/// once.
/// </summary>
public class AddAdsIds : MonoBehaviour
{


    public static AddAdsIds instance;

    [Header("Admob Ids")]
    public string admobBanner;
    public string admobInterstial;
    public string admobRewarded;
    public AdPosition adsPosition;


    public static string admobBan;
    public static string admobReward;
    public static string admobInter;
    public static AdPosition _adsposition;
    public static BannerType Banner_Type;
    [Header("Unity Ads")]
    public string unityId;

    [Header("App Lovin")]
    public string LovinID;
    public static string _lovinid;

    [Header("Iron Source Define")]
    public string ironSourceId;
    public static string _ironId;

    [Header("Extra Stuff")]
    public string moreGames;
    public string ratesusIOS;
    public string ratesusAndroid;
    public string privacypolicy;
    public int pause_ads_sequence;
    public int menu_ads_sequence;
    public int gameEnd_ads_sequence;
    public int selection_ads_sequence;
    public int rewarded_ads_sequence;

    public static string more_games;
    public static string rates_us;
    public static string privacy_policy;

    [Header("Chartboost Dropbox")]
    [Tooltip("This is for enable cross promotion through Chartboost. It's link will change according to account.")]
    public string CB_permissionUrl = "https://promo.example/CB-CrossPromotion.json?raw=1";
    public JsonData itemData;
    public static bool CB_Promotion;

    [Header("Cross Promotion Dropbox Links")]
    [Tooltip("This is for cross promotion on more game panel.This link will change according to account. So check this link before final build.")]
    public string moreGamesLink;
    [Tooltip("This is for cross promotion Ad. It will show on main menu or On any other Panel where you have space to place it. It's link will change according to account.")]
    public string nativeAdsLink;
    [Tooltip("This is for cross promotion on Loading Screen. It's link will change according to account.")]
    public string loadingScreenLink;

    [Header("Link for Ads Ids in DropBox")]
    [Tooltip("This link of drop box for Ads Id runtime replacment.")]
    public string adsIdsDropboxLink;

    [Header("Text to show with Share Image")]
    [Tooltip("This is Text to share with image. Your text will be properly describe your screenshot And must include rateus link with it.")]
    public string textToShare;

    public static int adsCounter = 0;
    [Header("Unity InApp Define")]
    public InAppKeys[] InAppIds;
    public static InAppKeys[] keys;
    public GameObject inAppGameObject;
    public static GameObject inappObj;

    private int appIndex;
    private AdIdsObject item;
    public BannerType bannerType = BannerType.Simple_Banner;
    public ShowBannerEnum showBanner = ShowBannerEnum.showBanner;
    void Awake()
    {
        try
        {
            instance = this;
            adsCounter = 0;
            CB_Promotion = true;
            // Survives scene loads; a later copy's Awake would overwrite instance and every static
            // field.
            DontDestroyOnLoad(this.gameObject);
            // Values stored by a remote update take precedence over the inspector defaults given
            // as fallbacks.
            Banner_Type = (BannerType)PlayerPrefs.GetInt("banner_type", (int)bannerType);

            admobBan = PlayerPrefs.GetString("admobBanner", admobBanner);
            admobInter = PlayerPrefs.GetString("admobInterstial", admobInterstial);
            admobReward = PlayerPrefs.GetString("admobRewarded", admobRewarded);
            _adsposition = adsPosition;

            Advertisement.Initialize(PlayerPrefs.GetString("unityId", unityId));

            showBanner = (ShowBannerEnum)PlayerPrefs.GetInt("show_banner", (int)showBanner);
            _lovinid = PlayerPrefs.GetString("LovinID", LovinID);
            _ironId = PlayerPrefs.GetString("ironSourceId", ironSourceId);

            more_games = moreGames;
#if UNITY_IOS
            rates_us = ratesusIOS;
#else
            rates_us = ratesusAndroid;
#endif
            privacy_policy = privacypolicy;

            keys = InAppIds;
            inappObj = inAppGameObject;
        }
        catch (Exception e)
        {
            // An exception aborts the rest of Awake, so later statics such as keys and inappObj
            // stay unset.
            GeneralScript._instance.SendExceptionEmail(e.Message, "function not set");
        }
    }

    void Start()
    {
        // Awake has read the stored ids; these may store newer ones for the next Awake.
        StartCoroutine(DownloadJson());
        StartCoroutine(CheckCB_Cross_Permission());
    }

    /// <summary>
    /// When banners are switched off, both ShowBanner and HideBanner destroy the banner instead.
    /// </summary>
    public void ShowBanner()
    {
        if (IntitializeAdmob.bannerView != null)
        {
            if (showBanner == ShowBannerEnum.showBanner)
            {
                IntitializeAdmob.bannerView.Show();
            }
            else
            {
                IntitializeAdmob.bannerView.Destroy();
            }
        }
    }
    public void HideBanner()
    {
        if (IntitializeAdmob.bannerView != null)
        {
            if (showBanner == ShowBannerEnum.showBanner)
            {
                IntitializeAdmob.bannerView.Hide();
            }
            else
            {
                IntitializeAdmob.bannerView.Destroy();
            }
        }
    }
    void OnValidate()
    {
    }

    IEnumerator CheckCB_Cross_Permission()
    {

        WWW www = new WWW(CB_permissionUrl);
        yield return www;

        try
        {
            // A network error turns promotion off; a parse failure is only reported and keeps the
            // previous value, true since Awake.
            if (www.error != null)
            {
                CB_Promotion = false;
            }
            else
            {
                itemData = JsonMapper.ToObject(www.text);
                // Expects {"CB_Permission":[{"Permission":"true"}]}; bool.Parse ignores case and
                // throws on any other text.
                CB_Promotion = bool.Parse(itemData["CB_Permission"][0]["Permission"].ToString());
            }
        }
        catch (Exception e)
        {
            GeneralScript._instance.SendExceptionEmail(e.Message, "function not set");
        }
    }

    /// <summary>
    /// Writes PlayerPrefs only, so ids already loaded stay in use until the next Awake reads them.
    /// </summary>
    private void UpdateAdIds(AdIdsObject adIdsObject)
    {
        PlayerPrefs.SetString("AppTitle", adIdsObject.AppTitle);
        PlayerPrefs.SetString("app_Id", adIdsObject.app_Id);
        // Storing the counter stops the same descriptor from being applied again.
        PlayerPrefs.SetInt("updateCounter", adIdsObject.updateCounter);
        PlayerPrefs.SetInt("pause_ads_sequence", adIdsObject.pause_ads_sequence);
        PlayerPrefs.SetInt("menu_ads_sequence", adIdsObject.menu_ads_sequence);
        PlayerPrefs.SetInt("selection_ads_sequence", adIdsObject.selection_ads_sequence);
        PlayerPrefs.SetInt("gameEnd_ads_sequence", adIdsObject.gameEnd_ads_sequence);
        PlayerPrefs.SetInt("rewarded_ads_sequence", adIdsObject.rewarded_ads_sequence);
        PlayerPrefs.SetInt("show_banner", adIdsObject.show_banner);
        PlayerPrefs.SetInt("banner_type", adIdsObject.banner_type);
        PlayerPrefs.SetString("admobBanner", adIdsObject.admobBanner);
        PlayerPrefs.SetString("admobInterstial", adIdsObject.admobInterstial);
        PlayerPrefs.SetString("admobRewarded", adIdsObject.admobRewarded);
        PlayerPrefs.SetString("unityId", adIdsObject.unityId);
        PlayerPrefs.SetString("LovinID", adIdsObject.LovinID);
        PlayerPrefs.SetString("ironSourceId", adIdsObject.ironSourceId);
        PlayerPrefs.SetString("chartboostAppID", adIdsObject.chartboostAppID);
        PlayerPrefs.SetString("chartboostAppSignature", adIdsObject.chartboostAppSignature);
    }

    /// <summary>
    /// value indexes the InApp keys; an out-of-range index throws and is reported, not rethrown.
    /// </summary>
    public static void AfterPurchased(int value)
    {
        try
        {
            if (keys[value].removeads)
            {
                print("remove Ads");
                IntitializeAdmob._instance.DestoryBanner();
                PlayerPrefs.SetInt("RemoveAds", 1);
            }
            if (keys[value].unLockAll)
            {
                print("UnlockALL Ads");
                // Unlocking everything also implies ad removal.
                PlayerPrefs.SetInt("RemoveAds", 1);
                PlayerPrefs.SetInt("UnlockAll", 1);
                IntitializeAdmob._instance.DestoryBanner();
            }
            if (keys[value].rewardAmount != 0)
            {
                print("Ads  Reward");
            }
        }
        catch (Exception e)
        {
            GeneralScript._instance.SendExceptionEmail(e.Message, "function not set");
        }
    }
    IEnumerator DownloadJson()
    {
        WWW www = new WWW(adsIdsDropboxLink);
        yield return www;

        if (www.error != null)
        {
            Debug.LogError("AdsIds: WWW error: " + www.error);
        }
        else
        {
            Debug.LogError("AdsIds: Descriptor downloaded");
            // Waits for parsing and any id update before this coroutine ends.
            yield return StartCoroutine(this.GetAdsIds(www.text));
        }
    }

    AdIdsObject parseItem(JSONNode node)
    {
        Debug.LogError("AdsIds: parsing item " + (string)node["Id"]);
        return new AdIdsObject()
        {
            AppTitle = node["AppTitle"],
            app_Id = node["Id"],
            updateCounter = Convert.ToInt32((string)node["updateCounter"]),
            pause_ads_sequence = Convert.ToInt32((string)node["pause_ads_sequence"]),
            menu_ads_sequence = Convert.ToInt32((string)node["menu_ads_sequence"]),
            gameEnd_ads_sequence = Convert.ToInt32((string)node["gameEnd_ads_sequence"]),
            selection_ads_sequence = Convert.ToInt32((string)node["selection_ads_sequence"]),
            rewarded_ads_sequence = Convert.ToInt32((string)node["rewarded_ads_sequence"]),
            show_banner = Convert.ToInt32((string)node["show_banner"]),
            banner_type = Convert.ToInt32((string)node["banner_type"]),
            admobBanner = node["admobBanner"],
            admobInterstial = node["admobInterstial"],
            admobRewarded = node["admobRewarded"],
            unityId = node["unityId"],
            LovinID = node["LovinID"],
            ironSourceId = node["ironSourceId"],
            chartboostAppID = node["chartboostAppID"],
            chartboostAppSignature = node["chartboostAppSignature"],
        };

    }
    AdsIdsDescriptor parseJsonResponse(string json)
    {
        // Only the "AppsList-Android" array is read, whatever the running platform.
        string appType = "-Android";
        try
        {
            item = new AdIdsObject();
            AdsIdsDescriptor dataDescriptor = new AdsIdsDescriptor();
            JSONNode root = JSON.Parse(json);
            dataDescriptor.Version = root["Version"].AsInt;
            JSONArray list = root["AppsList" + appType].AsArray;
            dataDescriptor.AppsCount = list.Count;
            for (int i = 0; i < list.Count; i++)
            {
                item = parseItem(list[i]);
                dataDescriptor.Items.Add(item);
            }
            return dataDescriptor;
        }
        catch (Exception)
        {
            Debug.LogError("NativeAds: Json parse error");
        }
        return null;
    }
    private IEnumerator GetAdsIds(string responseJson)
    {
        AdsIdsDescriptor descriptor = parseJsonResponse(responseJson);
        if (descriptor == null)
        {
            Debug.LogError("NativeAds: Error parsing downloaded descriptor file");
            yield break;
        }
        string currentAppId = Application.identifier;
        appIndex = -1;
        for (int i = 0; i < descriptor.Items.Count; i++)
        {
            Debug.LogError("Id of Application." + descriptor.Items[i].app_Id);

            // The first entry whose Id equals the bundle identifier wins; with no match nothing is
            // stored.
            if (string.Compare(descriptor.Items[i].app_Id, currentAppId) == 0)
            {
                appIndex = i;
                break;
            }
        }
        if (appIndex != -1)
        {
            OtherVerfication(descriptor.Items[appIndex]);
            yield break;
        }
    }

    public void OtherVerfication(AdIdsObject adIdsObject)
    {
        // Only a strictly higher counter applies: stored 3 and remote 4 updates, remote 3 is
        // ignored. A first update needs a counter of at least 1.
        if (adIdsObject.updateCounter > PlayerPrefs.GetInt("updateCounter", 0))
        {
            UpdateAdIds(adIdsObject);

        }
    }
}
