using UnityEngine;

public class SpinnerItemsUnlock : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The item is hidden unless "UnlockAll" or a key equal to this object's name is nonzero. A
        // missing key counts as 0, which means locked.
        if(PlayerPrefs.GetInt("UnlockAll",0)==0)
        {
            if(PlayerPrefs.GetInt(gameObject.name,0)==0)
            {
                gameObject.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
