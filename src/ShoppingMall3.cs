/*
 * Handles taps in a third mall area. A toilet door cycles Animator states, and a flush lever swaps
 * objects for two seconds. An oven bakes the first item placed inside it, and a gum machine
 * releases its gums one at a time to the drag-and-drop layer. A horse and two logos play
 * animations on tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShoppingMall3 : MonoBehaviour
{
    [Header("ToiletItems")]
    public Animator toiletDoor;
    public GameObject tankLever, tankLever2;
    [Header("Oven")]
    public Transform ovenItemParent;
    public GameObject ovenDoorOpen, ovenDoorClose;
    public Image ovenLight;
    public Button ovenBtn;
    [Header("Gum Machine Items")]
    public Transform gumContainer;
    [Header("others")]
    public Animation horse, foodLogo, changingLogo;
    private int _tempState = 0;

    /// <summary>
    /// Set by the first instance to run Start; any later instance leaves it pointing at the first.
    /// </summary>
    public static ShoppingMall3 _instance;

    // Start is called before the first frame update
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ToiletDoorClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(13);
        _tempState = toiletDoor.GetInteger("State");
        // Door cycle: a state of 0 or 2 goes to 1, and 1 goes to 2; any other value is left
        // unchanged.
        if (_tempState == 0 || _tempState == 2)
        {
            toiletDoor.SetInteger("State", 1);
        }
        else if (_tempState == 1)
        {
            toiletDoor.SetInteger("State", 2);
        }
    }

    public void FlushLeverClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(9);
        tankLever.SetActive(false);
        tankLever2.SetActive(true);
        Invoke("ChangeFlushState", 2f);
    }

    void ChangeFlushState()
    {
        tankLever.SetActive(true);
        tankLever2.SetActive(false);
    }

    #region Band Oven

    public void OvenBtnClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(48);
        if (ovenDoorClose.activeInHierarchy)
        {
            ovenDoorClose.SetActive(false);
            ovenDoorOpen.SetActive(true);
        }

        else
        {
            ovenDoorClose.SetActive(true);
            ovenDoorOpen.SetActive(false);
           

            // Closing the door with something inside starts baking the first child; closing it
            // while empty only shuts the door.
            if (ovenItemParent.transform.childCount > 0)
            {
                ovenLight.enabled = true;

               
                StartCoroutine(Baked(ovenItemParent.transform.GetChild(0).gameObject));

            }

        }
    }

    IEnumerator Baked(GameObject other)
    {
        SoundManager.Instance.PlayObjectsSounds(47);
        // The oven button is locked for the five-second bake so the door stays closed; the final
        // OvenBtnClicked call then finds the door closed and opens it.
        ovenBtn.interactable = false;
        yield return new WaitForSeconds(5f);
        ovenLight.enabled = false;
        // Only items carrying ChangeSpritesOnClick change their look, taking that component's
        // Image2 sprite; other items come out unchanged.
        if (other.GetComponent<ChangeSpritesOnClick>())
        {
            other.GetComponent<Image>().sprite = other.GetComponent<ChangeSpritesOnClick>().Image2;
        }
        ovenBtn.interactable = true;
        OvenBtnClicked();
       
    }
    #endregion

    #region  Gum Machine

    public void GumMachineClicked()
    {
        if (gumContainer.transform.childCount > 0)
        {
            // The first gum tweens to local (0.3, -145), and ShowGum runs when the tween ends.
            iTween.MoveTo(gumContainer.transform.GetChild(0).gameObject, iTween.Hash("x", 0.3f,"y", -145f, "time", 1, "easetype", iTween.EaseType.spring, "islocal", true, "oncomplete", "ShowGum", "oncompletetarget", this.gameObject));
            
        }
    }

    void ShowGum()
    {
        gumContainer.transform.GetChild(0).gameObject.GetComponent<BoxCollider2D>().enabled = true;
        // The collider is enabled while the gum is still child 0; moving the gum out of
        // gumContainer then makes the next gum the first child for the next tap.
        gumContainer.transform.GetChild(0).parent = DragAndDropCaltalia.Instance.ItemParent.transform;
    }

    #endregion

    #region Horse
    public void HorseClicked()
    {
        if (horse.isPlaying)
        {
            horse.Stop();
        }
        else
        {
            SoundManager.Instance.PlayObjectsSounds(26);

            horse.Play();
        }
    }
    #endregion

    #region Other Logo
    public void FoodLogoClicked()
    {
        SoundManager.Instance.playParticleSound();
        if (!foodLogo.isPlaying)
        {
            foodLogo.Play();
        }
    }

    public void ChangeLogoClicked()
    {
        SoundManager.Instance.playParticleSound();
        if (!changingLogo.isPlaying)
        {
            changingLogo.Play();
        }
    }
    #endregion

}
