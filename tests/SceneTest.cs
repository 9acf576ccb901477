using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine, and objects made as a scene holds them.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// What the scripts printed and logged in this test.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        EngineHost.Reset();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Console.SetOut(console);
    }

    /// <summary>
    /// Steps frames until the condition holds, for at most ten seconds of real time (downloads).
    /// </summary>
    protected static void StepUntil(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 10, "timed out");
            EngineHost.Step(0.02f);
            System.Threading.Thread.Sleep(1);
        }
    }

    protected static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// The first scene's ad settings object, its inspector fields set; its downloads go only where
    /// the test points them (empty links fail at once).
    /// </summary>
    protected static AddAdsIds Ads(string idsUrl = "", string permissionUrl = "")
    {
        IntitializeAdmob.bannerView = null;
        AddAdsIds ads = null;
        EngineHost.Build(() =>
        {
            GameObject go = Make("AdsManager");
            ads = go.AddComponent<AddAdsIds>();
            ads.admobBanner = "inspector-banner";
            ads.admobInterstial = "inspector-interstitial";
            ads.unityId = "inspector-unity";
            ads.adsPosition = GoogleMobileAds.Api.AdPosition.Top;
            ads.moreGames = "https://games.example/more";
            ads.privacypolicy = "https://games.example/privacy";
            ads.ratesusAndroid = "https://games.example/rate-android";
            ads.ratesusIOS = "https://games.example/rate-ios";
            ads.adsIdsDropboxLink = idsUrl;
            ads.CB_permissionUrl = permissionUrl;
            ads.InAppIds = new[] { new InAppKeys { removeads = true }, new InAppKeys { unLockAll = true } };
            go.AddComponent<IntitializeAdmob>();
            go.AddComponent<GeneralScript>().reportEmail = "reports@games.example";
        });
        return ads;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }
}
