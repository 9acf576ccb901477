using UnityEngine;

public class FishLayerController : MonoBehaviour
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
    /// Puts this Canvas in front (order 1); called by an animation event.
    /// </summary>
    void LayerPositive()
    {
        this.GetComponent<Canvas>().sortingOrder = 1;
    }
    /// <summary>
    /// Sends the Canvas behind at order -5; called by an animation event.
    /// </summary>
    void LayerNegitive()
    {
        this.GetComponent<Canvas>().sortingOrder = -5;
    }
}
