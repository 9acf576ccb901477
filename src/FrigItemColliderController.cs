using UnityEngine;

public class FrigItemColliderController : MonoBehaviour
{
    public Transform TempParent;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// While the Kitchen door is open, anything that touches the fridge is reparented to
    /// TempParent, whether by collision or trigger.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (Kitchen.Instance.DoorOpen.activeInHierarchy)
        {
            other.transform.parent = TempParent;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (Kitchen.Instance.DoorOpen.activeInHierarchy)
        {
            other.transform.parent = TempParent;
        }
     
    }
}
