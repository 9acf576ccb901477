// The start: plays Unity's part. It tells the engine stand-in how each scene is built, loads the
// first scene and steps frames, then taps through the menu and the mall as a player would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const float Frame = 0.02f;

    static void Main()
    {
        Application.identifier = "com.games.town";
        // Keys must match the names that scripts pass to LoadScene. Main loads only 0.Splash, so
        // the later ShoppingMall1 lookup relies on the menu taps having loaded 2.ShoppinMall.
        EngineHost.scenes["0.Splash"] = BuildSplash;
        EngineHost.scenes["1.MainMenu"] = BuildMenu;
        EngineHost.scenes["2.ShoppinMall"] = BuildMall;

        SceneManager.LoadScene("0.Splash");
        // There is no frame limit: the loop ends only once a script has loaded 1.MainMenu.
        while (SceneManager.GetActiveScene().name != "1.MainMenu")
        {
            EngineHost.Step(Frame);
        }
        EngineHost.Run(0.5f);
        MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        Console.WriteLine("[example] tap Accept, then Play");
        menu.PolicyAccept();
        menu.PlayBtnClicked();
        EngineHost.Run(0.5f);

        ShoppingMall1 mall = UnityEngine.Object.FindObjectOfType<ShoppingMall1>();
        Console.WriteLine("[example] tap the camera, then the printer");
        mall.ClickPhoto();
        EngineHost.Run(1.2f);
        mall.PrintImage();
        EngineHost.Step(Frame);
        // Photo is built with no sprite, so this line relies on the photo tap assigning one;
        // otherwise sprite is null and reading its name throws.
        Console.WriteLine("[example] photo of " + mall.CharacterName + ": " + mall.Photo.sprite.name + ", " + mall.printPosition.childCount + " print of it");

        Console.WriteLine("[example] tap the cash machine four times");
        for (int i = 0; i < 4; i++)
        {
            mall.CashMachineClicked();
            EngineHost.Step(Frame);
        }
        Console.WriteLine("[example] receipts: " + mall.recepitPoint.childCount + ", cash machine enabled: " + mall.cashMachineBtn[0].enabled);

        Console.WriteLine("[example] drag the bottle into the bin");
        // Find returns only active objects, so both must be active here or the drag below fails on
        // null.
        GameObject bottle = GameObject.Find("Bottle");
        GameObject bin = GameObject.Find("Bin");
        EngineHost.SetMouse(true, ToScreen(bottle.transform.position));
        EngineHost.Step(Frame);
        // The bottle's position is read again on each pass, so if the drag script carries the
        // bottle with the pointer, each step covers a tenth of what is left. At i = 10 the target
        // is the bin's position either way.
        for (int i = 1; i <= 10; i++)
        {
            EngineHost.SetMouse(true, ToScreen(bottle.transform.position + (bin.transform.position - bottle.transform.position) * (i / 10f)));
            EngineHost.Step(Frame);
        }
        // The physics contact, once the bottle is over the bin.
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(bottle.transform.position, Vector2.zero, 0))
        {
            // A zero direction makes this a point test at the bottle's centre. The bottle's own
            // box also holds that point, so only the bin's hit is passed on.
            if (hit.transform == bin.transform)
            {
                bin.SendMessage("OnTriggerEnter2D", bottle.GetComponent<BoxCollider2D>());
            }
        }
        EngineHost.SetMouse(false, Input.mousePosition);
        EngineHost.Run(0.5f);
        // The bottle began under ItemParent and the bin's Animator was built disabled, so another
        // parent name and true here show the drop was handled.
        Console.WriteLine("[example] " + bottle.name + " is in the " + bottle.transform.parent.name + ", bin animator on: " + bin.GetComponent<Animator>().enabled);
        // The bin animation's event empties it.
        bin.SendMessage("BinItemsDestroy");
        EngineHost.Step(Frame);
        Console.WriteLine("[example] bin emptied: " + (bin.transform.childCount == 0));
    }

    static Vector3 ToScreen(Vector3 world)
    {
        Camera camera = Camera.main;
        float pixelsPerUnit = camera.pixelHeight / (2 * camera.orthographicSize);
        Vector3 eye = camera.transform.position;
        return new Vector3(camera.pixelWidth / 2f + (world.x - eye.x) * pixelsPerUnit, camera.pixelHeight / 2f + (world.y - eye.y) * pixelsPerUnit, 0);
    }

    /// <summary>
    /// The constructor adds the components before SetParent, so each one is passed to
    /// EngineHost.Wake while the object is still a root. SetParent with false keeps the local
    /// position.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Unlike Make's components, T is added after parenting, and x and y are local to the parent.
    /// </summary>
    static T Ui<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
    {
        T component = Make(name, parent).AddComponent<T>();
        component.transform.localPosition = new Vector3(x, y, 0);
        return component;
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static void BuildSplash()
    {
        Make("Splash", null, typeof(Splash));
        GameObject manager = Make("AdsManager", null);
        AddAdsIds ads = manager.AddComponent<AddAdsIds>();
        ads.admobBanner = "banner-id";
        ads.unityId = "unity-id";
        // The downloads stay on this machine: empty links fail at once.
        ads.adsIdsDropboxLink = "";
        ads.CB_permissionUrl = "";
        ads.moreGames = "https://games.example/more";
        manager.AddComponent<GeneralScript>().reportEmail = "reports@games.example";
        manager.AddComponent<IntitializeAdmob>();
        // AudioSource comes first, so it is already present when SoundManager is added.
        SoundManager sounds = Make("SoundManager", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
        sounds.PhotoClick = new AudioClip { name = "PhotoClick" };
        sounds.CashMachineBtn = new AudioClip { name = "CashMachineBtn" };
        sounds.clickSound = new[] { new AudioClip { name = "Click" } };
        sounds.particleSounds = new[] { new AudioClip { name = "Sparkle" } };
    }

    static void BuildMenu()
    {
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        MainMenu menu = Make("MainMenu", canvas).AddComponent<MainMenu>();
        menu.glowPlay = Ui<Image>("GlowPlay", canvas).gameObject;
        menu.glowTitle = Ui<Image>("GlowTitle", canvas).gameObject;
        menu.sunGlow = Ui<Image>("SunGlow", canvas).gameObject;
        menu.spinner = Ui<Image>("Spinner", canvas).gameObject;
        menu.exitPanel = Ui<Image>("ExitPanel", canvas).gameObject;
        menu.exitPanel.SetActive(false);
        menu.policyPanel = Ui<Image>("PolicyPanel", canvas).gameObject;
    }

    static void BuildMall()
    {
        GameObject eye = Make("Main Camera", null, typeof(Camera));
        eye.tag = "MainCamera";
        eye.transform.position = new Vector3(0, 0, -10);
        // A canvas scaled so one local unit is one screen pixel.
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        // The camera shows 2 × 5 = 10 world units over 1080 rows. The bottle at local (-300, -200)
        // lands at world (-2.78, -1.85), which ToScreen turns into pixel (660, 340).
        canvas.localScale = Vector3.one * (10f / 1080f);
        Transform items = Make("ItemParent", canvas, typeof(RectTransform)).transform;
        Make("BgSound", canvas, typeof(AudioSource));

        DragAndDropCaltalia drag = Make("DragAndDrop", canvas).AddComponent<DragAndDropCaltalia>();
        drag.ItemParent = items.gameObject;
        drag.CurrentScroll = Ui<ScrollRect>("Scroll", canvas);
        drag.dropSound = Make("DropSound", canvas).AddComponent<AudioSource>();
        drag.bucketSound = Make("BucketSound", canvas).AddComponent<AudioSource>();

        ShoppingMall1 mall = Make("ShoppingMall", canvas).AddComponent<ShoppingMall1>();
        mall.PhotoChainOff = Ui<Image>("PhotoChainOff", canvas).gameObject;
        mall.PhotoChainOn = Ui<Image>("PhotoChainOn", canvas).gameObject;
        mall.PhotoChainOn.SetActive(false);
        mall.flashLight = Make("FlashLight", canvas).AddComponent<Animation>();
        mall.flashLight.clip = new AnimationClip { name = "Flash", length = 0.3f };
        mall.Photo = Ui<Image>("Photo", canvas);
        mall.Photo.gameObject.SetActive(false);
        mall.CharParent = Make("CharParent", canvas, typeof(RectTransform));
        Make("Boy1", mall.CharParent.transform, typeof(Image));
        mall.ScreenImage = new Sprite[19];
        for (int i = 0; i < 19; i++)
        {
            mall.ScreenImage[i] = Sprite("Screen" + i);
        }
        mall.printImagePrefab = EngineHost.Prefab(new GameObject("Print", typeof(Image)));
        mall.printPosition = Make("PrintPosition", canvas, typeof(RectTransform)).transform;
        mall.recepitPrefab = EngineHost.Prefab(new GameObject("Receipt", typeof(Image)));
        mall.recepitPoint = Make("ReceiptPoint", canvas, typeof(RectTransform)).transform;
        mall.recepitPoint2 = Make("ReceiptPoint2", canvas, typeof(RectTransform)).transform;
        mall.cashMachineBtn = new[] { Ui<Button>("CashMachine", canvas) };
        mall.cashMachineBtn2 = new[] { Ui<Button>("CashMachine2", canvas) };

        // The 150 by 200 box becomes about 1.39 by 1.85 world units around (2.78, -1.85); the
        // bottle's centre must end inside it for Main's raycast to hit.
        GameObject bin = Ui<Image>("Bin", canvas, 300, -200).gameObject;
        bin.AddComponent<BoxCollider2D>().size = new Vector2(150, 200);
        bin.GetComponent<BoxCollider2D>().isTrigger = true;
        bin.AddComponent<Animator>().enabled = false;
        bin.AddComponent<BinController>();
        GameObject bottle = Ui<Image>("Bottle", items, -300, -200).gameObject;
        bottle.tag = "BinItem";
        bottle.AddComponent<BoxCollider2D>().size = new Vector2(60, 120);
        bottle.AddComponent<Rigidbody2D>();
    }
}
