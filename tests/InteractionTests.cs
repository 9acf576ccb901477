/*
 * Tests drive game components through the engine host: each one builds or loads a scene, steps or
 * runs simulated time, then checks component state, player prefs, the active scene, and the Sound
 * value that the tests compare with clip names. Frames are stepped after Build or LoadScene so
 * start-up logic has run before anything is asserted. The cases cover unlock gating by stored
 * keys, heart spawning and collection, numeric sound codes, piano, number and letter playback, the
 * sound manager surviving a scene load, and the character popup's open and close sequence.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class InteractionTests : SceneTest
{
    [Fact]
    public void LockedItemsHideUnlessUnlockAllOrTheirOwnKeyIsSet()
    {
        // Only the car's own key is stored at this point, so the boat has neither its key nor
        // UnlockAll.
        PlayerPrefs.SetInt("Car", 1);
        GameObject car = null, boat = null;
        EngineHost.Build(() =>
        {
            car = Add<SpinnerItemsUnlock>("Car").gameObject;
            boat = Add<SpinnerItemsUnlock>("Boat").gameObject;
        });
        // One step lets both items run their start-up check and show or hide themselves.
        EngineHost.Step(0.02f);
        Assert.True(car.activeSelf);
        Assert.False(boat.activeSelf);
        // A fresh Boat is built after setting UnlockAll, showing that the global flag alone makes
        // it visible even without a "Boat" key.
        PlayerPrefs.SetInt("UnlockAll", 1);
        EngineHost.Build(() => boat = Add<SpinnerItemsUnlock>("Boat").gameObject);
        EngineHost.Step(0.02f);
        Assert.True(boat.activeSelf);
    }

    /// <summary>
    /// Registers a builder under the given scene name, loads that scene and steps once so the
    /// controller can lay out its hearts. The returned controller is only assigned when the builder
    /// runs during the load.
    /// </summary>
    static UiController Hearts(string scene)
    {
        UiController ui = null;
        EngineHost.scenes[scene] = () =>
        {
            ui = Add<UiController>("UI");
            ui.SceneName = "1.MainMenu";
            ui.HeartNumber = Add<Text>("Coins", Make("HeartBg").transform);
            // Ten slots form five adjacent pairs (0/1, 2/3, …); the tests expect exactly one heart
            // per pair.
            ui.HearthPositions = Enumerable.Range(0, 10).Select(i => Make("Slot" + i).transform).ToArray();
            // The prefab carries HeartClickedScript so a spawned heart can be found and clicked
            // directly.
            ui.heartPrefab = EngineHost.Prefab(Make("Heart", null, typeof(Image), typeof(HeartClickedScript)));
        };
        SceneManager.LoadScene(scene);
        EngineHost.Step(0.02f);
        return ui;
    }

    [Fact]
    public void FiveHeartsOnePerPairButNoneInTheSpinnerSceneATapAddsACoinAndHomeLoads()
    {
        UiController ui = Hearts("2.ShoppinMall");
        // No Coins pref has been stored yet, so the counter starts at "0".
        Assert.Equal("0", ui.HeartNumber.text);
        for (int pair = 0; pair < 5; pair++)
        {
            // For pair 2 this sums slots 4 and 5: the heart may sit in either slot, but never in
            // both and never in neither.
            Assert.Equal(1, ui.HearthPositions[2 * pair].childCount + ui.HearthPositions[2 * pair + 1].childCount);
        }
        HeartClickedScript heart = Object.FindObjectOfType<HeartClickedScript>();
        // Spawned hearts sit at their slot's local origin.
        Assert.Equal(Vector3.zero, heart.transform.localPosition);
        heart.HeartClicked();
        EngineHost.Step(0.02f);
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("1", ui.HeartNumber.text);
        // Unity's overloaded == reports a destroyed object as null, so this confirms the clicked
        // heart was destroyed during the step.
        Assert.True(heart == null);
        // Home loads the SceneName set in the builder, "1.MainMenu".
        ui.HomeBtnClicked();
        EngineHost.Step(0.02f);
        Assert.Equal("1.MainMenu", SceneManager.GetActiveScene().name);

        // The same layout in the spinner scene must spawn no hearts at all.
        ui = Hearts("LandScape_Spinner 1");
        Assert.All(ui.HearthPositions, slot => Assert.Equal(0, slot.childCount));
    }

    [Fact]
    public void SoundCodesPlayTheirClipsAndAnUnknownCodeChangesNothing()
    {
        SoundManager s = null;
        EngineHost.Build(() => s = Sounds());
        EngineHost.Step(0.02f);
        // Indexed by code minus one: code 1 plays "TelePhone" and code 48 plays "OvenBtn".
        string[] clips = { "TelePhone", "Lamp", "printer", "CoconutFalling", "CoffeePour", "SandInBucket", "SandOutFromBucket", "BeachCrap",
            "flush", "Cabin", "Ball1", "Ball2", "Curtain", "Eat", "Drink", "Door", "Octopus", "Umberallah", "EgyptAnimal", "VacumeCleaner",
            "Token", "SelectItem", "paintingSound", "TissueOut", "TvClicked", "Horse", "trainHorn", "Ouch", "Toy", "ToyFrog", "WaterDropSound",
            "BedToys", "Celebration", "LiftDoor", "CampOpening", "AirPump", "FishingRod", "EggCrack", "EggBroken", "WallBell", "PhotoClick",
            "CashMachineBtn", "MachineSound", "noCash", "noCashAvailable", "takeYourCash", "OvenMachine", "OvenBtn" };
        for (int code = 1; code <= 48; code++)
        {
            s.PlayObjectsSounds(code);
            Assert.Equal(clips[code - 1], Sound);
        }
        // Code 49 has no clip, so Sound keeps the previous "OvenBtn" and the source keeps playing.
        s.PlayObjectsSounds(49);
        Assert.Equal("OvenBtn", Sound);
        Assert.True(s.GetComponent<AudioSource>().isPlaying);
        // StopSound both clears Sound and stops the AudioSource.
        s.StopSound();
        Assert.Null(Sound);
        Assert.False(s.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PianoWrapsNumbersAreOneBasedAbcZeroBasedAndOnlyTheFirstManagerStays()
    {
        SoundManager first = null, second = null;
        EngineHost.Build(() => first = Sounds());
        EngineHost.Step(0.02f);
        string[] notes = new string[4];
        // Four calls over three piano clips show the wrap: 0, 1, 2, then back to 0.
        for (int i = 0; i < 4; i++)
        {
            first.PlayPiano();
            notes[i] = Sound;
        }
        Assert.Equal(new[] { "PianoClickes0", "PianoClickes1", "PianoClickes2", "PianoClickes0" }, notes);
        // NumbersClicked takes a one-based argument (1 gives "Numbers0"), while playAbc is
        // zero-based (1 gives "Abc1").
        first.NumbersClicked(1);
        Assert.Equal("Numbers0", Sound);
        first.playAbc(1);
        Assert.Equal("Abc1", Sound);
        first.PlayBabySounds();
        // Only the prefix is checked, because the test does not fix which baby clip is chosen.
        Assert.StartsWith("BabySounds", Sound);

        // A second manager is built in a newly loaded scene. The two steps give the duplicate time
        // to remove itself, and the first manager must survive the load and remain Instance.
        EngineHost.scenes["2.ShoppinMall"] = () => second = Sounds();
        SceneManager.LoadScene("2.ShoppinMall");
        EngineHost.Step(0.02f);
        EngineHost.Step(0.02f);
        Assert.True(first != null && second == null);
        Assert.Same(first, SoundManager.Instance);
    }

    [Fact]
    public void CharacterMenuOpensAndClosesSwappingSpritesOnePanelAtATime()
    {
        // The Icon gets a Button, a "Closed" sprite and three child Images; the third child holds
        // the "Open" sprite that the popup swaps in.
        ChacterPopupController p = Scene<ChacterPopupController>(s =>
        {
            s.Icon.gameObject.AddComponent<Button>();
            s.Icon.GetComponent<Image>().sprite = new Sprite { name = "Closed" };
            for (int i = 0; i < 3; i++)
            {
                Make("Part" + i, s.Icon.transform, typeof(Image));
            }
            s.Icon.transform.GetChild(2).GetComponent<Image>().sprite = new Sprite { name = "Open" };
        });
        Button icon = p.Icon.GetComponent<Button>();
        Assert.False(p.ChildPanel.activeSelf || p.AdultPanel.activeSelf || p.ParentsPanel.activeSelf);
        // Opening shows the third child's sprite, sets the "Open" bool, enables every character
        // button and locks the icon button.
        p.OpenSelectingOfCheracters();
        Assert.Equal("Open", p.Icon.GetComponent<Image>().sprite.name);
        Assert.True(p.Icon.GetBool("Open"));
        Assert.True(p.CharButtons.All(b => b.enabled));
        Assert.False(icon.interactable);
        // Activating the adult panel and then the parent panel leaves only the parent panel shown.
        p.AdultPanelActivate();
        p.ParentPanelActivate();
        Assert.True(p.ParentsPanel.activeSelf && !p.AdultPanel.activeSelf && !p.ChildPanel.activeSelf);
        // After 0.92 s the icon button is interactable again and "Open" has been reset.
        EngineHost.Run(0.92f);
        Assert.True(icon.interactable);
        Assert.False(p.Icon.GetBool("Open"));

        // A second call closes the popup: it restores the "Closed" sprite, sets "Close", hides the
        // panel and disables the character buttons.
        p.OpenSelectingOfCheracters();
        Assert.Equal("Closed", p.Icon.GetComponent<Image>().sprite.name);
        Assert.True(p.Icon.GetBool("Close"));
        Assert.False(p.ParentsPanel.activeSelf);
        Assert.True(p.CharButtons.All(b => !b.enabled));
    }
}
