/*
 * Tests the cafeteria, pet shop and toy shop controllers by building scenes with the extra
 * buttons, sprites, clips and prefabs they use, then clicking, sending trigger messages and
 * running time. Drag supplies the ItemParent and draggedObject that the dragging code shares with
 * these controllers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    [Fact]
    public void CafeteriaDoorOvenIndicatorOnTheFirstOpeningOnlyAndCoffee()
    {
        Cafeteria c = Scene<Cafeteria>(s =>
        {
            // The door's Button is a child, found later through GetComponentInChildren.
            Make("DoorButton", s.MainDoor.transform, typeof(Button));
            s.OvenDooropen.enabled = false;
            s.OvenitemIndicator.gameObject.SetActive(false);
            // The coffee layer is placed under a cup inside a "CoffeeMachine" object, whose Button
            // the test finds by name.
            Transform cup = Make("Cup", Make("CoffeeMachine", null, typeof(Button)).transform).transform;
            s.CoffeeLayer.transform.SetParent(cup);
            s.CoffeeLayer.enabled = false;
        });
        Button door = c.MainDoor.GetComponentInChildren<Button>();
        c.MainDoorClicked();
        Assert.True(c.MainDoor.isPlaying);
        Assert.False(door.enabled);
        EngineHost.Run(2.02f);
        Assert.True(door.enabled);

        // The oven indicator appears only on the first opening and stays hidden on later presses.
        bool[] indicator = new bool[3];
        for (int i = 0; i < 3; i++)
        {
            c.OvenBtnController();
            indicator[i] = c.OvenitemIndicator.gameObject.activeSelf;
        }
        Assert.Equal(new[] { true, false, false }, indicator);

        Button coffee = GameObject.Find("CoffeeMachine").GetComponent<Button>();
        c.CoffeeMachineClicked();
        Assert.True(c.CoffeeLayer.enabled);
        Assert.False(coffee.enabled);
        EngineHost.Run(1.02f);
        Assert.False(c.CoffeeLayer.enabled);
        Assert.True(coffee.enabled);
    }

    [Fact]
    public void FruitFrozenInTheJugIsJuicedWithTheNextSpriteInTurn()
    {
        DragAndDropCaltalia drag = null;
        GameObject jug = null;
        Cafeteria c = Scene<Cafeteria>(s =>
        {
            drag = Drag();
            jug = Add<JugColliderController>("Jug").gameObject;
            s.Juice.transform.SetParent(jug.transform);
            s.JuicerSound.clip = new AudioClip { name = "Juicer" };
            s.DiffertJuice = new[] { new Sprite { name = "Orange" }, new Sprite { name = "Mango" } };
        });
        string[] juices = new string[3];
        for (int round = 0; round < 3; round++)
        {
            // Each round, a new fruit tagged "Fruit" becomes the dragged object and is sent into
            // the jug's trigger. The jug takes it at local (-7, -14), stops its physics and
            // collider, and clears draggedObject.
            GameObject fruit = Make("Apple", drag.ItemParent.transform, typeof(BoxCollider2D), typeof(Rigidbody2D));
            fruit.tag = "Fruit";
            drag.draggedObject = fruit;
            jug.SendMessage("OnTriggerEnter2D", fruit.GetComponent<BoxCollider2D>());
            Assert.Same(jug.transform, fruit.transform.parent);
            Assert.Equal(new Vector3(-7, -14, 0), fruit.transform.localPosition);
            Assert.False(fruit.GetComponent<Rigidbody2D>().simulated || fruit.GetComponent<BoxCollider2D>().enabled);
            Assert.Null(drag.draggedObject);

            // The first juicer tap plays the sound and mirrors the juice to x -1. The second tap
            // sets Click to 2, and after 0.3 s the juice is back to x 1 and the fruit is hidden.
            c.JuicerBtnCliked();
            Assert.True(c.JuicerSound.isPlaying);
            Assert.Equal(-1f, c.Juice.transform.localScale.x);
            c.JuicerBtnCliked();
            Assert.Equal(2, c.JuicerBtn.GetInteger("Click"));
            EngineHost.Run(0.3f);
            Assert.Equal(1f, c.Juice.transform.localScale.x);
            Assert.False(fruit.activeSelf);
            juices[round] = c.Juice.sprite.name;
        }
        // Each round takes the next DiffertJuice sprite, wrapping after the last: Orange, Mango,
        // Orange.
        Assert.Equal(new[] { "Orange", "Mango", "Orange" }, juices);
    }

    [Fact]
    public void TreeDropsAtMostFiveCoconutsThatRiseUnderItemParent()
    {
        DragAndDropCaltalia drag = null;
        PetShop p = Scene<PetShop>(s =>
        {
            drag = Drag();
            EngineHost.Prefab(s.coconutPrefabs);
            s.cocoGeneratePoint.position = new Vector3(100, 50, 0);
        });
        // Six taps give five coconuts; the sixth is ignored. Each spawns at the world point (100,
        // 50, 0) and is at local (100, 7, 0) after 1.12 s.
        for (int i = 0; i < 6; i++)
        {
            p.TreeClicked();
        }
        Transform items = drag.ItemParent.transform;
        Assert.Equal(5, items.childCount);
        Assert.Equal(new Vector3(100, 50, 0), items.GetChild(4).position);
        EngineHost.Run(1.12f);
        Assert.Equal(new Vector3(100, 7, 0), items.GetChild(4).localPosition);
    }

    [Fact]
    public void PetShopAnimalsHorseEggAndAFoodBagThatIgnoresTapsWhilePlaying()
    {
        PetShop p = Scene<PetShop>(s => s.eggBroken.SetActive(false));
        // Only the chosen animal plays.
        p.PlayAnimation(2);
        Assert.True(p.animals[2].isPlaying);
        Assert.False(p.animals[0].isPlaying);
        p.HorseClicked();
        Assert.Equal("Horse", Sound);
        Assert.True(p.horse.isPlaying);
        p.HorseClicked();
        Assert.False(p.horse.isPlaying);

        // The egg toggles between whole and broken, and only the breaking click plays "EggBroken".
        p.EggClicked();
        Assert.False(p.egg.activeSelf);
        Assert.True(p.eggBroken.activeSelf);
        Assert.Equal("EggBroken", Sound);
        SoundManager.Instance.StopSound();
        p.EggClicked();
        Assert.True(p.egg.activeSelf && !p.eggBroken.activeSelf);
        Assert.Null(Sound);

        // A tap while the food bag is playing is ignored, so it finishes by about 1.02 s.
        p.FoodBagClicked();
        EngineHost.Run(0.5f);
        p.FoodBagClicked();
        EngineHost.Run(0.52f);
        Assert.False(p.foodBag.isPlaying);
    }

    [Fact]
    public void ToyShopCapsCycleBothWaysWithWrapFromTheCapShown()
    {
        // The starting index comes from the shown big cap (2). Right wraps to 0 and updates the
        // small cap and stick as well; left wraps back to 2, then goes to 1.
        ToyShop t = Scene<ToyShop>(s => s._bigCap.sprite = s.bigCaps[2]);
        t.RightBtnClicked();
        Assert.Equal("bigCaps0", t._bigCap.sprite.name);
        Assert.Equal("smallCap0", t._smallCap.sprite.name);
        Assert.Equal("handStick0", t._stick.sprite.name);
        t.LeftBtnClicked();
        Assert.Equal("bigCaps2", t._bigCap.sprite.name);
        t.LeftBtnClicked();
        Assert.Equal("bigCaps1", t._bigCap.sprite.name);
    }

    [Fact]
    public void BearsGoBackToTheirShelfBySpriteName()
    {
        DragAndDropCaltalia drag = null;
        ToyShop t = Scene<ToyShop>(s =>
        {
            drag = Drag();
            // A bear whose sprite is "teddy2" goes to bearPosition[1]; an unmatched name such as
            // "panda" leaves it where it is.
            s.bearPosition[1].position = new Vector3(40, 80, 0);
        });
        GameObject bear = Make("Bear", null, typeof(Image), typeof(Rigidbody2D));
        bear.GetComponent<Image>().sprite = new Sprite { name = "teddy2" };
        drag.draggedObject = bear;
        t.SendBearBackToItsPosition(bear);
        Assert.Equal(new Vector3(40, 80, 0), bear.transform.position);
        Assert.Equal(0, bear.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Null(drag.draggedObject);

        bear.GetComponent<Image>().sprite = new Sprite { name = "panda" };
        bear.transform.position = Vector3.zero;
        t.SendBearBackToItsPosition(bear);
        Assert.Equal(Vector3.zero, bear.transform.position);
    }

    [Fact]
    public void RocketCyclesUpLightRightAndTheOtherToysPlay()
    {
        ToyShop t = Scene<ToyShop>(s =>
        {
            // Adding the three clips lets the rocket cycle through them; the fourth click wraps
            // back to "RocketUp".
            foreach (string clip in new[] { "RocketUp", "RocketLight", "RocketRigth" })
            {
                s.rocket.AddClip(new AnimationClip { name = clip }, clip);
            }
        });
        string[] clips = new string[4];
        for (int i = 0; i < 4; i++)
        {
            t.RocketClicked();
            clips[i] = t.rocket.clip.name;
        }
        Assert.Equal(new[] { "RocketUp", "RocketLight", "RocketRigth", "RocketUp" }, clips);
        Assert.True(t.rocket.isPlaying);

        t.HippoClicked();
        Assert.True(t.hippo.isPlaying);
        t.HippoClicked();
        Assert.False(t.hippo.isPlaying);
        // The light bulb toggles. The robot locks its button for two seconds, and the remaining
        // toys simply start playing.
        t.lightBulbClicked();
        Assert.False(t.lightBulbs.enabled);
        t.lightBulbClicked();
        Assert.True(t.lightBulbs.enabled);
        t.RobotClicked();
        Assert.False(t.robotButton.enabled);
        EngineHost.Run(2.02f);
        Assert.True(t.robotButton.enabled);
        t.Horse2Clicked();
        Assert.Equal("Horse", Sound);
        t.HenClicked();
        t.SpaceShipClicked();
        Assert.True(t.horse2.isPlaying && t.chicken.isPlaying && t.spaceShip.isPlaying);
    }
}
