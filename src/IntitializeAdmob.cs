using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Makes the AdMob banner from the settings AddAdsIds read in its Awake.
/// </summary>
public class IntitializeAdmob : MonoBehaviour
{
    public static IntitializeAdmob _instance;
    public static BannerView bannerView;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // A purchase that removed ads means no banner is made.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            RequestBanner();
        }
    }

    void RequestBanner()
    {
        // An unset BannerType matches neither size, so no banner is made.
        if (AddAdsIds.Banner_Type == BannerType.Simple_Banner)
        {
            bannerView = new BannerView(AddAdsIds.admobBan, AdSize.Banner, AddAdsIds._adsposition);
        }
        else if (AddAdsIds.Banner_Type == BannerType.Smart_Banner)
        {
            bannerView = new BannerView(AddAdsIds.admobBan, AdSize.SmartBanner, AddAdsIds._adsposition);
        }
        if (bannerView != null)
        {
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public void DestoryBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
    }
}
