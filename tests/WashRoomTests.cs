/*
 * Drives the WashRoom controller through its click handlers and checks timed effects by advancing
 * simulated time with EngineHost.Run. Room builds a fresh scene for each test and adds what the
 * controller reads: a Button under Vacuum, named AudioSources on both taps, a towel with physics,
 * and a registered toilet-paper prefab. Renderers and colliders start disabled or inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WashRoomTests : SceneTest
{
    static WashRoom Room()
    {
        return Scene<WashRoom>(w =>
        {
            Make("VacuumButton", w.Vacuum.transform, typeof(Button));
            w.TapWater2.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "Tap" };
            w.BasinTapWater.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "Basin" };
            w.TapWater.enabled = w.TapWater2.enabled = w.BasinTapWater.enabled = false;
            w.Towel.AddComponent<BoxCollider2D>();
            // The downward velocity lets the hook test show that hanging the towel zeroes it.
            w.Towel.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
            w.Towel.SetActive(false);
            w.ToiletSeatCollider.gameObject.SetActive(false);
            w.OpenDoorL.enabled = w.ToiletWater.enabled = false;
            // Registering the prefab lets roller clicks spawn paper copies under
            // ToiletPaperPosition.
            EngineHost.Prefab(w.ToiletPaperPrefabs);
        });
    }

    [Fact]
    public void DoorVacuumLotionAndTheTowelTakenAndHungBack()
    {
        WashRoom w = Room();
        w.MainDoorClicked();
        Assert.False(w.openDoor.activeSelf);
        Assert.True(w.CloseDoor.activeSelf);

        Button vacuum = w.Vacuum.GetComponentInChildren<Button>();
        w.VacuumClicked();
        Assert.Equal("VacumeCleaner", Sound);
        Assert.False(vacuum.enabled);
        // Within about 2 s the vacuum button is enabled again and the sound is cleared.
        EngineHost.Run(2.02f);
        Assert.True(vacuum.enabled);
        Assert.Null(Sound);
        w.LotionClicked();
        Assert.Equal("WaterDropSound", Sound);

        w.TowelClicked();
        Assert.True(w.Towel.activeSelf && w.TowelStandEmpty.enabled && !w.TowelStand.enabled);
        // The hook's trigger handler receives the towel's collider through SendMessage, as a
        // physics contact would deliver it.
        Add<TowelCollider>("TowelHook").SendMessage("OnTriggerEnter2D", w.Towel.GetComponent<BoxCollider2D>());
        Assert.False(w.Towel.activeSelf);
        Assert.True(w.TowelStand.enabled && !w.TowelStandEmpty.enabled);
        Assert.Equal(Vector2.zero, w.Towel.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void TubTapFlickersAndTheCurtainShowsTheSplashOnlyWhileWaterRuns()
    {
        WashRoom w = Room();
        w.TubTapClicked();
        Assert.True(w.TapWater.enabled && w.TapWater2.enabled && w.Partical.activeSelf);
        Assert.True(w.TapWater2.GetComponent<AudioSource>().isPlaying);
        // While running, the two tap-water renderers swap roughly every 0.22 s.
        EngineHost.Run(0.22f);
        Assert.False(w.TapWater.enabled);
        Assert.True(w.TapWater2.enabled);
        EngineHost.Run(0.22f);
        Assert.True(w.TapWater.enabled);
        Assert.False(w.TapWater2.enabled);

        // The curtain toggles the splash only while water runs. Once the second tub click stops
        // the water, two curtain clicks leave the splash off.
        w.CurtainClicked();
        Assert.False(w.Partical.activeSelf);
        w.CurtainClicked();
        Assert.True(w.Partical.activeSelf);
        w.TubTapClicked();
        EngineHost.Run(0.5f);
        Assert.False(w.TapWater.enabled || w.TapWater2.enabled || w.Partical.activeSelf);
        w.CurtainClicked();
        w.CurtainClicked();
        Assert.False(w.Partical.activeSelf);
    }

    [Fact]
    public void BasinTapFadesTheWaterInAndOut()
    {
        WashRoom w = Room();
        w.BasinTapClicked(1);
        Assert.True(w.BasinTapWater.enabled);
        Assert.True(w.BasinTapWater.GetComponent<AudioSource>().isPlaying);
        // The basin water alpha fades in to mid-range after 1 s and to full by 2.5 s. Closing the
        // tap fades it back to zero over a similar span.
        EngineHost.Run(1f);
        Assert.InRange(w.BasinWater.color.a, 0.3f, 0.6f);
        EngineHost.Run(1.5f);
        Assert.Equal(1f, w.BasinWater.color.a, 3);
        w.BasinTapClicked(1);
        Assert.False(w.BasinTapWater.enabled);
        EngineHost.Run(2.5f);
        Assert.True(w.BasinWater.color.a <= 0.001f);
    }

    [Fact]
    public void BathToysToiletDoorFlushAndAtMostFiveRolls()
    {
        WashRoom w = Room();
        // Toy index 2 swaps Duck for Duck1 for about one second, then swaps back.
        w.ToysClicked(2);
        Assert.Equal("Toy", Sound);
        Assert.True(w.Duck1.enabled && !w.Duck.enabled);
        EngineHost.Run(1.02f);
        Assert.True(w.Duck.enabled && !w.Duck1.enabled);

        // Each toilet door click toggles the open-door sprite and the seat collider together.
        w.ToiletDoorClicked();
        Assert.True(w.OpenDoorL.enabled && !w.DoorL.enabled);
        Assert.True(w.ToiletSeatCollider.gameObject.activeSelf);
        w.ToiletDoorClicked();
        Assert.False(w.ToiletSeatCollider.gameObject.activeSelf);

        // The flush lever shows as on and the toilet water appears for about one second.
        w.Flush();
        Assert.True(w.ToiletWater.enabled && w.FlushLeverOn.enabled && !w.FlushLeverOff.enabled);
        EngineHost.Run(1.02f);
        Assert.False(w.ToiletWater.enabled);

        // Six roller clicks leave at most five rolls.
        for (int i = 0; i < 6; i++)
        {
            w.ToiletRollerClicked();
        }
        Assert.Equal(5, w.ToiletPaperPosition.childCount);
    }
}
