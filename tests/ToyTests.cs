/*
 * Exercises scene toys and effect scripts by building them inside EngineHost.Build, advancing
 * simulated time with Step for one frame or Run for a span, and then checking transforms, audio
 * and component flags. Each test sets up components through Fill or Add and drives them through
 * public methods, or through SendMessage the way animation events would. It then asserts on the
 * resulting scene state, reading the last requested sound name back through Sound.
 */
using UnityEngine;
using Xunit;

public class ToyTests : SceneTest
{
    [Fact]
    public void TrainRunsLeftFromTheStartWrapsAndHootsOnEveryToggle()
    {
        Train train = null;
        EngineHost.Build(() =>
        {
            Sounds();
            train = Fill(Source("Train").gameObject.AddComponent<Train>());
            // The train starts at 500, ends at -500 and moves 100 units per second, so one 0.1 s
            // step from x 0 moves it 10 to the left, to x -10.
            train.StartPosition = 500;
            train.EndingPosition = -500;
            train.Speed = 100;
            train.transform.localPosition = new Vector3(0, 20, 0);
        });
        EngineHost.Step(0.1f);
        Assert.Equal("trainHorn", Sound);
        Assert.True(train.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector3(-10, 20, 0), train.transform.localPosition);
        // In that same 0.1 s step the first tyre turns to 5 degrees about z.
        Assert.Equal(5f, train.Tyres[0].transform.eulerAngles.z, 2);
        // Placing the train just past EndingPosition makes the next step wrap it back to
        // StartPosition, 500.
        train.transform.localPosition = new Vector3(-501, 20, 0);
        EngineHost.Step(0.1f);
        Assert.Equal(500, train.transform.localPosition.x);
        // Clearing the sound first shows that the second StartTrain call requests the horn again
        // while the AudioSource stops. The following step leaves x at 500, so this call halts the
        // run.
        SoundManager.Instance.StopSound();
        train.StartTrain();
        Assert.Equal("trainHorn", Sound);
        Assert.False(train.GetComponent<AudioSource>().isPlaying);
        EngineHost.Step(0.1f);
        Assert.Equal(500, train.transform.localPosition.x);
    }

