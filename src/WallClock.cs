using UnityEngine;

public class WallClock : MonoBehaviour
{
    public GameObject Mint;
    public GameObject Hour;
    bool isStart;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isStart)
        {
            // Negative angles turn the hands clockwise. The minute hand moves 5 degrees per frame
            // and the hour hand 2, so the speed follows the frame rate.
            Mint.transform.Rotate(0, 0, -5);
            Hour.transform.Rotate(0, 0, -2);
        }
    }

    public void StartClock()
    {
        // Each call toggles the clock, and the ticking sound follows its state.
        isStart = !isStart;
        if(isStart)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
