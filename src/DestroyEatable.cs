using UnityEngine;

public class DestroyEatable : MonoBehaviour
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
    /// Destroys the object; called by an animation event.
    /// </summary>
    void End()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Retags the item as "BinItem"; called by an animation event.
    /// </summary>
    void ChangeFriesTag() {
        this.gameObject.tag = "BinItem";
    }
}
