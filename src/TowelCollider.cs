using UnityEngine;

public class TowelCollider : MonoBehaviour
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
    /// Only an object named exactly "Towel" counts. It is hidden and the stand swaps from its empty
    /// image to its full one. WashRoom._instance must exist in the scene.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "Towel")
        {
            other.gameObject.SetActive(false);
            WashRoom._instance.TowelStand.enabled = true;
            WashRoom._instance.TowelStandEmpty.enabled = false;
            // Physics is zeroed so the towel stays put if it is shown again.
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
    }
}
