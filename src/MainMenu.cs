/*
 * Drives the main menu scene. Each frame it spins the decorative objects and opens the exit panel
 * when Escape is pressed. Its public methods serve as button handlers: they record that the policy
 * was accepted, load the mall scene, quit, or open the links stored in AddAdsIds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public GameObject glowPlay, glowTitle, sunGlow, spinner,exitPanel, policyPanel;

    void Start() {
        // A stored value of 1, written by PolicyAccept on an earlier run, hides the policy panel
        // at start; PolicyAccept itself does not hide the panel.
        if (PlayerPrefs.GetInt("Policy") == 1)
        {
            policyPanel.SetActive(false);
        }
   

    }

    void Update() {
        glowPlay.transform.Rotate(0.0f, 0.0f, 1.0f);
        glowTitle.transform.Rotate(0.0f, 0.0f, 1.0f);
        sunGlow.transform.Rotate(0.0f, 0.0f, 1.0f);
        spinner.transform.Rotate(0.0f, 0.0f, -3.0f);

        if (Input.GetKeyDown(KeyCode.Escape) && !(exitPanel.activeInHierarchy)) {
            exitPanel.SetActive(true);
        }
    }

    public void PolicyAccept()
    {
        PlayerPrefs.SetInt("Policy", 1);
    }


    public void PlayBtnClicked() {
        SceneManager.LoadScene("2.ShoppinMall");
    }

    public void Exit() {
       
        
        Application.Quit();
    }

    public void MoreGame()
    {
        Application.OpenURL(AddAdsIds.more_games);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL(AddAdsIds.privacy_policy);
    }

    public void RateUs()
    {
        Application.OpenURL(AddAdsIds.rates_us);
    }
}
