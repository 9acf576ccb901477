using UnityEngine;

public class JugColliderController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clearing draggedObject stops the drag, so DropItem skips its sound and reset for this fruit.
    /// The fruit is frozen inside the jug until the juicer hides it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Fruit")
        {
            DragAndDropCaltalia.Instance.draggedObject = null;
            other.enabled = false;
            other.GetComponent<Rigidbody2D>().simulated = false;
            other.transform.parent = this.gameObject.transform;
            other.transform.localPosition = new Vector3(-7, -14, 0);
        }
    }
}
