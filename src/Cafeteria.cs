/*
 * Drives the clickable props of a cafeteria scene from UI button callbacks: a door animation, an
 * oven whose open and closed images swap, a coffee layer shown briefly, and a juicer that shakes a
 * juice image while it runs. Buttons are locked while an effect plays and unlocked by an Invoke
 * that names its target method as a string, so renaming those methods stops the unlock without any
 * error. The juicer keeps a sprite index across runs, and the oven reads the "IsFirstTimeClicked"
 * PlayerPrefs key that Start seeds with 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Cafeteria : MonoBehaviour {
    public Animation MainDoor;
    [Header("Oven")]
    public Image OvenLight;
    public Image OvenDooropen;
    public Image OvenDoorClose;
    public Image OvenIndicator;
    public Image OvenitemIndicator;
    [Header("Coffee Machine")]
    public Image CoffeeLayer;
    [Header("Juicer Machine")]
    public Animator JuicerBtn;
    public Image Juice;
    bool juicerPlay = false;
    public Sprite[] DiffertJuice;
    public AudioSource JuicerSound;
    /// <summary>
    /// Set by the first instance to reach Start; later instances leave it unchanged.
    /// </summary>
    public static Cafeteria _instance;
    /// <summary>
    /// Index into DiffertJuice for the sprite shown when a run ends.
    /// </summary>
    int _tempjuice = 0;
    GameObject _Jug;
    Rigidbody2D[] _fruit;

    void Start() {
        if (!PlayerPrefs.HasKey("IsFirstTimeClicked")) {
            PlayerPrefs.SetInt("IsFirstTimeClicked", 0);
        }
        if (_instance == null) {
            _instance = this;
        }
    }
    void Update() {

    }

    #region Door
    public void MainDoorClicked() {
        try {
            MainDoor.Play();
            MainDoor.gameObject.GetComponentInChildren<Button>().enabled = false;
            Invoke("DoorBtnEnabled", 2f);
        } catch (Exception ex) {
            print(ex.Message);
        }
    }
    void DoorBtnEnabled() {
        MainDoor.gameObject.GetComponentInChildren<Button>().enabled = true;
    }
    #endregion

    #region Kitchen
    public void OvenBtnController() {
        try {
            // Which door image is enabled is the only record of whether the oven is open; the two
            // images are always switched together.
            if (OvenDoorClose.enabled) {
                OvenDoorClose.enabled = false;
                OvenDooropen.enabled = true;
                OvenLight.enabled = false;
                // Only an opening while the stored value is 0 shows the item indicator; the value
                // becomes 1, so every later opening hides it.
                if (PlayerPrefs.GetInt("IsFirstTimeClicked") == 0) {
                    PlayerPrefs.SetInt("IsFirstTimeClicked", PlayerPrefs.GetInt("IsFirstTimeClicked") + 1);
                    OvenitemIndicator.gameObject.SetActive(true);
                }
                else {
                    OvenitemIndicator.gameObject.SetActive(false);
                }
            }
            else {
                OvenDoorClose.enabled = true;
                OvenDooropen.enabled = false;
                OvenitemIndicator.gameObject.SetActive(false);
            }

        } catch (Exception ex) {
            print(ex.Message);
        }
    }
    public void CoffeeMachineClicked() {
        try {
            // The button sits two levels above the coffee layer; it stays disabled for the one
            // second the layer shows, so repeated taps are ignored.
            CoffeeLayer.transform.parent.transform.parent.GetComponent<Button>().enabled = false;
            CoffeeLayer.enabled = true;
            Invoke("CoffeeMachineBtnEnabled", 1f);
        } catch (Exception ex) {
            print(ex.Message);
        }
    }
    void CoffeeMachineBtnEnabled() {
        try {
            CoffeeLayer.transform.parent.transform.parent.GetComponent<Button>().enabled = true;
            CoffeeLayer.enabled = false;
        } catch (Exception ex) {
            print(ex.Message);
        }
    }
    public void JuicerBtnCliked() {
        try {
            // Each tap toggles the juicer; the coroutine started on "on" ends itself once the flag
            // turns false. One still in its loop from a quick off and on is stopped first, so a
            // single one juices on the next stop.
            juicerPlay = !juicerPlay;
            if (juicerPlay) {
                JuicerSound.Play();
                JuicerBtn.SetInteger("Click", 1);
                StopCoroutine("JuiceRotate");
                StartCoroutine("JuiceRotate");

            }
            else {
                JuicerBtn.SetInteger("Click", 2);
                JuicerSound.Stop();
            }
        } catch (Exception ex) {
            print(ex.Message);
        }
    }

    /// <summary>
    /// Flips the juice image horizontally every 0.1 s while juicerPlay is true, so one shake cycle
    /// lasts 0.2 s.
    /// </summary>
    IEnumerator JuiceRotate() {
        while (juicerPlay) {
            Juice.transform.localScale = new Vector3(-1f, 1f, 1f);
            yield return new WaitForSeconds(0.1f);
            Juice.transform.localScale = new Vector3(1f, 1f, 1f);
            yield return new WaitForSeconds(0.1f);
        }
        // Once stopped, the scale is reset so the image is not left mirrored, the next juice
        // sprite is shown, and every active Rigidbody2D object under the image's parent, the
        // parent included, is hidden.
        Juice.transform.localScale = new Vector3(1f, 1f, 1f);
        Juice.sprite = DiffertJuice[_tempjuice];
        _Jug = Juice.transform.parent.gameObject;
        print(_Jug.name);
        _fruit = _Jug.GetComponentsInChildren<Rigidbody2D>();
        foreach (var item in _fruit) {
            item.gameObject.SetActive(false);
        }

        // With three sprites the index goes 0, 1, 2, 0.
        if (_tempjuice < DiffertJuice.Length - 1) {
            _tempjuice++;
        }
        else {
            _tempjuice = 0;
        }
    }

    #endregion

}
