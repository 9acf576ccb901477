/*
 * Handles taps in a second mall area. Phones toggle between on and off screens, the music icon
 * spins its notes for two seconds, and animations play on tap. The ATM takes four button presses,
 * then a coroutine alternately dispenses a cash bundle or shows a no-cash message before resetting
 * for the next entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShoppingMall2 : MonoBehaviour
{   [System.Serializable]
   public class Mobile
    {
          public Image offScreen;

          public GameObject onScreen;
    }

    public Mobile[] mobiles;
    [Header("Music Room Items")]
    public GameObject[] musicIcon;
    public Button musicIconBtn;
    private bool startMusic = false;
    public Animation discoLight;
    public Animation frog, roboCop;
    [Header("Atm Items")]
    public Image[] inputChar;
    private int input = 0;
    public Button[] atmBtn;
    public GameObject cashBundle;
    public Transform cashGeneratePosition;
    private GameObject _tempCashBundle;
    public Image offScreen, onScreen, noCash;
    private int showNoCash = 0;
    [Header("Other")]
    public Animation[] logo;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (startMusic)
        {
            for (int i = 0; i < musicIcon.Length; i++)
            {
                musicIcon[i].transform.Rotate(0.0f, 0.0f, 5.0f);
            }
        }

    }

    /// <summary>
    /// tempMobile counts from 1, so a value of 1 selects mobiles[0].
    /// </summary>
    public void MobileClicked(int tempMobile)
    {
        if (mobiles[tempMobile - 1].onScreen.activeInHierarchy)
        {
            mobiles[tempMobile - 1].onScreen.SetActive(false);
            mobiles[tempMobile - 1].offScreen.enabled = true;
        }

        else
        {
            mobiles[tempMobile - 1].onScreen.SetActive(true);
            mobiles[tempMobile - 1].offScreen.enabled = false;
        }

    }

    public void MusicIconClicked()
    {
        SoundManager.Instance.PlayPiano();
        musicIconBtn.enabled = false;
        startMusic = true;

        Invoke("EnabledMusicIconBtn", 2f);
    }

    void EnabledMusicIconBtn()
    {
        musicIconBtn.enabled = true;
        startMusic = false;
    }

    public void DiscoLightClicked()
    {
        if (discoLight.isPlaying)
        {
            discoLight.Stop();
        }
        else
        {
            discoLight.Play();
        }
    }

    public void FrogClicked()
    {
        frog.Play();
    }

    public void RobotClicked()
    {
        roboCop.Play();
    }

    public void AtmScreenBtnClicked()
    {
        onScreen.enabled = true;
        offScreen.enabled = false;
    }

    #region Atm Work
    public void AtmButtonClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(42);
        // Each press lights the next of the four PIN marks, and the fourth press starts
        // InputComplete. input then stays at 4 until that coroutine resets it, so further presses
        // only play the sound.
        if (input < 4)
        {
            onScreen.enabled = true;
            offScreen.enabled = false;
            inputChar[input].enabled = true;
            input++;
            if (input == 4)
            {
                StartCoroutine(InputComplete());
            }
        }

    }

    IEnumerator InputComplete()
    {
        showNoCash++;
        for (int i = 0; i < atmBtn.Length; i++)
        {
            atmBtn[i].enabled = false;
        }

        // showNoCash counts completed entries, so odd runs dispense and even runs refuse: the
        // first entry gives cash, the second shows noCash, and the third gives cash again.
        if (showNoCash % 2 != 0)
        {
            print("play Take your cash V.O");
            SoundManager.Instance.PlayObjectsSounds(46);
            yield return new WaitForSeconds(2f);
            // Exactly four marks are cleared, matching the four presses counted in
            // AtmButtonClicked.
            for (int i = 0; i < 4; i++)
            {
                inputChar[i].enabled = false;
            }
            onScreen.enabled = false;
            offScreen.enabled = true;

            _tempCashBundle = Instantiate(cashBundle, cashGeneratePosition);
            _tempCashBundle.transform.localPosition = Vector3.zero;
            // The bundle spawns at the generate point's origin and slides to local y -34; its
            // collider is enabled at once, without waiting for the tween.
            iTween.MoveTo(_tempCashBundle, iTween.Hash("y", -34f, "time", 1.1, "easetype", iTween.EaseType.spring, "islocal", true));
            _tempCashBundle.GetComponent<BoxCollider2D>().enabled = true;
        }

        else
        {
            print("play No cash V.O");
            SoundManager.Instance.PlayObjectsSounds(45);
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < 4; i++)
            {
                inputChar[i].enabled = false;
            }
            onScreen.enabled = false;
            offScreen.enabled = true;
            noCash.enabled = true;
            yield return new WaitForSeconds(2f);
            noCash.enabled = false;

        }

        // The buttons come back only after the whole sequence: two seconds on the cash path, three
        // on the no-cash path.
        for (int i = 0; i < atmBtn.Length; i++)
        {
            atmBtn[i].enabled = true;
        }

        input = 0;
    }

    #endregion


    #region other
    public void LogoClicked(int _logo) {
        // A logo that is already animating ignores taps, so the sound plays only when a fresh
        // animation starts.
        if (!logo[_logo].isPlaying) {
            SoundManager.Instance.playParticleSound();
            logo[_logo].Play();
        }
    }
    #endregion
}
