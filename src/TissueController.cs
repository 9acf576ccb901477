using UnityEngine;

public class TissueController : MonoBehaviour
{
    public GameObject TissuePrefab;
    public Transform TissueMask;
    
    private GameObject _tempTissue;

    int count;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TissueBoxClicked()
    {
        // Each box gives at most five tissues. count is not saved, so it starts over whenever this
        // object is created again.
        if(count<5)
        {
            _tempTissue = Instantiate(TissuePrefab, TissueMask);
            _tempTissue.transform.localPosition = new Vector3(0, -118, 0);
            GetComponent<AudioSource>().Play();
            count++;

        }
    }
}
