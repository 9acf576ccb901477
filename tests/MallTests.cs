/*
 * Tests the three shopping-mall controllers through scene builders that first add what each
 * controller needs (buttons, audio sources, sprites and registered prefabs), then drive clicks and
 * advance time with Run and Step. Mall1 covers the photo booth, cash machines, gate, stars, eye
 * shop, candles, horse, robot and radio. Mall2 covers the ATM, mobiles, music, disco and logos.
 * Mall3 covers the toilet, oven, gum machine and food logo. Timed checks run slightly past each
 * delay, so they confirm both that the state holds before the delay ends and that it changes
 * afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MallTests : SceneTest
{
    static ShoppingMall1 Mall1()
    {
        return Scene<ShoppingMall1>(m =>
        {
            m.gateTeddy.gameObject.AddComponent<Button>();
            m.robot.gameObject.AddComponent<Button>();
            m.radio.gameObject.AddComponent<AudioSource>();
            Add<AudioSource>("BgSound").clip = new AudioClip { name = "Music" };
            m.Photo.gameObject.SetActive(false);
            m.PhotoChainOn.SetActive(false);
            // Nineteen screen sprites; a child named "BabyBoy3" makes the photo show "Screen1".
            m.ScreenImage = Enumerable.Range(0, 19).Select(i => new Sprite { name = "Screen" + i }).ToArray();
            // Registering the prefabs lets the controller instantiate printed images and receipts.
            EngineHost.Prefab(m.printImagePrefab);
            EngineHost.Prefab(m.recepitPrefab);
        });
    }

    [Fact]
    public void PhotoShowsTheCharactersPictureOncePerSecondAndPrintsIt()
    {
        ShoppingMall1 m = Mall1();
        // Printing before any photo has been taken places nothing.
        m.PrintImage();
        Assert.Equal(0, m.printPosition.childCount);
        Make("BabyBoy3", m.CharParent.transform);
        m.ClickPhoto();
        Assert.Equal("Screen1", m.Photo.sprite.name);
        Assert.True(m.PhotoChainOn.activeSelf);
        Assert.Equal("PhotoClick", Sound);
        m.PrintImage();
        Assert.Equal("Screen1", m.printPosition.GetChild(0).GetComponent<Image>().sprite.name);

        // Renaming the character to an unknown name: a click within the first second is ignored
        // entirely, so nothing is logged. After 1.02 s the chain light is off, and the next click
        // logs the mismatch while keeping the previous sprite.
        m.CharParent.transform.GetChild(0).name = "Stranger";
        m.ClickPhoto();
        Assert.DoesNotContain("Charater Not Match", log.ToString());
        EngineHost.Run(1.02f);
        Assert.False(m.PhotoChainOn.activeSelf);
        m.ClickPhoto();
        Assert.Contains("Charater Not Match", log.ToString());
        Assert.Equal("Screen1", m.Photo.sprite.name);
    }

    [Fact]
    public void EveryFourthCashTapPrintsAReceiptAndTurnsBothMachinesOff()
    {
        ShoppingMall1 m = Mall1();
        // Three taps print nothing; the fourth prints one receipt and disables the buttons of both
        // machines.
        for (int i = 0; i < 3; i++)
        {
            m.CashMachineClicked();
        }
        Assert.Equal(0, m.recepitPoint.childCount);
        m.CashMachineClicked();
        Assert.Equal(1, m.recepitPoint.childCount);
        Assert.All(m.cashMachineBtn.Concat(m.cashMachineBtn2), b => Assert.False(b.enabled));
        // The second machine keeps its own count. Calling the method directly bypasses the
        // disabled buttons, and four taps print one receipt at recepitPoint2.
        for (int i = 0; i < 4; i++)
        {
            m.CashMachineClicked2();
        }
        Assert.Equal(1, m.recepitPoint2.childCount);
    }

    [Fact]
    public void GatesAndStarsSpinUntilTheirDelaysEnd()
    {
        ShoppingMall1 m = Mall1();
        m.GateTeddyClicked();
        m.ToyIconClicked();
        Assert.True(m.gateTeddy.isPlaying);
        Assert.False(m.gateTeddy.GetComponent<Button>().enabled);
        EngineHost.Run(0.1f);
        // After 0.1 s, star 2 has turned to 25 degrees.
        Assert.Equal(25f, m.stars[2].transform.eulerAngles.z, 2);
        // The gate button returns within 1.1 s, but the toy button stays off until about 2.1 s;
        // once it is back, the stars stop rotating.
        EngineHost.Run(1f);
        Assert.True(m.gateTeddy.GetComponent<Button>().enabled);
        Assert.False(m.toyBtn.enabled);
        EngineHost.Run(1f);
        Assert.True(m.toyBtn.enabled);
        float z = m.stars[0].transform.eulerAngles.z;
        EngineHost.Step(0.02f);
        Assert.Equal(z, m.stars[0].transform.eulerAngles.z);
    }

    [Fact]
    public void EyeShopMachinesCandlesHorseRobotAndRadio()
    {
        ShoppingMall1 m = Mall1();
        m.EyeLogoClicked();
        EngineHost.Step(0.02f);
        // One 0.02 s step turns the eye to 5 degrees; by 2 s the zubain object is hidden.
        Assert.Equal(5f, m.eye1.transform.eulerAngles.z, 2);
        EngineHost.Run(2f);
        Assert.False(m.zubain.activeSelf);

        // Moving the machine up and pulling the lever leave it at y 60 with the handle mirrored
        // and the screen at x 130; a second call lowers it back to 0 within 1.6 s.
        m.EyeMachineMovementHandler();
        m.ScreenLeverClicked();
        EngineHost.Run(2.1f);
        Assert.Equal(60f, m.eyeMachine.transform.localPosition.y, 3);
        Assert.Equal(-1f, m.handle.transform.localScale.x);
        Assert.Equal(130f, m.screen.transform.localPosition.x, 3);
        m.EyeMachineMovementHandler();
        EngineHost.Run(1.6f);
        Assert.Equal(0f, m.eyeMachine.transform.localPosition.y, 3);

        // The candle and the horse swing toggle on alternate clicks, and the horse plays "Horse"
        // when it starts.
        m.Candle2Clicked();
        Assert.False(m.fireCandle2.activeSelf);
        m.Candle2Clicked();
        Assert.True(m.fireCandle2.activeSelf);
        m.HorseSwingClicked();
        Assert.True(m.horseSwing.isPlaying);
        Assert.Equal("Horse", Sound);
        m.HorseSwingClicked();
        Assert.False(m.horseSwing.isPlaying);

        Button robotButton = m.robot.GetComponent<Button>();
        m.RobotClicked();
        // The robot goes to State 1 on a click, reaches State 12 after 2.82 s with its button
        // back, and the next click sets State 2.
        Assert.Equal(1, m.robot.GetInteger("State"));
        Assert.False(robotButton.enabled);
        EngineHost.Run(2.82f);
        Assert.Equal(12, m.robot.GetInteger("State"));
        Assert.True(robotButton.enabled);
        m.RobotClicked();
        Assert.Equal(2, m.robot.GetInteger("State"));

        AudioSource bg = GameObject.Find("BgSound").GetComponent<AudioSource>();
        // The radio toggles its own source; stopping it leaves the background music playing.
        m.RadioClicked();
        Assert.True(m.radio.GetComponent<AudioSource>().isPlaying);
        m.RadioClicked();
        Assert.False(m.radio.GetComponent<AudioSource>().isPlaying);
        Assert.True(bg.isPlaying);
    }

    static ShoppingMall2 Mall2()
    {
        return Scene<ShoppingMall2>(m =>
        {
            // Two mobiles are built, and the second starts with its on-screen object hidden.
            m.mobiles = new[] { new ShoppingMall2.Mobile { offScreen = Add<Image>("Off1"), onScreen = Make("On1") }, new ShoppingMall2.Mobile { offScreen = Add<Image>("Off2"), onScreen = Make("On2") } };
            m.mobiles[1].onScreen.SetActive(false);
            m.inputChar = new[] { Add<Image>("Pin1"), Add<Image>("Pin2"), Add<Image>("Pin3"), Add<Image>("Pin4") };
            // The prefab's collider is disabled; the spawned bundle gets it enabled once the cash
            // is out.
            m.cashBundle.AddComponent<BoxCollider2D>().enabled = false;
            EngineHost.Prefab(m.cashBundle);
        });
    }

    [Fact]
    public void AtmFillsThePinThenCashAndNoCashAlternateWithButtonsBackAtTheEnd()
    {
        ShoppingMall2 m = Mall2();
        // Five taps fill all four PIN images and lock the ATM buttons.
        for (int i = 0; i < 5; i++)
        {
            m.AtmButtonClicked();
        }
        Assert.All(m.inputChar, c => Assert.True(c.enabled));
        Assert.False(m.atmBtn[0].enabled);
        // After 2.02 s a bundle has spawned with its collider on, the PIN is cleared and the
        // buttons are back. After another 1.2 s the bundle has slid to y -34.
        EngineHost.Run(2.02f);
        Transform cash = m.cashGeneratePosition.GetChild(0);
        Assert.True(cash.GetComponent<BoxCollider2D>().enabled);
        Assert.False(m.inputChar[3].enabled);
        Assert.True(m.atmBtn[0].enabled);
        EngineHost.Run(1.2f);
        Assert.Equal(-34f, cash.localPosition.y, 3);

        // A second PIN round shows noCash instead of cash, spawns no second bundle and re-enables
        // the buttons after 2.1 s.
        for (int i = 0; i < 4; i++)
        {
            m.AtmButtonClicked();
        }
        EngineHost.Run(1.02f);
        Assert.True(m.noCash.enabled);
        Assert.False(m.atmBtn[0].enabled);
        Assert.Equal(1, m.cashGeneratePosition.childCount);
        EngineHost.Run(2.1f);
        Assert.False(m.noCash.enabled);
        Assert.True(m.atmBtn[2].enabled);
    }

    [Fact]
    public void MobilesMusicDiscoFrogAndRobocop()
    {
        ShoppingMall2 m = Mall2();
        m.MobileClicked(2);
        Assert.True(m.mobiles[1].onScreen.activeSelf);
        Assert.False(m.mobiles[1].offScreen.enabled);
        m.MobileClicked(2);
        Assert.False(m.mobiles[1].onScreen.activeSelf);
        Assert.True(m.mobiles[1].offScreen.enabled);

        m.MusicIconClicked();
        Assert.Equal("PianoClickes0", Sound);
        EngineHost.Step(0.02f);
        Assert.Equal(5f, m.musicIcon[1].transform.eulerAngles.z, 2);
        Assert.False(m.musicIconBtn.enabled);
        EngineHost.Run(2f);
        Assert.True(m.musicIconBtn.enabled);

        m.DiscoLightClicked();
        Assert.True(m.discoLight.isPlaying);
        m.DiscoLightClicked();
        Assert.False(m.discoLight.isPlaying);
        m.FrogClicked();
        m.RobotClicked();
        Assert.True(m.frog.isPlaying && m.roboCop.isPlaying);
    }

    [Fact]
    public void LogosIgnoreTapsWhilePlaying()
    {
        ShoppingMall2 m = Mall2();
        // A tap halfway through the logo animation plays no sound and does not restart it, so the
        // animation still ends just after one second.
        m.LogoClicked(1);
        EngineHost.Run(0.5f);
        SoundManager.Instance.StopSound();
        m.LogoClicked(1);
        Assert.Null(Sound);
        EngineHost.Run(0.52f);
        Assert.False(m.logo[1].isPlaying);
    }

    static ShoppingMall3 Mall3()
    {
        return Scene<ShoppingMall3>(m =>
        {
            m.ovenDoorOpen.SetActive(false);
            m.ovenLight.enabled = false;
        });
    }

    [Fact]
    public void ToiletDoorStatesAndTheFlushLeverBackAfterTwoSeconds()
    {
        ShoppingMall3 m = Mall3();
        // The door cycles through states 1, 2, 1; from an unrelated state such as 7, a click
        // changes nothing.
        int[] states = new int[3];
        for (int i = 0; i < 3; i++)
        {
            m.ToiletDoorClicked();
            states[i] = m.toiletDoor.GetInteger("State");
        }
        Assert.Equal(new[] { 1, 2, 1 }, states);
        m.toiletDoor.SetInteger("State", 7);
        m.ToiletDoorClicked();
        Assert.Equal(7, m.toiletDoor.GetInteger("State"));

        // The flush lever swaps to its second object for two seconds.
        m.FlushLeverClicked();
        Assert.False(m.tankLever.activeSelf);
        Assert.True(m.tankLever2.activeSelf);
        Assert.Equal("flush", Sound);
        EngineHost.Run(2.02f);
        Assert.True(m.tankLever.activeSelf);
        Assert.False(m.tankLever2.activeSelf);
    }

    [Fact]
    public void OvenBakesAnItemClosedInForFiveSecondsThenOpens()
    {
        ShoppingMall3 m = Mall3();
        // The first two presses leave the light off, and the third opens the door.
        m.OvenBtnClicked();
        m.OvenBtnClicked();
        Assert.False(m.ovenLight.enabled);
        m.OvenBtnClicked();
        Assert.True(m.ovenDoorOpen.activeSelf);
        // The item needs ChangeSpritesOnClick, whose Image2 becomes its sprite once baking ends.
        GameObject bun = Make("Bun", m.ovenItemParent, typeof(Image));
        bun.AddComponent<ChangeSpritesOnClick>().Image2 = new Sprite { name = "Baked" };
        // Baking lights the oven and locks the button for five seconds: at 4.9 s the sprite is
        // unchanged, and at 5.1 s it is "Baked", the light is off, the button is interactable and
        // the door is open.
        m.OvenBtnClicked();
        Assert.True(m.ovenLight.enabled);
        Assert.False(m.ovenBtn.interactable);
        EngineHost.Run(4.9f);
        Assert.Null(bun.GetComponent<Image>().sprite);
        EngineHost.Run(0.2f);
        Assert.Equal("Baked", bun.GetComponent<Image>().sprite.name);
        Assert.False(m.ovenLight.enabled);
        Assert.True(m.ovenBtn.interactable);
        Assert.True(m.ovenDoorOpen.activeSelf);
    }

    [Fact]
    public void GumMachineMovesTheFirstGumToTheOutletAndHandsItToItemParent()
    {
        DragAndDropCaltalia drag = null;
        // Drag supplies the ItemParent that receives the gum.
        ShoppingMall3 m = Scene<ShoppingMall3>(s => drag = Drag());
        GameObject gum = Make("Gum1", m.gumContainer, typeof(BoxCollider2D));
        // The gum's collider starts disabled and must be on once the gum is handed over.
        gum.GetComponent<BoxCollider2D>().enabled = false;
        Make("Gum2", m.gumContainer, typeof(BoxCollider2D));
        // A second click while the gum is moving starts nothing new. At 0.8 s the gum is still in
        // the container; by 2.8 s it sits under ItemParent at the container's point (0.3, -145).
        m.GumMachineClicked();
        EngineHost.Run(0.3f);
        m.GumMachineClicked();
        EngineHost.Run(0.5f);
        Assert.Same(m.gumContainer, gum.transform.parent);
        EngineHost.Run(2f);
        Assert.Same(drag.ItemParent.transform, gum.transform.parent);
        Assert.Equal(m.gumContainer.TransformPoint(new Vector3(0.3f, -145, 0)), gum.transform.position);
        Assert.True(gum.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("Gum2", m.gumContainer.GetChild(0).name);
    }

    [Fact]
    public void FoodLogoSoundsOnEveryTapButPlaysOnceAndTheHorseToggles()
    {
        ShoppingMall3 m = Mall3();
        // A tap during the animation still sounds but does not restart it, so the logo stops just
        // after one second.
        m.FoodLogoClicked();
        EngineHost.Run(0.5f);
        SoundManager.Instance.StopSound();
        m.FoodLogoClicked();
        Assert.NotNull(Sound);
        EngineHost.Run(0.52f);
        Assert.False(m.foodLogo.isPlaying);
        m.HorseClicked();
        Assert.True(m.horse.isPlaying);
        m.HorseClicked();
        Assert.False(m.horse.isPlaying);
    }
}
