/*
 * While running, moves a train leftward with spinning tyres and jumps it back to StartPosition
 * once it passes EndingPosition. StartTrain switches the run and its AudioSource on or off, and
 * Start calls it once, so the train begins running.
 */
using UnityEngine;

public class Train : MonoBehaviour
{
    public float StartPosition;
    public float EndingPosition;
    public float Speed;
    public GameObject[] Tyres;
    public AudioClip trainHorn;
    public AudioClip trainSound;
    bool IsStart;

    // Start is called before the first frame update
    void Start()
    {
        StartTrain();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsStart)
        {
            for (int i = 0; i < Tyres.Length; i++)
            {
                Tyres[i].transform.Rotate(0, 0, 5);
            }
            if (transform.localPosition.x > EndingPosition)
            {
                // Moves at Speed units per second: with Speed 200 and a 0.02 s frame, x drops by
                // 4; z is set to 0.
                transform.localPosition = new Vector3(transform.localPosition.x - Speed * Time.deltaTime, transform.localPosition.y);
            }
            else
            {
                transform.localPosition = new Vector3(StartPosition, transform.localPosition.y);
            }
            
        }
    }

    public void StartTrain()
    {
        SoundManager.Instance.PlayObjectsSounds(27);
        IsStart = !IsStart;
        if(IsStart)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
