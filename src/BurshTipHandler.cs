/*
 * Tracks what a brush tip touches. Entering a colour swatch records which brush this is from its
 * parent's name and renames the tip after the swatch. Staying over the object named CharacterImgs
 * raises that image's alpha a little at each physics step, with a sound played on entry and
 * stopped on exit. The alpha counter is static, so every brush tip shares it, and it goes back to
 * zero whenever any tip enters a swatch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BurshTipHandler : MonoBehaviour
{
    int _burshIndex = 0;

    static float tempcolor = 0;
    static Dictionary<string, int> cz;

    void Start()
    {
       
    }

    void Update()
    {
        
    }

     void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Color" && other.name != "CharacterImgs")
        {
            // _burshIndex becomes 2 for a parent named Bursh2 and 1 for Bursh; any other parent
            // name leaves its previous value.
            if(transform.parent.name == "Bursh2")
            {
                _burshIndex = 2;
            }
            else if (transform.parent.name == "Bursh")
            {
                _burshIndex = 1;
            }
           
            ColorHandler(other.gameObject);
            tempcolor = 0;
        }


        if (other.tag == "Color" && other.name == "CharacterImgs")
        {
            SoundManager.Instance.PlayObjectsSounds(23);
        }

    }


    void OnTriggerStay2D(Collider2D other)
    {
      
        if (other.tag == "Color" && other.name == "CharacterImgs")
        {
           // Alpha starts at the shared counter and grows by 0.005 per stay step, so after 100
           // steps of overlap it is 0.5 and after 200 it reaches 1.
           other.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1,tempcolor);
            tempcolor += 0.005f;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {

        if (other.tag == "Color" && other.name == "CharacterImgs")
        {
            SoundManager.Instance.StopSound();
       
        }

    }


    void ColorHandler(GameObject _Object)
    {
        switch (_Object.name)
        {
            case "Purple":
                break;
            case "DarkGreen":
                break;
            case "Pink":
                break;
            case "DarkBlue":
                break;
            case "Blue":
                break;
            case "Red":
                break;
            case "Orange":
                break;
            case "Green":
                break;

            default:
                break;
        }
        // The tip takes the swatch's name whichever case matched; for example, touching Red
        // renames the tip Red.
        this.name = _Object.name;
    }
}
