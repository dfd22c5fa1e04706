/*
 * Follows the scenes around the menu: intro through loading into the main menu, menu start-up
 * work, the loading scene's ad request, launcher handlers, the reward scene's timeout, and
 * quitting. Loading.showAd and Loading.SceneName are static and carry state between scenes. Tests
 * set them after Play.Begin and before the waits that read them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroOpensMainMenuThroughLoadingShowingProgress()
    {
        Play.Begin(Scenes.Intro);
        Play.Run("wait 3");
        Assert.True(Play.Shown("Intro"));
        // At 3.8 seconds the loading scene has reached half its progress.
        Play.Run("wait 0.8");
        Assert.Equal("50%", Play.Get<Text>("Loading/Percent").text);
        Assert.Equal(0.5f, Play.Get<Slider>("Loading/Progress").value);
        Play.Run("wait 0.3");
        Assert.True(Play.Shown("ApplicationManager"));
        Assert.False(Play.Shown("Loading"));
    }

    [Fact]
    public void MainMenuStartMakesMusicOnceUnlocksTowerAndLoadsAd()
    {
        Play.Begin("MainMenu");
        Loading.showAd = true;
        // A GameMusic object that exists before start-up is removed, which the Null check below
        // confirms.
        new GameObject("GameMusic");
        Assert.Contains("load rewarded video", Play.Run("wait 0.2"));
        // Start-up requests a rewarded video and then clears showAd.
        Assert.False(Loading.showAd);
        Assert.Equal(1, PlayerPrefs.GetInt("Tower1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tower1_Level"));
        Assert.Null(GameObject.Find("GameMusic"));

        // Reloading the menu must not add a second music clone or reset Tower1_Level from 3 back
        // to 1.
        PlayerPrefs.SetInt("Tower1_Level", 3);
        Application.LoadLevel("MainMenu");
        Play.Run("wait 0.2");
        Assert.Single(Engine.Roots, g => g.name == "MainMenuMusic(Clone)");
        Assert.Equal(3, PlayerPrefs.GetInt("Tower1_Level"));
    }

    [Fact]
    public void LoadingAsksForInterstitialOnlyWhileAdsAreOn()
    {
        Play.Begin("Loading");
        Loading.SceneName = "MainMenu";
        Loading.showAd = true;
        Assert.Contains("interstitial", Play.Run("wait 0.5"));
        // With no showAds key present, loading writes "true".
        Assert.Equal("true", PlayerPrefs.GetString("showAds"));

        Play.Begin("Loading");
        PlayerPrefs.SetString("showAds", "false");
        Loading.showAd = true;
        // A stored "false" stops the interstitial request.
        Assert.DoesNotContain("interstitial", Play.Run("wait 0.5"));
    }

    [Fact]
    public void LaunchersOpenTheirScenesThroughLoading()
    {
        foreach ((string handler, string root) in new[] { ("infiniteMode", "Cameras"), ("ShowGPlay", "PlayServiceExample"), ("ShowBilling", "BillingImplementationExample") })
        {
            Play.Begin("MainMenu");
            // Waiting 1.5 seconds lets loading finish, so the menu is gone afterwards.
            Play.Run("call ApplicationManager." + handler, "wait 1.5");
            Assert.True(Play.Shown(root), handler);
            Assert.False(Play.Shown("ApplicationManager"), handler);
        }
        Play.Begin("MainMenu");
        Play.Run("call ApplicationManager.LoadAddOnClick RewardScene");
        Assert.True(Play.Shown("Reward"));
        // LoadAddOnClick adds the scene alongside the menu rather than replacing it.
        Assert.True(Play.Shown("ApplicationManager"));
        Assert.Contains("couldn't be loaded", Play.Run("call ApplicationManager.LoadAddOnClick Nowhere"));
    }

    [Fact]
    public void RewardSceneReturnsToMainMenuAfterFiveSeconds()
    {
        Play.Begin("RewardScene");
        // At 4.9 seconds the reward scene is still shown; after 6.4 seconds the menu is back.
        Play.Run("wait 4.9");
        Assert.True(Play.Shown("Reward"));
        Play.Run("wait 1.5");
        Assert.True(Play.Shown("ApplicationManager"));
    }

    [Fact]
    public void EscapeAndGoBackQuit()
    {
        Play.Begin("MainMenu");
        Play.Run("wait 0.1", "key Escape");
        Assert.True(Engine.quit);
        // Escape plays ButtonSound as well as quitting.
        Assert.Equal("ButtonSound", Play.Get<AudioSource>("ApplicationManager").lastPlayed.name);
        // Each of these types' GoBack handlers also quits.
        foreach (string type in new[] { "LevelSelectHard", "PowersShop", "ShopItems", "TowerDBList", "TOWERLIST" })
        {
            Play.Begin("MainMenu");
            Play.Run("call " + type + ".GoBack");
            Assert.True(Engine.quit, type);
        }
    }
}
