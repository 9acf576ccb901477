/*
 * Moves scene objects with mouse button 0 in world space. Each frame the button is held, Update
 * calls DragOrPickUp, which either moves the held object to the cursor plus its grab offset or,
 * when nothing is held, raycasts at the cursor and picks up the first hit unless its tag is
 * excluded. Releasing the button re-enables horizontal scrolling of CurrentScroll and, if an item
 * was being dragged, DropItem restores its depth, rotation, collider, sorting and sound state and
 * clears the held references. Other components reach this state through Instance;
 * JugColliderController clears draggedObject when fruit enters a jug.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragAndDropCaltalia : MonoBehaviour
{
    /// <summary>
    /// True from pick-up until DropItem runs with a non-null draggedObject; Update drops only while
    /// it is set.
    /// </summary>
    public bool draggingItem = false;
    public GameObject draggedObject;
    /// <summary>
    /// Object position minus cursor at pick-up, so the item keeps the point where it was grabbed;
    /// an object at (2, 1) grabbed at (1.5, 1) gives (0.5, 0) and then stays half a unit right of
    /// the cursor.
    /// </summary>
    Vector2 touchOffset;
    /// <summary>
    /// UI items are reparented here on pick-up so they draw above their former siblings.
    /// </summary>
    public GameObject ItemParent;
    GameObject previousParent;
    public AudioSource dropSound;
    public AudioSource bucketSound;
    public ScrollRect CurrentScroll;
    static DragAndDropCaltalia _instance;
    int count = 0;
    /// <summary>
    /// When set, a dragged character also gets its chair collider switched on every frame.
    /// </summary>
    public bool IsSitOnChair = false;
    /// <summary>
    /// Character being dragged; cleared on every drop.
    /// </summary>
    public PlayerSittingController _tempPlayer;
    BoxCollider2D[] tempCollider;
    /// <summary>
    /// Converts the mouse pixel position to a world point; the Vector2 result drops the z.
    /// </summary>
    Vector2 currentTouchPosition
    {
        get
        {
            // get current position of currently selected touch on the screen in 2D space
            return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    /// <summary>
    /// Returns the component whose Start ran last; read by other scripts such as
    /// JugColliderController.
    /// </summary>
    public static DragAndDropCaltalia Instance
    {
        get
        {
            return _instance;
        }
    }
    public void Start()
    {
        _instance = this;
    }
    /// <summary>
    /// Whenever the button is up and an object is still referenced, its collider stops being a
    /// trigger so it collides again.
    /// </summary>
    void FixedUpdate()
    {
        if (!Input.GetMouseButton(0))
        {
            if (draggedObject != null)
            {
                draggedObject.GetComponent<BoxCollider2D>().isTrigger = false;
            }

        }
    }
    // Update is called once per frame
    void Update()
    {
        if (HasInput)
        {
            DragOrPickUp();
        }
        else
        {
            // Scrolling is turned off during a drag so the ScrollRect does not move with the
            // cursor, and turned back on every frame without input.
            CurrentScroll.horizontal = true;
            if (draggingItem)
            {
                DropItem();
            }
        }
    }

    void DragOrPickUp()
    {
        // raycast object
        Vector2 currentPosition = currentTouchPosition;

        // While something is held, it only follows the cursor and returns, so no new pick-up
        // raycast happens mid-drag.
        if (draggedObject != null && draggingItem)
        {
            CurrentScroll.horizontal = false;

            // Every GameObject has a Transform, so the else branch covers all non-UI objects; both
            // branches only force local z to 0.
            if (draggedObject.GetComponent<RectTransform>())
            {
                draggedObject.GetComponent<RectTransform>().localPosition = new Vector3(draggedObject.GetComponent<RectTransform>().localPosition.x, draggedObject.GetComponent<RectTransform>().localPosition.y, 0);
            }
            else if (draggedObject.GetComponent<Transform>())
            {
                draggedObject.GetComponent<Transform>().localPosition = new Vector3(draggedObject.GetComponent<Transform>().localPosition.x, draggedObject.GetComponent<Transform>().localPosition.y, 0);
            }

            // Gravity is set to 1 while held, so the item falls once released unless a drop rule
            // below zeroes it.
            draggedObject.transform.position = (currentPosition + touchOffset);
            if (draggedObject.GetComponent<Rigidbody2D>())
            {
                draggedObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            }
            // A dragged character leaves its panel, gets all child box colliders enabled as
            // triggers so it passes through other colliders, and is reset to unit scale; DropItem
            // turns those triggers off again.
            if (draggedObject.GetComponent<PlayerSittingController>())
            {
                _tempPlayer = draggedObject.GetComponent<PlayerSittingController>();
                _tempPlayer.inPanel = false;
                tempCollider = _tempPlayer.GetComponentsInChildren<BoxCollider2D>();
                for (int i = 0; i < tempCollider.Length; i++)
                {
                    tempCollider[i].enabled = true;
                    tempCollider[i].isTrigger = true;
                }
                if (IsSitOnChair)
                {
                    _tempPlayer.ChairColliderOn();
                }
        
                _tempPlayer.transform.localScale = new Vector3(1, 1, 1);
            }
            if (draggedObject.tag == "MatRoller")
            {
                if (draggedObject.name == "Red")
                {
                }
                if (draggedObject.name == "Green")
                {
                }
                if (draggedObject.name == "Purple")
                {
                }
            }
            // These three tools play their own AudioSource while dragged, started only when not
            // already playing so the clip is not restarted each frame; DropItem stops them.
            if (draggedObject.name == "ToothBursh")
            {
                if (draggedObject.GetComponent<AudioSource>())
                {
                    if (draggedObject.GetComponent<AudioSource>().isPlaying == false)
                    {
                        draggedObject.GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (draggedObject.name == "Hair Dryer")
            {
                if (draggedObject.GetComponent<AudioSource>())
                {
                    if (draggedObject.GetComponent<AudioSource>().isPlaying == false)
                    {
                        draggedObject.GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (draggedObject.name == "Spray")
            {
                if (draggedObject.GetComponent<AudioSource>())
                {
                    if (draggedObject.GetComponent<AudioSource>().isPlaying == false)
                    {
                        draggedObject.GetComponent<AudioSource>().Play();
                    }
                }
            }
            return;
        }
        else
        {
            // A zero direction tests only the cursor point, returning the colliders that contain
            // it; only the first hit is considered, so an excluded object on top blocks picking
            // anything beneath it.
            RaycastHit2D[] RH2AllCollider = Physics2D.RaycastAll(currentPosition, Vector2.zero,0.7f);
            if (RH2AllCollider.Length > 0)
            {
                RaycastHit2D rh2Ddetails = RH2AllCollider[0];
                if (rh2Ddetails.transform != null)
                {
                    // Objects tagged surface, Chair, CharacterPanel, Color, Slide, Face,
                    // WaterItems or PhotoPoint are never picked up.
                    if (rh2Ddetails.transform.gameObject.tag != "surface")
                    {
                       
                        if (rh2Ddetails.transform.gameObject.tag != "Chair")
                        {
                         if(rh2Ddetails.transform.gameObject.tag != "CharacterPanel")
                            {
                                if (rh2Ddetails.transform.gameObject.tag != "Color")
                                {
                                    if (rh2Ddetails.transform.gameObject.tag != "Slide")
                                    {
                                        if (rh2Ddetails.transform.gameObject.tag != "Face")
                                        {
                                            if (rh2Ddetails.transform.gameObject.tag != "WaterItems")
                                            {
        
                                                    if (rh2Ddetails.transform.gameObject.tag != "PhotoPoint")
                                                    {
                                                        draggingItem = true;
                                                        draggedObject = rh2Ddetails.transform.gameObject;
                                                        touchOffset = (Vector2)rh2Ddetails.transform.position - currentPosition;
                                                        // Items tagged chok are tilted -45 degrees while
                                                        // held; DropItem resets the local rotation to zero.
                                                        if (draggedObject.tag == "chok")
                                                        {
                                                            draggedObject.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, -45);
                                                        }
                                                        // The picked object needs a Rigidbody2D and a
                                                        // BoxCollider2D, or these lines throw; it is
                                                        // simulated and its collider made a trigger so it
                                                        // passes through others while carried.
                                                        draggedObject.GetComponent<Rigidbody2D>().simulated = true;
                                                        draggedObject.GetComponent<BoxCollider2D>().isTrigger = true;
                                                        if (draggedObject.transform.parent != null)
                                                        {
                                                            previousParent = draggedObject.transform.parent.gameObject;

                                                        }
                                                        if (draggedObject.GetComponent<RectTransform>())
                                                        {
                                                            draggedObject.GetComponent<RectTransform>().localPosition = new Vector3(draggedObject.GetComponent<RectTransform>().localPosition.x, draggedObject.GetComponent<RectTransform>().localPosition.y, 0);


                                                            // Moved under ItemParent and made last sibling so it
                                                            // draws on top of other UI; DropItem does not move
                                                            // it back.
                                                            draggedObject.transform.SetParent(ItemParent.transform);
                                                            draggedObject.transform.SetAsLastSibling();
                                                        }
                                                        else if (draggedObject.GetComponent<Transform>())
                                                        {
                                                            draggedObject.GetComponent<Transform>().localPosition = new Vector3(draggedObject.GetComponent<Transform>().localPosition.x, draggedObject.GetComponent<Transform>().localPosition.y, 0);

                                                            if (draggedObject.GetComponent<SpriteRenderer>())
                                                            {
                                                                // Sprites rise to sorting order 100 while held;
                                                                // DropItem sets 0, not the earlier value.
                                                                draggedObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
                                                            }
                                                         
                                                       }
                                                        draggedObject.transform.position = new Vector3(draggedObject.transform.position.x, draggedObject.transform.position.y, 0);
                                                        
                                                    
                                                    return;
                                                    }
                                                }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    bool HasInput
    {
        get
        {
            return Input.GetMouseButton(0);
        }
    }
    /// <summary>
    /// Local z becomes 1 on drop against 0 while held, and the rotation reset undoes the chok tilt.
    /// </summary>
    void DropItem()
    {

        if (draggedObject != null)
        {
            draggingItem = false;
            if (draggedObject.GetComponent<RectTransform>())
            {
                draggedObject.GetComponent<RectTransform>().localPosition = new Vector3(draggedObject.GetComponent<RectTransform>().localPosition.x, draggedObject.GetComponent<RectTransform>().localPosition.y, 1);
                draggedObject.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
            }
            else if (draggedObject.GetComponent<Transform>())
            {
                draggedObject.GetComponent<Transform>().localPosition = new Vector3(draggedObject.GetComponent<Transform>().localPosition.x, draggedObject.GetComponent<Transform>().localPosition.y, 1);

                draggedObject.GetComponent<Transform>().localRotation = Quaternion.Euler(Vector3.zero);
            }
            // bucket and BigBear get their own sound, BigBear's picked by index in SoundManager;
            // every other drop plays dropSound.
            if (draggedObject.name == "bucket")
            {
                bucketSound.Play();
            }
            else if (draggedObject.name == "BigBear")
            {
                SoundManager.Instance.PlayObjectsSounds(28);
            } else
            {
                dropSound.Play();
            }
            
            if (draggedObject != null )
            {
                draggedObject.GetComponent<BoxCollider2D>().isTrigger = false;
            }
        }
        count = 0;
        if (draggedObject != null)
        {
            // The two brushes do not fall: gravity and velocity are zeroed, each is put at a fixed
            // local position, and its collider stays a trigger.
            if (draggedObject.name == "Bursh")
            {
                draggedObject.GetComponent<Rigidbody2D>().gravityScale= 0;
                draggedObject.GetComponent<Rigidbody2D>().velocity= new Vector2(0, 0);
                draggedObject.transform.localPosition = new Vector3(1129,-154,0);
                draggedObject.GetComponent<BoxCollider2D>().isTrigger =true; 
            }
        }
        if (draggedObject != null)
        {
            if (draggedObject.name == "Bursh2")
            {
                draggedObject.GetComponent<Rigidbody2D>().gravityScale = 0;
                draggedObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                draggedObject.transform.localPosition = new Vector3(306, -225, 0);
                draggedObject.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }

        // Restores solid colliders on a dragged character, undoing the triggers set while it
        // moved.
        if (draggedObject != null && _tempPlayer != null)
        {
            tempCollider = _tempPlayer.GetComponentsInChildren<BoxCollider2D>();
            for (int i = 0; i < tempCollider.Length; i++)
            {
                tempCollider[i].isTrigger = false;
            }

            
        }
        if (draggedObject != null)
        {
            if (draggedObject.tag == "MatRoller")
            {
                if (draggedObject.name == "Red")
                {
                }
                if (draggedObject.name == "Green")
                {
                }
                if (draggedObject.name == "Purple")
                {
                }
            }
        }
        // Stops the tool sounds started during the drag.
        if (draggedObject != null)
        {
            if (draggedObject.name == "ToothBursh")
            {
                if (draggedObject.GetComponent<AudioSource>())
                {
                    if (draggedObject.GetComponent<AudioSource>().isPlaying == true)
                    {
                        draggedObject.GetComponent<AudioSource>().Stop();
                    }
                }
            }
        }
        if (draggedObject != null)
        {
            if (draggedObject.name == "Hair Dryer" || draggedObject.name == "Spray")
            {
                if (draggedObject.GetComponent<AudioSource>())
                {
                    if (draggedObject.GetComponent<AudioSource>().isPlaying == true)
                    {
                        draggedObject.GetComponent<AudioSource>().Stop();
                    }
                }
            }
            
        }
        if (draggedObject != null)
        {
            if (draggedObject.GetComponent<SpriteRenderer>())
            {
                // Sorting order 0 undoes the 100 set at pick-up.
                draggedObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
        }
        // Both references are cleared even when draggedObject was already null, as after
        // JugColliderController takes the item; draggingItem is reset only inside the non-null
        // branch above.
        draggedObject = null;
        _tempPlayer = null;

    }
}
