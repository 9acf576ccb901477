/*
 * Checks how AddAdsIds picks its ad ids and banner settings. Values stored in PlayerPrefs beat the
 * inspector values, and a remote descriptor only writes its ids to PlayerPrefs, so they take
 * effect at the next Awake. Other tests cover the cross-promotion flag that a permission download
 * sets, and the settings written after a purchase. Each test builds the component with Ads(...),
 * drives frames through EngineHost, and waits on PlayerPrefs, the log or opened URLs until the
 * background download is done.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
    /// <summary>
    /// The tests set Application.identifier to this value. Only a descriptor entry whose Id matches
    /// it is acted on.
    /// </summary>
    const string App = "com.games.town";

    /// <summary>
    /// The counter goes into the JSON as a string and also sets the banner id. For example,
    /// Entry(App, 2) carries updateCounter "2" and admobBanner "remote-banner-2", which the tests
    /// later expect in PlayerPrefs. Every entry hides the banner (show_banner "0") and asks for
    /// banner type 2.
    /// </summary>
    static string Entry(string id, int counter)
    {
        return "{\"Id\":\"" + id + "\",\"updateCounter\":\"" + counter + "\",\"show_banner\":\"0\",\"banner_type\":\"2\","
            + "\"admobBanner\":\"remote-banner-" + counter + "\",\"unityId\":\"remote-unity\"}";
    }

    /// <summary>
    /// Wraps the entries in a version-3 document under the Android app list, the shape the
    /// component parses.
    /// </summary>
    static string Descriptor(params string[] entries)
    {
        return "{\"Version\":\"3\",\"AppsList-Android\":[" + string.Join(",", entries) + "]}";
    }

    [Fact]
    public void AwakeTakesStoredSettingsOverTheInspectorAndTheBannerShowsAndHides()
    {
        PlayerPrefs.SetString("admobBanner", "stored-banner");
        PlayerPrefs.SetInt("banner_type", (int)BannerType.Smart_Banner);
        PlayerPrefs.SetString("unityId", "stored-unity");
        AddAdsIds ads = Ads();
        // One 0.02 s step is enough for IntitializeAdmob.bannerView to exist. The interstitial
        // still has its inspector value because no stored value was set for it.
        EngineHost.Step(0.02f);
        Assert.Equal("inspector-interstitial", AddAdsIds.admobInter);
        Assert.Equal("stored-unity", Advertisement.gameId);
        BannerView banner = IntitializeAdmob.bannerView;
        Assert.Equal("stored-banner", banner.AdUnitId);
        Assert.Same(AdSize.SmartBanner, banner.Size);
        Assert.Equal(AdPosition.Top, banner.Position);
        ads.HideBanner();
        Assert.False(banner.IsVisible);
        ads.ShowBanner();
        Assert.True(banner.IsVisible);
    }

    [Fact]
    public void SwitchedOffBannersAreDestroyedAndRemovedAdsOrAnUnsetTypeMakeNone()
    {
        PlayerPrefs.SetInt("show_banner", 0);
        AddAdsIds ads = Ads();
        EngineHost.Step(0.02f);
        BannerView banner = IntitializeAdmob.bannerView;
        Assert.Same(AdSize.Banner, banner.Size);
        ads.ShowBanner();
        Assert.True(banner.IsDestroyed);

        // A banner type of 0, or RemoveAds set while a type is chosen, leaves bannerView null.
        PlayerPrefs.SetInt("banner_type", 0);
        Ads();
        EngineHost.Step(0.02f);
        Assert.Null(IntitializeAdmob.bannerView);

        PlayerPrefs.SetInt("banner_type", 1);
        PlayerPrefs.SetInt("RemoveAds", 1);
        Ads();
        EngineHost.Step(0.02f);
        Assert.Null(IntitializeAdmob.bannerView);
    }

    [Fact]
    public void RemoteIdsWithAHigherCounterAreStoredAndTheNextAwakeUsesThem()
    {
        Application.identifier = App;
        // The entry for another app comes first and has a higher counter, 9. It is skipped, and
        // the matching entry's counter 2 is stored because it beats the missing stored counter.
        using (LocalServer server = new LocalServer(new Dictionary<string, string> { ["ids.json"] = Descriptor(Entry("com.games.other", 9), Entry(App, 2)) }))
        {
            Ads(server.Root + "ids.json");
            StepUntil(() => PlayerPrefs.GetInt("updateCounter") == 2);
        }
        Assert.Equal("remote-banner-2", PlayerPrefs.GetString("admobBanner"));
        // The download only writes to PlayerPrefs. The static admobBan keeps its inspector value
        // until the next Awake.
        Assert.Equal("inspector-banner", AddAdsIds.admobBan);

        AddAdsIds next = Ads();
        Assert.Equal("remote-banner-2", AddAdsIds.admobBan);
        Assert.Equal(BannerType.Smart_Banner, AddAdsIds.Banner_Type);
        // The stored show_banner "0" becomes hideBanner, and banner_type "2" becomes Smart_Banner.
        Assert.Equal(ShowBannerEnum.hideBanner, next.showBanner);
        Assert.Equal("remote-unity", Advertisement.gameId);
    }

    [Fact]
    public void AnEqualCounterOrAnotherAppsEntryStoresNothing()
    {
        Application.identifier = App;
        PlayerPrefs.SetInt("updateCounter", 2);
        Dictionary<string, string> files = new Dictionary<string, string> { ["equal"] = Descriptor(Entry(App, 2)), ["other"] = Descriptor(Entry("com.games.other", 5)) };
        using (LocalServer server = new LocalServer(files))
        {
            Ads(server.Root + "equal");
            // The stored counter 2 equals the entry's counter 2, so nothing is written. Waiting
            // for each app's log line shows that both descriptors were read before the checks run.
            StepUntil(() => log.ToString().Contains("Id of Application." + App));
            Ads(server.Root + "other");
            StepUntil(() => log.ToString().Contains("Id of Application.com.games.other"));
        }
        Assert.False(PlayerPrefs.HasKey("admobBanner"));
        Assert.Equal(2, PlayerPrefs.GetInt("updateCounter"));
    }

    [Fact]
    public void ABadDescriptorOrARefusedDownloadIsLoggedAndStoresNothing()
    {
        Application.identifier = App;
        // The descriptor is cut off after the opening bracket, so parsing fails and is logged. A
        // refused connection is logged as a WWW error instead, and neither case stores a counter.
        using (LocalServer server = new LocalServer(new Dictionary<string, string> { ["bad"] = "{\"Version\": 3, \"AppsList-Android\": [" }))
        {
            Ads(server.Root + "bad");
            StepUntil(() => log.ToString().Contains("NativeAds: Error parsing downloaded descriptor file"));
        }
        Ads(LocalServer.Refused);
        StepUntil(() => log.ToString().Contains("AdsIds: WWW error"));
        Assert.False(PlayerPrefs.HasKey("updateCounter"));
    }

    [Fact]
    public void PermissionFalseTurnsCrossPromotionOff()
    {
        using (LocalServer server = new LocalServer(new Dictionary<string, string> { ["cb"] = "{\"CB_Permission\":[{\"Permission\":\"false\"}]}" }))
        {
            Ads(permissionUrl: server.Root + "cb");
            // The flag is still on right after Ads() and goes off only once the download has been
            // parsed.
            Assert.True(AddAdsIds.CB_Promotion);
            StepUntil(() => !AddAdsIds.CB_Promotion);
        }
    }

    [Fact]
    public void ARefusedPermissionTurnsItOffAndUnparsableTextIsReportedAndKeepsIt()
    {
        // A refused download also turns the flag off. Text that cannot be parsed instead opens a
        // report mail and leaves the flag on.
        Ads(permissionUrl: LocalServer.Refused);
        StepUntil(() => !AddAdsIds.CB_Promotion);

        using (LocalServer server = new LocalServer(new Dictionary<string, string> { ["cb"] = "permission: maybe" }))
        {
            Ads(permissionUrl: server.Root + "cb");
            StepUntil(() => EngineHost.openedURLs.Count > 0);
        }
        Assert.StartsWith("mailto:reports@games.example?subject=Exception%20in%20function%20not%20set&body=", EngineHost.openedURLs.Single());
        Assert.True(AddAdsIds.CB_Promotion);
    }

    [Fact]
    public void PurchasesRemoveAdsOrUnlockAllAndABadIndexIsMailed()
    {
        Ads();
        EngineHost.Step(0.02f);
        BannerView banner = IntitializeAdmob.bannerView;
        // Index 0 sets only RemoveAds, destroys the live banner and clears bannerView. Index 1
        // sets both UnlockAll and RemoveAds.
        AddAdsIds.AfterPurchased(0);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));
        Assert.True(banner.IsDestroyed);
        Assert.Null(IntitializeAdmob.bannerView);

        PlayerPrefs.DeleteAll();
        AddAdsIds.AfterPurchased(1);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));

        // An index out of range throws, and the exception text appears in the body of the report
        // mail.
        AddAdsIds.AfterPurchased(5);
        string mail = EngineHost.openedURLs.Single();
        Assert.StartsWith("mailto:reports@games.example?subject=Exception%20in%20function%20not%20set&body=Index%20was%20outside", mail);
    }
}
