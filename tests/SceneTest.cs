using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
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

    // For downloads: frames until the condition holds, for ten seconds of real time at most.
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
            ads.adsIdsDropboxLink = idsUrl;
            ads.CB_permissionUrl = permissionUrl;
            ads.InAppIds = new[] { new InAppKeys { removeads = true }, new InAppKeys { unLockAll = true } };
            go.AddComponent<IntitializeAdmob>();
            go.AddComponent<GeneralScript>().reportEmail = "reports@games.example";
        });
        return ads;
    }

    /// <summary>
    /// A scene with the sound manager and the controller T, every object, component, sprite and
    /// clip its inspector names filled in as the scene would (arrays of three), then setup.
    /// </summary>
    protected static T Scene<T>(Action<T> setup = null) where T : MonoBehaviour
    {
        T controller = null;
        EngineHost.Build(() =>
        {
            Sounds();
            controller = Fill(Add<T>(typeof(T).Name));
            if (setup != null)
            {
                setup(controller);
            }
        });
        EngineHost.Step(0.02f);
        return controller;
    }

    protected static SoundManager Sounds()
    {
        return Fill(Make("SoundManager", null, typeof(AudioSource)).AddComponent<SoundManager>());
    }

    protected static T Fill<T>(T component) where T : Component
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType;
            if (field.GetValue(component) == null && type.IsArray && Fillable(type.GetElementType()))
            {
                Array array = Array.CreateInstance(type.GetElementType(), 3);
                for (int i = 0; i < 3; i++)
                {
                    array.SetValue(Made(type.GetElementType(), field.Name + i, component.transform), i);
                }
                field.SetValue(component, array);
            }
            else if (field.GetValue(component) == null && Fillable(type))
            {
                field.SetValue(component, Made(type, field.Name, component.transform));
            }
        }
        return component;
    }

    static bool Fillable(Type type)
    {
        return type == typeof(GameObject) || type == typeof(Sprite) || type == typeof(AudioClip) || typeof(Component).IsAssignableFrom(type);
    }

    static object Made(Type type, string name, Transform parent)
    {
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        GameObject go = Make(name, parent, typeof(Image));
        if (type == typeof(GameObject))
        {
            return go;
        }
        Component component = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
        if (component is Animation animation)
        {
            animation.clip = new AnimationClip { name = name };
        }
        return component;
    }

    /// <summary>
    /// The clip the sound manager plays now.
    /// </summary>
    protected static string Sound { get { AudioClip clip = SoundManager.Instance.GetComponent<AudioSource>().clip; return clip == null ? null : clip.name; } }

    /// <summary>
    /// The scene's drag and drop, under a camera that maps one screen pixel to one world unit.
    /// </summary>
    protected static DragAndDropCaltalia Drag()
    {
        GameObject eye = Make("Main Camera", null, typeof(Camera));
        eye.tag = "MainCamera";
        eye.transform.position = new Vector3(960, 540, -10);
        eye.GetComponent<Camera>().orthographicSize = 540;
        DragAndDropCaltalia drag = Add<DragAndDropCaltalia>("DragAndDrop");
        drag.ItemParent = Make("ItemParent", null, typeof(RectTransform));
        drag.CurrentScroll = Add<ScrollRect>("Scroll");
        drag.dropSound = Source("DropSound");
        drag.bucketSound = Source("BucketSound");
        return drag;
    }

    /// <summary>
    /// An audio source holding a clip of its own name.
    /// </summary>
    protected static AudioSource Source(string name, Transform parent = null)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.clip = new AudioClip { name = name };
        return source;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }
}
