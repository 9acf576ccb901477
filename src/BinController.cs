/*
 * Takes in items tagged BinItem or Eatable3Parts that touch the bin. It stops their dragging and
 * physics, parents them under the bin and restarts the bin's animator shortly after;
 * BinItemsDestroy later removes everything parented there.
 */
using UnityEngine;

public class BinController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "BinItem" || collision.gameObject.tag == "Eatable3Parts")
        {
            // Clears the drag component's reference so the item is no longer held as the dragged
            // object.
            GameObject.FindObjectOfType<DragAndDropCaltalia>().draggedObject = null;
            Destroy(collision.GetComponent<Rigidbody2D>());
            collision.GetComponent<BoxCollider2D>().enabled = false;
            // Every binned item gets this same name, whatever it was called before.
            collision.gameObject.name = "cokeBottle";
            collision.gameObject.transform.parent = this.gameObject.transform;
            Invoke("EnableAnimator", 0.1f);
        }
    }

    void EnableAnimator()
    {
        // Rebind resets the animator to its default state, so the animation plays from the start
        // for each new item.
        GetComponent<Animator>().Rebind();
        GetComponent<Animator>().enabled = true;
    }


    public void BinItemsDestroy()
    {
        if (this.gameObject.transform.childCount > 0)
        {
            for (int i = 0; i < this.gameObject.transform.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount and the child indices
                // stay unchanged while this loop runs.
                Destroy(this.gameObject.transform.GetChild(i).gameObject);
            }
        }
    }
}