    [Fact]
    public void ClockTurnsWhileOnTissuesStopAtFiveAndTheButterflyFliesUntilDisabled()
    {
        WallClock clock = null;
        TissueController tissues = null;
        ButterfullyFlyRouteController fly = null;
        EngineHost.Build(() =>
        {
            clock = Fill(Source("Clock").gameObject.AddComponent<WallClock>());
            tissues = Fill(Source("TissueBox").gameObject.AddComponent<TissueController>());
            EngineHost.Prefab(tissues.TissuePrefab);
            fly = Fill(Source("Butterfly").gameObject.AddComponent<ButterfullyFlyRouteController>());
            fly.myAnim.enabled = false;
        });
        // The first step runs before StartClock, so only the second step turns the hands.
        EngineHost.Step(0.02f);
        clock.StartClock();
        EngineHost.Step(0.02f);
        // After one 0.02 s step the minute hand reads 355 degrees, 5 back from zero, and the hour
        // hand reads 358.
        Assert.Equal(355f, clock.Mint.transform.eulerAngles.z, 2);
        Assert.Equal(358f, clock.Hour.transform.eulerAngles.z, 2);
        Assert.True(clock.GetComponent<AudioSource>().isPlaying);
        // A second StartClock toggles the clock off: the minute hand holds at 355 across the next
        // step and the ticking audio stops.
        clock.StartClock();
        EngineHost.Step(0.02f);
        Assert.Equal(355f, clock.Mint.transform.eulerAngles.z, 2);
        Assert.False(clock.GetComponent<AudioSource>().isPlaying);

        // Six clicks yield only five tissues, so the box caps at five, and the fifth sits at y
        // -118.
        for (int i = 0; i < 6; i++)
        {
            tissues.TissueBoxClicked();
        }
        Assert.Equal(5, tissues.TissueMask.childCount);
        Assert.Equal(new Vector3(0, -118, 0), tissues.TissueMask.GetChild(4).localPosition);

        // A click starts the animator and locks both buttons while the flight plays.
        // DisableAnimator, sent as an animation event would be, unlocks them and silences the
        // audio.
        fly.ButterFlyClicked();
        Assert.True(fly.myAnim.enabled && !fly.myBtn.enabled && !fly.myBtn2.enabled);
        Assert.True(fly.GetComponent<AudioSource>().isPlaying);
        fly.SendMessage("DisableAnimator");
        Assert.True(!fly.myAnim.enabled && fly.myBtn.enabled && fly.myBtn2.enabled);
        Assert.False(fly.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AnimationEventsDestroyRetagLayerAndGenerate()
    {
        DestroyEatable fries = null;
        Canvas fish = null;
        GeneratePrefab maker = null;
        EngineHost.Build(() =>
        {
            fries = Add<DestroyEatable>("Fries");
            fish = Add<Canvas>("Fish");
            fish.gameObject.AddComponent<FishLayerController>();
            maker = Fill(Add<GeneratePrefab>("Maker"));
            // The registered prefab sits at (5,5,0), but the clone checked below ends at zero
            // local position under posWhereToGenerate.
            EngineHost.Prefab(maker.prefabToGenerate).transform.localPosition = new Vector3(5, 5, 0);
        });
        // SendMessage calls these methods by name, as animation events do.
        fries.SendMessage("ChangeFriesTag");
        Assert.Equal("BinItem", fries.tag);
        fries.SendMessage("End");
        // Unity destroys objects at the end of the frame, so a step is needed before the destroyed
        // component compares equal to null.
        EngineHost.Step(0.02f);
        Assert.True(fries == null);
        // LayerPositive sets the canvas sorting order to 1, and LayerNegitive sets it to -5.
        fish.SendMessage("LayerPositive");
        Assert.Equal(1, fish.sortingOrder);
        fish.SendMessage("LayerNegitive");
        Assert.Equal(-5, fish.sortingOrder);
        maker.SendMessage("Generate");
        Transform copy = maker.posWhereToGenerate.GetChild(0);
        Assert.Equal("prefabToGenerate(Clone)", copy.name);
        Assert.Equal(Vector3.zero, copy.localPosition);
    }

    [Fact]
    public void EffectsMoveAndRotateTheirObjects()
    {
        CFX_Demo_RandomDirectionTranslate drift = null;
        CFX_Demo_Translate move = null;
        CFX_Demo_RotateCamera orbit = null;
        CFX2_AutoRotate spin = null;
        CFX_Demo_RandomDir pose = null;
        EngineHost.Build(() =>
        {
            drift = Add<CFX_Demo_RandomDirectionTranslate>("Drift");
            drift.axis = Vector3.zero;
            drift.baseDir = Vector3.right;
            drift.speed = 10;
            drift.gravity = true;
            move = Add<CFX_Demo_Translate>("Move");
            move.rotation = Vector3.zero;
            move.axis = Vector3.up;
            move.speed = 10;
            orbit = Add<CFX_Demo_RotateCamera>("Orbit");
            orbit.rotationCenter = Make("Center").transform;
            orbit.speed = 90;
            orbit.transform.position = new Vector3(10, 0, 0);
            spin = Add<CFX2_AutoRotate>("Spin");
            spin.speed = new Vector3(0, 0, 40);
            pose = Add<CFX_Demo_RandomDir>("Pose");
            // Setting min equal to max makes the random rotation fixed, at 30 degrees about z.
            pose.min = pose.max = new Vector3(0, 0, 30);
        });
        EngineHost.Step(1f);
        // Drift moves 10 along baseDir in one second and, with gravity on, falls 9.81, the
        // magnitude of Unity's default gravity over that second.
        Assert.Equal(new Vector3(10, -9.81f, 0), drift.transform.position);
        Assert.Equal(new Vector3(0, 10, 0), move.transform.position);
        // Orbiting at 90 degrees per second about a center at the origin carries (10,0,0) a
        // quarter turn about y, to (0,0,-10).
        Assert.Equal(new Vector3(0, 0, -10), orbit.transform.position);
        Assert.Equal(40f, spin.transform.eulerAngles.z, 2);
        Assert.Equal(30f, pose.transform.eulerAngles.z, 2);
        // rotating is static and shared by every instance and test, so it is set back to true
        // before the assertion. The unchanged position proves the flag halts the orbit.
        CFX_Demo_RotateCamera.rotating = false;
        EngineHost.Step(1f);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(new Vector3(0, 0, -10), orbit.transform.position);
    }

    [Fact]
    public void ParticleEffectsStopAndRemoveThemselves()
    {
        ParticleSystem burst = null, puff = null, loop = null, sparks = null;
        GameObject empty = null;
        EngineHost.Build(() =>
        {
            burst = Add<CFX_AutoDestructShuriken>("Burst").GetComponent<ParticleSystem>();
            CFX_AutoDestructShuriken puffer = Add<CFX_AutoDestructShuriken>("Puff");
            puffer.OnlyDeactivate = true;
            puff = puffer.GetComponent<ParticleSystem>();
            Add<CFX_AutoStopLoopedEffect>("Loop").effectDuration = 1;
            loop = GameObject.Find("Loop").GetComponent<ParticleSystem>();
            loop.gameObject.AddComponent<CFX_Demo_Translate>();
            empty = Add<CFX_AutodestructWhenNoChildren>("Empty").gameObject;
            sparks = Add<ParticleSystem>("Sparks", Add<CFX_ShurikenThreadFix>("Fix").transform);
        });
        // Emission is off right after the build and is turned on under the CFX_ShurikenThreadFix
        // parent once the first frame runs.
        Assert.False(sparks.enableEmission);
        foreach (ParticleSystem system in new[] { burst, puff, loop })
        {
            system.Play();
        }
        EngineHost.Step(0.02f);
        Assert.True(sparks.enableEmission && sparks.isPlaying);
        // With no children, the object is destroyed during the first step.
        Assert.True(empty == null);
        burst.Stop(true);
        puff.Stop(true);
        // After both are stopped, about 0.6 s later burst is destroyed, while puff, with
        // OnlyDeactivate set, is only deactivated.
        EngineHost.Run(0.6f);
        Assert.True(burst == null);
        Assert.False(puff.gameObject.activeSelf);
        // The looped effect, with effectDuration 1, still plays at about 0.62 s. By about 1.12 s
        // it has stopped and its translate component is disabled.
        Assert.True(loop.isPlaying);
        EngineHost.Run(0.5f);
        Assert.False(loop.isPlaying);
        Assert.False(loop.GetComponent<CFX_Demo_Translate>().enabled);
    }
}
