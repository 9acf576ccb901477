using UnityEngine;
using UnityEngine.UI;

public class SlideController : MonoBehaviour
{
    GameObject TempBall;
    string ballName;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A Player-tagged toy is released from dragging and frozen with gravity 0 and velocity 0. Its
    /// collider is turned off, it is renamed "Bunny" and parented under the slide. Its real name is
    /// kept in ballName for the copy made later.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            DragAndDropCaltalia.Instance.draggedObject = null;
            collision.GetComponent<Rigidbody2D>().gravityScale = 0;
            collision.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            TempBall = collision.gameObject;
            ballName = collision.gameObject.name;
            collision.enabled = false;
            collision.gameObject.name = "Bunny";
              collision.gameObject.transform.parent = gameObject.transform;
            // As the first sibling it is drawn behind the slide's other UI children.
            collision.gameObject.transform.SetSiblingIndex(0);
            // The slide animation starts 0.1 seconds after the toy is attached.
            Invoke("PlaySlideAnimation",0.1f);
           
        }
        // Characters stay parented to the slide. The animation they play is chosen by the slide's
        // name.
        if(collision.gameObject.tag == "Character")
        {
            collision.gameObject.transform.parent = gameObject.transform;
            collision.gameObject.transform.SetAsFirstSibling();
            collision.GetComponent<Animator>().enabled = true;
            SoundManager.Instance.PlayLaughSounds();
            if (gameObject.name == "Slide")
            {
                collision.GetComponent<Animator>().Play("CharacterBig");
            }

            else if (gameObject.name == "SmallSlide")
            {
                collision.GetComponent<Animator>().Play("CharacterSmallSlide");
            }
        }
    }

    void PlaySlideAnimation()
    {
        GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Replaces the ball with a fresh copy under ItemParent and restores its name, Image and
    /// BoxCollider2D. Destroy only takes effect at the end of the frame, so TempBall can still be
    /// copied after it is called.
    /// </summary>
    void EnableBallCollider()
    {
        Destroy(TempBall);
       
       GameObject G2 = new GameObject();
        if (TempBall != null)
        {
            // The empty object is needed only when there is no ball to copy.
            Destroy(G2);
            G2 = Instantiate(TempBall, DragAndDropCaltalia.Instance.ItemParent.transform);
            G2.name = ballName;
            
            G2.GetComponent<Image>().enabled = true;
            G2.GetComponent<BoxCollider2D>().enabled = true;
        }
        // Only slides named Slide or SmallSlide move the copy. Other names leave it where
        // Instantiate put it.
        if(gameObject.name == "Slide")
        {
            G2.transform.localPosition = new Vector3(-768.9f, -6.5f, 0);
        }
        else if(gameObject.name == "SmallSlide")
        {
            G2.transform.localPosition = new Vector3(-493.9745f, 6.577698f, 0);
        }
    }
}
