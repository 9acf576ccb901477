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
    /// Destroys the object; with no caller in this class, it is presumably called by an animation
    /// event.
    /// </summary>
    void End()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Retags the item as "BinItem"; with no caller in this class, it is presumably called by an
    /// animation event.
    /// </summary>
    void ChangeFriesTag() {
        this.gameObject.tag = "BinItem";
    }
}
