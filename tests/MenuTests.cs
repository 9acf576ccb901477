/*
 * Tests the splash timer and the main menu. Menu builds a MainMenu from plain objects for the
 * glows, spinner, exit panel and policy panel; the tests then step frames and check rotations,
 * panel visibility, quit requests, opened URLs and scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    static MainMenu Menu()
    {
        MainMenu menu = null;
        EngineHost.Build(() =>
        {
            menu = Add<MainMenu>("MainMenu");
            menu.glowPlay = Make("GlowPlay");
            menu.glowTitle = Make("GlowTitle");
            menu.sunGlow = Make("SunGlow");
            menu.spinner = Make("Spinner");
            menu.exitPanel = Make("ExitPanel");
            menu.exitPanel.SetActive(false);
            menu.policyPanel = Make("PolicyPanel");
        });
        return menu;
    }

    [Fact]
    public void SplashOpensTheMainMenuThreeSecondsAfterStart()
    {
        EngineHost.scenes["0.Splash"] = () => Add<Splash>("Splash");
        SceneManager.LoadScene("0.Splash");
        EngineHost.Step(0.1f);
        // With 0.1 s steps the splash is still active at 3.0 s in total and has loaded the main
        // menu by 3.2 s.
        EngineHost.Run(2.9f, 0.1f);
        Assert.Equal("0.Splash", SceneManager.GetActiveScene().name);
        EngineHost.Run(0.2f, 0.1f);
        Assert.Equal("1.MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuHidesAnAcceptedPolicySpinsItsGlowsOpensExitOnEscapeAndQuits()
    {
        // Only the value 1 counts as an accepted policy.
        PlayerPrefs.SetInt("Policy", 1);
        MainMenu menu = Menu();
        EngineHost.Step(0.02f);
        EngineHost.Step(0.02f);
        Assert.False(menu.policyPanel.activeSelf);
        // After two 0.02 s steps the glows read 2 degrees. The spinner turns the other way, and
        // Unity reports Euler angles in 0–360, so -6 degrees reads as 354.
        Assert.Equal(2f, menu.glowPlay.transform.eulerAngles.z, 3);
        Assert.Equal(2f, menu.sunGlow.transform.eulerAngles.z, 3);
        Assert.Equal(354f, menu.spinner.transform.eulerAngles.z, 3);
        Assert.False(menu.exitPanel.activeSelf);
        // Escape, read on the next step, opens the exit panel; Exit then records a quit request
        // instead of closing the host.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Step(0.02f);
        Assert.True(menu.exitPanel.activeSelf);
        menu.Exit();
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void PolicyPanelStaysUnlessPolicyIsOneAndAcceptStoresOne()
    {
        // Any stored value other than 1, such as 2, keeps the policy panel shown until accept
        // stores 1.
        PlayerPrefs.SetInt("Policy", 2);
        MainMenu menu = Menu();
        EngineHost.Step(0.02f);
        Assert.True(menu.policyPanel.activeSelf);
        menu.PolicyAccept();
        Assert.Equal(1, PlayerPrefs.GetInt("Policy"));
    }

    [Fact]
    public void PlayLoadsTheMallAndTheLinksOpenTheUrlsAwakeTook()
    {
        // Ads runs before the menu is built, and the expected URLs are the ones the menu took when
        // it started.
        Ads();
        MainMenu menu = Menu();
        EngineHost.Step(0.02f);
        menu.MoreGame();
        menu.PrivacyPolicy();
        menu.RateUs();
        Assert.Equal(new[] { "https://games.example/more", "https://games.example/privacy", "https://games.example/rate-android" }, EngineHost.openedURLs);
        // Play loads "2.ShoppinMall", which becomes active after one step.
        menu.PlayBtnClicked();
        EngineHost.Step(0.02f);
        Assert.Equal("2.ShoppinMall", SceneManager.GetActiveScene().name);
    }
}
