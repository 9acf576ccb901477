/*
 * Implements the tap interactions of several mall shops in one scene component. Update spins the
 * eyes and the toy and food shop stars only while their flags are set. Most handlers set a flag or
 * disable a button, then schedule a private reset with Invoke that undoes it after a fixed delay.
 * The photo shop maps the first child of CharParent to a sprite, and printing copies that sprite.
 * The two cash machines count taps to issue receipts and share one switch for their buttons. Other
 * handlers toggle animations, candles, a robot Animator state and a radio that silences the
 * BgSound object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShoppingMall1 : MonoBehaviour
{
    [Header("Toys Shop Title")]
    public GameObject[] stars;
    public Button toyBtn;
    public Animation gateTeddy;
    public Animation gateGiraff;
    /// <summary>
    /// Set by ToyIconClicked and cleared two seconds later by ToyBtnEnabled; while it is true,
    /// Update turns every star 5 degrees per frame.
    /// </summary>
    private bool rotateStar = false;
    [Header("Photo Shop")]
    public Image Photo;
    public GameObject PhotoChainOn;
    public GameObject PhotoChainOff;
    public GameObject CharParent;
    public Sprite[] ScreenImage;
    /// <summary>
    /// Keeps the last child name read, so a photo taken while CharParent is empty reuses the
    /// previous character.
    /// </summary>
    public string CharacterName;
    public Animation flashLight;
    public GameObject printImagePrefab;
    public Transform printPosition;
    private GameObject tempPrint;
    /// <summary>
    /// cx is never read or written.
    /// </summary>
    static Dictionary<string, int> cx;
    [Header("EyeShop Items")]
    public GameObject zubain, eye1, eye2;
    private bool activateEyes = false;
    public Button[] cashMachineBtn;
    public GameObject recepitPrefab;
    public Transform recepitPoint;
    /// <summary>
    /// Counts cash machine taps from 0 to 3; the tap after 3 resets it and prints a receipt.
    /// </summary>
    private int cashMachineClickCounter = 0;
    public GameObject eyeMachine, handle, screen;
    [Header("FoodShop Items")]
    public Button[] cashMachineBtn2;
    public Transform recepitPoint2;
    private int cashMachineClickCounter2 = 0;
    public GameObject[] foodShopStars;
    public Button foodShopIconBtn;
    private bool rotateFoodStar = false;
    [Header("other")]
    public GameObject fireCandle1;
    public GameObject fireCandle2, fireCandle3;
    public Animation horse, horseSwing, radio;
    public Animator robot;
    /// <summary>
    /// Holds the next value to send to the robot Animator, alternating between 1 and 2.
    /// </summary>
    private int tempRobotState = 1;
    public AudioClip[] radioClips;
    private int radioIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotations are fixed per frame rather than scaled by time, so spin speed follows the
        // frame rate.
        if (activateEyes)
        {
            eye1.transform.Rotate(0.0f, 0.0f, 5.0f);
            eye2.transform.Rotate(0.0f, 0.0f, 5.0f);
        }

        if (rotateStar)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].transform.Rotate(0.0f, 0.0f, 5.0f);
            }
        }

        if (rotateFoodStar)
        {
            for (int i = 0; i < foodShopStars.Length; i++)
            {
                foodShopStars[i].transform.Rotate(0.0f, 0.0f, 5.0f);
            }
        }

    }

    #region Toy Shop Area
    public void GateTeddyClicked()
    {
        SoundManager.Instance.playParticleSound();
        gateTeddy.Play();

        // The button is disabled for one second so the gate animation cannot be retriggered;
        // GateTeddyBtnEnabled re-enables it.
        gateTeddy.GetComponent<Button>().enabled = false;
        Invoke("GateTeddyBtnEnabled", 1f);
    }

    void GateTeddyBtnEnabled()
    {
        gateTeddy.Stop();
        gateTeddy.GetComponent<Button>().enabled = true;
    }

    public void GateGiraffClicked()
    {
        SoundManager.Instance.playParticleSound();
        gateGiraff.Play();

        // The giraffe gate's Button is looked up on the object or its children, while the teddy
        // gate's Button must sit on the object itself.
        gateGiraff.GetComponentInChildren<Button>().enabled = false;
        Invoke("GateGiraffBtnEnabled", 1f);
    }

    void GateGiraffBtnEnabled()
    {
        gateGiraff.Stop();
        gateGiraff.GetComponentInChildren<Button>().enabled = true;
    }

    public void ToyIconClicked()
    {
         
           SoundManager.Instance.playParticleSound();

           rotateStar = true;
           // Disabling the icon for two seconds keeps a second tap from queuing another Invoke
           // before ToyBtnEnabled stops the stars.
           toyBtn.enabled = false;
           Invoke("ToyBtnEnabled", 2.0f);

    }

    void ToyBtnEnabled()
    {
        rotateStar = false;
        toyBtn.enabled = true;


        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].transform.Rotate(0.0f, 0.0f, 0.0f);
        }
    }
    #endregion

    #region Photo Shop
    public void ClickPhoto()
    {
        // PhotoChainOff stays hidden for one second until ClickPhotoOff restores it, so taps
        // during that second do nothing.
        if (PhotoChainOff.activeInHierarchy)
        {
            flashLight.Play();
            PhotoChainOff.SetActive(false);

            PhotoChainOn.SetActive(true);
            SoundManager.Instance.PlayObjectsSounds(41);//camera

            if (CharParent.transform.childCount > 0)
            {
                CharacterName = CharParent.transform.GetChild(0).name;
            }

            // The names map to ScreenImage slots out of listed order; for example, BabyBoy2 uses
            // index 2 and BabyBoy3 uses index 1. ScreenImage therefore needs at least 19 entries,
            // and an unmatched name leaves Photo as it was.
            switch (CharacterName)
            {
                case "BabyBoy1":
                    Photo.sprite = ScreenImage[0];
                    Photo.gameObject.SetActive(true);
                    break;
                case "BabyBoy2":
                    Photo.sprite = ScreenImage[2];
                    Photo.gameObject.SetActive(true);
                    break;
                case "BabyBoy3":
                    Photo.sprite = ScreenImage[1];
                    Photo.gameObject.SetActive(true);
                    break;
                case "BabyGirl1":
                    Photo.sprite = ScreenImage[5];
                    Photo.gameObject.SetActive(true);
                    break;
                case "BabyGirl2":
                    Photo.sprite = ScreenImage[3];
                    Photo.gameObject.SetActive(true);
                    break;
                case "BabyGirl3":
                    Photo.sprite = ScreenImage[4];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Boy1":
                    Photo.sprite = ScreenImage[6];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Boy2":
                    Photo.sprite = ScreenImage[7];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Boy3":
                    Photo.sprite = ScreenImage[8];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Girl1":
                    Photo.sprite = ScreenImage[9];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Girl2":
                    Photo.sprite = ScreenImage[10];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Girl3":
                    Photo.sprite = ScreenImage[11];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Man1":
                    Photo.sprite = ScreenImage[12];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Man2":
                    Photo.sprite = ScreenImage[13];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Man3":
                    Photo.sprite = ScreenImage[14];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Women1":
                    Photo.sprite = ScreenImage[15];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Women2":
                    Photo.sprite = ScreenImage[16];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Women3":
                    Photo.sprite = ScreenImage[17];
                    Photo.gameObject.SetActive(true);
                    break;
                case "Women4":
                    Photo.sprite = ScreenImage[18];
                    Photo.gameObject.SetActive(true);
                    break;
                default:
                    print("Charater Not Match");
                    break;
            }

            Invoke("ClickPhotoOff", 1f);
        }
    }

    void ClickPhotoOff()
    {
        PhotoChainOff.SetActive(true);
        PhotoChainOn.SetActive(false);
    }

    public void PrintImage()
    {
        // Printing needs a visible photo, which ClickPhoto turns on when it matches a character;
        // each tap adds another print under printPosition at its local origin.
        if (Photo.gameObject.activeInHierarchy)
        {
            tempPrint = Instantiate(printImagePrefab, printPosition);
            tempPrint.transform.localPosition = Vector3.zero;
            tempPrint.GetComponent<Image>().sprite = Photo.sprite;
        }
    }
    #endregion

    #region EyeShop
    public void EyeLogoClicked()
    {
        SoundManager.Instance.playParticleSound();
        zubain.SetActive(true);
        eye1.SetActive(true);
        eye2.SetActive(true);
        // While this is true, Update spins both eyes; two seconds later EyeLogoItemsOff hides the
        // items and clears the flag.
        activateEyes = true;
        Invoke("EyeLogoItemsOff", 2f);

    }

    void EyeLogoItemsOff()
    {
        zubain.SetActive(false);
        eye1.SetActive(false);
        eye2.SetActive(false);
        activateEyes = false;
    }

    public void CashMachineClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(42);
        // Trace: the first three taps take the counter 0→1→2→3, and the fourth tap resets it to 0
        // and prints a receipt at recepitPoint, so every fourth tap prints. The register sound
        // plays on every tap.
        if (cashMachineClickCounter < 3)
        {
            cashMachineClickCounter++;
        }
        else
        {
            cashMachineClickCounter = 0;
            GenerateReceipt(recepitPoint);
            // Both shops' cash machines are disabled together here; only ControllCashMachineBtn(true)
            // turns them back on.
            ControllCashMachineBtn(false);
        }
    }

    void GenerateReceipt(Transform pos)
    {
        // The receipt is parented to the given point and keeps the prefab's local placement
        // relative to it.
        Instantiate(recepitPrefab, pos);
    }

    public void ControllCashMachineBtn(bool isEnable)
    {
        // cashMachineBtn2 is indexed with the same i, so it is walked only as far as
        // cashMachineBtn's length.
        for (int i = 0; i < cashMachineBtn.Length; i++)
        {
            cashMachineBtn[i].enabled = isEnable;
            cashMachineBtn2[i].enabled = isEnable;
        }
    }

    public void EyeMachineMovementHandler()
    {
        SoundManager.Instance.PlayObjectsSounds(43);
        // The current local height picks the target: below 60, including partway through a tween
        // back down, the machine rises to 60; otherwise it returns to 0.
        if (eyeMachine.transform.localPosition.y < 60)
        {
            iTween.MoveTo(eyeMachine, iTween.Hash("y", 60f, "time", 1.5f, "easetype", iTween.EaseType.spring, "islocal", true, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        }
        else
        {
            iTween.MoveTo(eyeMachine, iTween.Hash("y", 0f, "time", 1.5f, "easetype", iTween.EaseType.spring, "islocal", true, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        }
    }

    public void ScreenLeverClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(43);
        // The handle's x scale doubles as the lever state. A scale of 1 is mirrored to -1 and
        // slides the screen to local x 130; any other value resets the scale to 1 and sends the
        // screen to x 155.
        if (handle.transform.localScale.x == 1)
        {
            handle.transform.localScale = new Vector3(-1, 1, 1);
            iTween.MoveTo(screen, iTween.Hash("x", 130f, "time", 2f, "easetype", iTween.EaseType.spring, "islocal", true, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        }

        else
        {
            handle.transform.localScale = new Vector3(1, 1, 1);
            iTween.MoveTo(screen, iTween.Hash("x", 155f, "time", 2f, "easetype", iTween.EaseType.spring, "islocal", true, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        }
    }
    #endregion

    #region FoodShop
    public void CashMachineClicked2()
    {
        SoundManager.Instance.PlayObjectsSounds(42);
        // Runs the same four-tap cycle as CashMachineClicked with its own counter and receipt
        // point, and likewise disables both machines' buttons.
        if (cashMachineClickCounter2 < 3)
        {
            cashMachineClickCounter2++;
        }
        else
        {
            cashMachineClickCounter2 = 0;
            GenerateReceipt(recepitPoint2);
            ControllCashMachineBtn(false);
        }
    }

    public void Candle1Clicked()
    {
        SoundManager.Instance.playClick();
        // Each candle tap plays a click and flips its flame object between active and inactive.
        if (fireCandle1.activeInHierarchy) {
            fireCandle1.SetActive(false);
        }
        else {
            fireCandle1.SetActive(true);
        }
    }

    public void Candle2Clicked()
    {
        SoundManager.Instance.playClick();
        if (fireCandle2.activeInHierarchy) {
            fireCandle2.SetActive(false);
        }
        else {
            fireCandle2.SetActive(true);
        }
    }

    public void Candle3Clicked()
    {
        SoundManager.Instance.playClick();
        if (fireCandle3.activeInHierarchy) {
            fireCandle3.SetActive(false);
        }
        else {
            fireCandle3.SetActive(true);
        }
    }

    public void FoodIconClicked()
    {
       
            SoundManager.Instance.playParticleSound();

            // Works like the toy icon: the food stars spin for two seconds, and the button stays
            // off until FoodShopIconBtnEnabled.
            rotateFoodStar = true;
        foodShopIconBtn.enabled = false;
        Invoke("FoodShopIconBtnEnabled", 2.0f);
      

    }

   private void FoodShopIconBtnEnabled()
    {
        rotateFoodStar = false;
        foodShopIconBtn.enabled = true;


        for (int i = 0; i < foodShopStars.Length; i++)
        {
            foodShopStars[i].transform.Rotate(0.0f, 0.0f, 0.0f);
        }
    }
    #endregion

    #region other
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

    public void HorseSwingClicked()
    {
        // A tap on a moving swing stops it without sound; sound 26 plays only when the swing
        // starts.
        if (horseSwing.isPlaying)
        {
            horseSwing.Stop();
        }
        else
        {
            SoundManager.Instance.PlayObjectsSounds(26);

            horseSwing.Play();
        }
    }

    public void RobotClicked()
    {
        SoundManager.Instance.PlayRobot();
        // Trace: the first tap sends State 1 and stores 2, the next sends 2 and stores 1. After
        // each tap the button stays off for 2.8 seconds until SetRobotDefualtState.
        if (tempRobotState == 1)
        {
            robot.SetInteger("State", tempRobotState);
            tempRobotState = 2;
            robot.GetComponentInChildren<Button>().enabled = false;
            Invoke("SetRobotDefualtState", 2.8f);
        }
        else
        {
            robot.SetInteger("State", tempRobotState);
            tempRobotState = 1;
            robot.GetComponentInChildren<Button>().enabled = false;
            Invoke("SetRobotDefualtState", 2.8f);
        }
    }

    void SetRobotDefualtState()
    {
        // After each tap-triggered state the robot is sent to State 12, and its Button, found on
        // the robot or its children, is turned back on.
        robot.SetInteger("State", 12);
        robot.GetComponentInChildren<Button>().enabled = true;
    }

    public void RadioClicked()
    {
        // A random clip is drawn on every tap, including taps that stop the radio; the int
        // overload of Random.Range excludes its upper bound, so any index of radioClips can come
        // up.
        radioIndex = Random.Range(0, radioClips.Length);
        if (radio.isPlaying)
        {
            radio.Stop();
            radio.GetComponent<AudioSource>().Stop();
            // The background music object is looked up by the name BgSound on each tap; it is
            // played when the radio stops and stopped when the radio plays.
            GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        }
        else
        {
            radio.Play();
            radio.GetComponent<AudioSource>().clip = radioClips[radioIndex];
            radio.GetComponent<AudioSource>().Play();
            GameObject.Find("BgSound").GetComponent<AudioSource>().Stop();

        }
    }
    #endregion
}
