/*
 * Checks DragAndDropCaltalia, which picks up items under the pointer. Each test builds the
 * controller, its sounds and a shelf in one Build, then feeds pointer states through
 * EngineHost.SetMouse, taking one 0.02 s step for each state. The asserts follow an item through
 * pickup, following the pointer and drop. They also cover the special handling the controller
 * applies by tag or name: tilting, sorting order, sounds, snapping, and character colliders and
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragTests : SceneTest
{
    DragAndDropCaltalia drag;
    Transform shelf;

    void Room()
    {
        // All three objects are built together, and one step then lets their startup code run
        // before any pointer input.
        EngineHost.Build(() =>
        {
            Sounds();
            drag = Drag();
            shelf = Make("Shelf").transform;
        });
        EngineHost.Step(0.02f);
    }

    GameObject Item(string name, float x, float y, bool ui = true)
    {
        // Items are created under the shelf with a 100 by 100 collider and no gravity, so they
        // stay put until the controller moves them. Setting ui to false swaps the Image for a
        // SpriteRenderer, which the sorting-order check needs.
        GameObject item = Make(name, shelf, typeof(Rigidbody2D), typeof(BoxCollider2D), ui ? typeof(Image) : typeof(SpriteRenderer));
        item.GetComponent<BoxCollider2D>().size = new Vector2(100, 100);
        item.GetComponent<Rigidbody2D>().gravityScale = 0;
        // The z of 1 lets the test check that dropping puts back the item's original depth.
        item.transform.position = new Vector3(x, y, 1);
        return item;
    }

    static void Mouse(bool held, float x, float y)
    {
        EngineHost.SetMouse(held, new Vector3(x, y, 0));
        EngineHost.Step(0.02f);
    }

    [Fact]
    public void AnItemIsPickedFollowsThePointerAtItsGrabOffsetAndIsDropped()
    {
        Room();
        GameObject cup = Item("Cup", 500, 300);
        // The press at (510, 305) lands 10, 5 from the cup's centre at (500, 300). Moving to (610,
        // 355) keeps that offset, giving (600, 350) with z 0 while dragged.
        Mouse(true, 510, 305);
        Assert.Same(cup, drag.draggedObject);
        Assert.True(cup.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Same(drag.ItemParent.transform, cup.transform.parent);
        Mouse(true, 610, 355);
        Assert.Equal(new Vector3(600, 350, 0), cup.transform.position);
        Assert.Equal(1, cup.GetComponent<Rigidbody2D>().gravityScale);
        // Horizontal scrolling is off while an item is held and comes back on the drop.
        Assert.False(drag.CurrentScroll.horizontal);

        Mouse(false, 610, 355);
        Assert.Null(drag.draggedObject);
        Assert.Equal(1, cup.transform.localPosition.z);
        Assert.False(cup.GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(drag.dropSound.isPlaying);
        Assert.True(drag.CurrentScroll.horizontal);
    }

    [Fact]
    public void BlockedTagsAreNotPicked()
    {
        Room();
        Item("Table", 500, 300).tag = "surface";
        Mouse(true, 500, 300);
        Assert.Null(drag.draggedObject);
    }

    [Fact]
    public void ChokTiltsSpritesRiseBearsAndBucketsSoundAndBrushesSnap()
    {
        Room();
        GameObject chalk = Item("Chalk", 100, 100);
        chalk.tag = "chok";
        Mouse(true, 100, 100);
        // A "chok" item is tilted to 315 degrees about z while held and set back to 0 when
        // dropped.
        Assert.Equal(315f, chalk.transform.eulerAngles.z, 2);
        Mouse(false, 100, 100);
        Assert.Equal(0f, chalk.transform.eulerAngles.z, 2);

        GameObject bear = Item("BigBear", 300, 100, false);
        Mouse(true, 300, 100);
        // A held sprite is raised to sorting order 100 and goes back to 0 when dropped.
        Assert.Equal(100, bear.GetComponent<SpriteRenderer>().sortingOrder);
        Mouse(false, 300, 100);
        Assert.Equal(0, bear.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal("Ouch", Sound);

        Item("bucket", 500, 100);
        Mouse(true, 500, 100);
        Mouse(false, 500, 100);
        Assert.True(drag.bucketSound.isPlaying);

        GameObject brush = Item("Bursh", 700, 100);
        Mouse(true, 700, 100);
        Mouse(false, 700, 100);
        // Dropping this item snaps it to the fixed local point (1129, -154, 0) rather than leaving
        // it at the pointer. It stays a trigger and has no gravity.
        Assert.Equal(new Vector3(1129, -154, 0), brush.transform.localPosition);
        Assert.Equal(0, brush.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(brush.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void DraggedCharactersLeaveThePanelPassThroughAndSitBackSolid()
    {
        Room();
        GameObject girl = Item("Girl1", 400, 200);
        girl.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        PlayerSittingController sitting = girl.AddComponent<PlayerSittingController>();
        BoxCollider2D hand = Make("Hand", girl.transform, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
        sitting.chairCollider = Add<BoxCollider2D>("Chair");
        sitting.chairCollider.enabled = false;
        // The half scale, the chair collider that starts disabled and IsSitOnChair set to true
        // together set up a seated character.
        drag.IsSitOnChair = true;
        Mouse(true, 400, 200);
        // The 20-unit move while the button is held takes the character out of the panel. It
        // becomes full scale, its child collider becomes a trigger and the chair collider is
        // switched on.
        Mouse(true, 420, 200);
        Assert.False(sitting.inPanel);
        Assert.True(hand.isTrigger);
        Assert.True(sitting.chairCollider.enabled);
        Assert.Equal(Vector3.one, girl.transform.localScale);
        Mouse(false, 420, 200);
        Assert.False(hand.isTrigger);

        AudioSource buzz = Item("ToothBursh", 800, 200).AddComponent<AudioSource>();
        // Without a clip the source could not be seen playing. It plays while the item is moved
        // and stops on release.
        buzz.clip = new AudioClip();
        Mouse(true, 800, 200);
        Mouse(true, 800, 210);
        Assert.True(buzz.isPlaying);
        Mouse(false, 800, 210);
        Assert.False(buzz.isPlaying);
    }
}
