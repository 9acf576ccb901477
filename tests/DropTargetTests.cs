/*
 * Checks how drop targets react when a dragged piece reaches them. Each test builds the drag
 * controller, its sounds and one target component under a chosen name, then calls the target's
 * trigger or collision handlers through SendMessage with pieces that have an Image, a Rigidbody2D
 * and a BoxCollider2D. The asserts check what the target does with the piece: taking it as a
 * child, disabling or destroying it, renaming it, changing sprites, sounds and animations, or
 * handing a copy back to the drag controller.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DropTargetTests : SceneTest
{
    DragAndDropCaltalia drag;

    /// <summary>
    /// The name is set here because some targets act on their own name. For example, the train slot
    /// behaves differently once it is renamed Boggi2.
    /// </summary>
    T Target<T>(string name) where T : MonoBehaviour
    {
        T target = null;
        EngineHost.Build(() =>
        {
            Sounds();
            drag = Drag();
            target = Add<T>(name);
        });
        EngineHost.Step(0.02f);
        return target;
    }

    static Collider2D Piece(string name, string tag)
    {
        GameObject piece = Make(name, null, typeof(Image), typeof(Rigidbody2D), typeof(BoxCollider2D));
        piece.tag = tag;
        return piece.GetComponent<BoxCollider2D>();
    }

    [Fact]
    public void BinSwallowsBinItemsReleasingTheDragAndEmptiesOnItsEvent()
    {
        BinController bin = Target<BinController>("Bin");
        // The Animator starts disabled so the test can see the bin switch it on.
        bin.gameObject.AddComponent<Animator>().enabled = false;
        Collider2D bottle = Piece("Bottle", "BinItem"), fries = Piece("Fries", "Eatable3Parts"), toy = Piece("Toy", "Player");
        drag.draggedObject = bottle.gameObject;
        // BinItem and Eatable3Parts pieces are taken as children of the bin, which gives a child
        // count of 2. The Player-tagged toy is ignored. Taking the dragged bottle also clears
        // draggedObject.
        foreach (Collider2D item in new[] { bottle, fries, toy })
        {
            bin.SendMessage("OnTriggerEnter2D", item);
        }
        Assert.Null(drag.draggedObject);
        Assert.Equal(2, bin.transform.childCount);
        Assert.Equal("cokeBottle", fries.name);
        Assert.False(bottle.enabled);
        // The collider is turned off at once. The Rigidbody2D is only gone after about 0.12 s of
        // frames, when the Animator is also back on.
        EngineHost.Run(0.12f);
        Assert.Null(bottle.GetComponent<Rigidbody2D>());
        Assert.True(bin.GetComponent<Animator>().enabled);
        bin.SendMessage("BinItemsDestroy");
        // BinItemsDestroy destroys the children, but the child count drops only after the next
        // step, because destruction waits for the end of the frame.
        EngineHost.Step(0.02f);
        Assert.Equal(0, bin.transform.childCount);
        Assert.True(toy != null);
    }

    [Fact]
    public void CabinetHoldsAnythingButPlayers()
    {
        CabinetLeftCollider edge = Target<CabinetLeftCollider>("LeftEdge");
        Transform cabinet = Make("Cabinet").transform;
        edge.transform.SetParent(cabinet);
        Collider2D cup = Piece("Cup", "Untagged"), kid = Piece("Kid", "Player");
        cup.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
        // The cup starts moving at -5 on y. On contact it joins the edge's parent cabinet with
        // zero velocity and zero gravity, so it stays put. The Player-tagged kid keeps no parent.
        edge.SendMessage("OnCollisionEnter2D", new Collision2D(cup));
        edge.SendMessage("OnCollisionEnter2D", new Collision2D(kid));
        Assert.Same(cabinet, cup.transform.parent);
        Assert.Equal(Vector2.zero, cup.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, cup.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Null(kid.transform.parent);
    }

    [Fact]
    public void FridgeKeepsItemsOnlyWhileItsDoorIsOpen()
    {
        FrigItemColliderController fridge = Target<FrigItemColliderController>("Fridge");
        EngineHost.Build(() => Add<Kitchen>("Kitchen").DoorOpen = Make("DoorOpen"));
        EngineHost.Step(0.02f);
        fridge.TempParent = Make("Shelf").transform;
        // While the door object is inactive, a piece entering the fridge is not taken. Once the
        // door is open, both a trigger and a collision move the piece to TempParent.
        Kitchen.Instance.DoorOpen.SetActive(false);
        Collider2D milk = Piece("Milk", "Untagged"), egg = Piece("Egg", "Untagged");
        fridge.SendMessage("OnTriggerEnter2D", milk);
        Assert.Null(milk.transform.parent);
        Kitchen.Instance.DoorOpen.SetActive(true);
        fridge.SendMessage("OnTriggerEnter2D", milk);
        fridge.SendMessage("OnCollisionEnter2D", new Collision2D(egg));
        Assert.Same(fridge.TempParent, milk.transform.parent);
        Assert.Same(fridge.TempParent, egg.transform.parent);
    }

    [Fact]
    public void EachMatTakesOnlyItsOwnRollerAndGivesItBack()
    {
        // The mat's name and its roller's name must match: Red is ignored, while Green is hidden
        // and placed on the mat at (30, 40, 0). Taking a roller makes the mat's Image opaque white
        // and starts its Animation.
        SleepingMatCollider mat = Target<SleepingMatCollider>("Ghada1");
        mat.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        mat.gameObject.AddComponent<Animation>().clip = new AnimationClip();
        mat.transform.position = new Vector3(30, 40, 0);
        Collider2D red = Piece("Red", "MatRoller"), green = Piece("Green", "MatRoller");
        mat.SendMessage("OnTriggerEnter2D", red);
        Assert.True(red.gameObject.activeSelf);
        mat.SendMessage("OnTriggerEnter2D", green);
        Assert.False(green.gameObject.activeSelf);
        Assert.Equal(new Vector3(30, 40, 0), green.transform.position);
        Assert.Equal(Color.white, mat.GetComponent<Image>().color);
        Assert.True(mat.GetComponent<Animation>().isPlaying);
        // With argument 2 the mat stays active. With argument 1 the green roller comes back and
        // the mat is hidden.
        mat.SleepingMatClicked(2);
        Assert.True(mat.gameObject.activeSelf);
        mat.SleepingMatClicked(1);
        Assert.True(green.gameObject.activeSelf);
        Assert.False(mat.gameObject.activeSelf);
    }

    [Fact]
    public void SlidesTakeToysAndGiveACopyBackAndCharactersRideThem()
    {
        SlideController slide = Target<SlideController>("Slide");
        slide.gameObject.AddComponent<Animation>().clip = new AnimationClip();
        Make("Steps", slide.transform);
        Collider2D ball = Piece("Ball", "Player");
        drag.draggedObject = ball.gameObject;
        // A Player-tagged piece is released from the drag, renamed Bunny and placed first under
        // the slide, ahead of Steps. Its collider is turned off, and after about 0.12 s the
        // slide's Animation plays.
        slide.SendMessage("OnTriggerEnter2D", ball);
        Assert.Null(drag.draggedObject);
        Assert.Equal("Bunny", ball.name);
        Assert.Same(ball.transform, slide.transform.GetChild(0));
        Assert.False(ball.enabled);
        EngineHost.Run(0.12f);
        Assert.True(slide.GetComponent<Animation>().isPlaying);
        slide.SendMessage("EnableBallCollider");
        // EnableBallCollider destroys the ridden piece. After the step, a copy named Ball sits
        // under ItemParent at (-768.9, -6.5, 0) with its collider on.
        EngineHost.Step(0.02f);
        Assert.True(ball == null);
        Transform copy = drag.ItemParent.transform.GetChild(0);
        Assert.Equal("Ball", copy.name);
        Assert.True(copy.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Vector3(-768.9f, -6.5f, 0), copy.localPosition);

        Collider2D kid = Piece("Kid", "Character");
        kid.gameObject.AddComponent<Animator>().enabled = false;
        // A Character-tagged piece rides the slide as its child, playing the CharacterBig state,
        // and a BabyLaughing sound starts.
        slide.SendMessage("OnTriggerEnter2D", kid);
        Assert.Same(slide.transform, kid.transform.parent);
        Assert.True(kid.GetComponent<Animator>().enabled);
        Assert.Equal("CharacterBig", kid.GetComponent<Animator>().playedState);
        Assert.StartsWith("BabyLaughing", Sound);
    }

    [Fact]
    public void TrainSlotsTakeEnginesAndWagonsWithTheirOwnSpriteAndPlace()
    {
        TrainColliderController slot = Fill(Target<TrainColliderController>("Enginr"));
        slot.gameObject.AddComponent<Image>();
        // There are seven box sprites, and nine positions spaced 10 apart on x, each with y 1.
        slot.Boxes = Enumerable.Range(0, 7).Select(i => new Sprite { name = "Box" + i }).ToArray();
        slot.positions = Enumerable.Range(0, 9).Select(i => new Vector2(i * 10, 1)).ToArray();
        Collider2D engine = Piece("ToyTrain", "Engine");
        engine.isTrigger = true;
        drag.draggedObject = engine.gameObject;
        // An Engine on the Enginr slot gets sprite Engine2 and position entry 0, (0, 1, 0). It
        // stops being a trigger and is released from the drag.
        slot.SendMessage("OnTriggerEnter2D", engine);
        Assert.Equal("Engine2", slot.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector3(0, 1, 0), engine.transform.localPosition);
        Assert.False(engine.isTrigger);
        Assert.Null(drag.draggedObject);

        slot.name = "Boggi2";
        // Once the slot is named Boggi2 it ignores an engine, so the sprite stays Engine2.
        // CenterYellow takes sprite Box3 and position entry 4, (40, 1, 0).
        slot.SendMessage("OnTriggerEnter2D", Piece("ToyTrain3", "Engine"));
        Assert.Equal("Engine2", slot.GetComponent<Image>().sprite.name);
        Collider2D yellow = Piece("CenterYellow", "TrainBox");
        slot.SendMessage("OnTriggerEnter2D", yellow);
        Assert.Equal("Box3", slot.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector3(40, 1, 0), yellow.transform.localPosition);
    }

    [Fact]
    public void BrushTipsTakeAColourAndPaintThePictureIn()
    {
        BurshTipHandler tip = Target<BurshTipHandler>("Tip");
        tip.transform.SetParent(Make("Bursh2").transform);
        Collider2D red = Piece("Red", "Color"), picture = Piece("CharacterImgs", "Color");
        picture.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
        // A Color-tagged piece renames the tip after itself, here Red.
        tip.SendMessage("OnTriggerEnter2D", red);
        Assert.Equal("Red", tip.name);
        tip.SendMessage("OnTriggerEnter2D", picture);
        Assert.Equal("paintingSound", Sound);
        // Two stays over the picture take its alpha from 0.7 down to 0.005. Entering the picture
        // starts the painting sound, and leaving it stops the sound.
        tip.SendMessage("OnTriggerStay2D", picture);
        tip.SendMessage("OnTriggerStay2D", picture);
        Assert.Equal(0.005f, picture.GetComponent<Image>().color.a, 4);
        tip.SendMessage("OnTriggerExit2D", picture);
        Assert.Null(Sound);
    }
}
