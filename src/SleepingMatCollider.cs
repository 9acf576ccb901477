/*
 * Slots named Ghada1, Ghada2 and Ghada3 each accept one MatRoller-tagged mat (Green, Red and
 * Purple, in that order). On a match, the slot turns opaque white and plays its Animation, and the
 * mat is hidden and moved onto the slot. SleepingMatClicked later shows that stored mat again and
 * hides the slot, so a slot must have taken its mat before it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SleepingMatCollider : MonoBehaviour
{
    /// <summary>
    /// Each holds the mat hidden by the trigger so that SleepingMatClicked can show it again; only
    /// the field that matches this slot's name is ever set.
    /// </summary>
    GameObject greemMat;
    GameObject RedMat;
    GameObject PurpleMat;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        print("working");
        if(other.tag == "MatRoller" && name == "Ghada1" && other.name == "Green")
        {
           GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
           other.gameObject.SetActive(false);
            this.GetComponent<Animation>().Play();
            greemMat = other.gameObject;
            other.transform.position = transform.position;
        }

        if (other.tag == "MatRoller" && name == "Ghada2" && other.name == "Red")
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            other.gameObject.SetActive(false);
            this.GetComponent<Animation>().Play();
            RedMat = other.gameObject;
            other.transform.position = transform.position;
        }
        if (other.tag == "MatRoller" && name == "Ghada3" && other.name == "Purple")
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            other.gameObject.SetActive(false);
            this.GetComponent<Animation>().Play();
            PurpleMat = other.gameObject;
            other.transform.position = transform.position;
        }

    }

    /// <summary>
    /// _num 1, 2 or 3 acts only on the slot with the same number; any other pairing of _num and
    /// slot name does nothing.
    /// </summary>
    public void SleepingMatClicked(int _num)
    {
        if (_num == 1 && name == "Ghada1")
        {
            greemMat.SetActive(true);
            gameObject.SetActive(false);
        }
       
        if (_num == 2 && name =="Ghada2")
        {
            RedMat.SetActive(true);
            gameObject.SetActive(false);
        }
       
        if (_num == 3 && name == "Ghada3")
        {
            

            PurpleMat.SetActive(true);
            gameObject.SetActive(false);

        }
    }
}
