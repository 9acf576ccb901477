using UnityEngine;

public class CabinetLeftCollider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag!="Player")
        {
            // Any non-Player object is moved beside this edge and held still.
            other.transform.parent = this.transform.parent;
            // Sibling order decides draw order among these siblings.
            other.gameObject.transform.SetSiblingIndex(4);
            other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            other.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            print("Done");
        }
    }
}
