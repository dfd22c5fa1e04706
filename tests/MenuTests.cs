/*
 * Drives the main menu scene with scripted commands and checks which canvases show, which animator
 * states result, how tabs are coloured and which messages are logged. Each test restarts the scene
 * with Play.Begin and then feeds call, click, type and wait commands to Play.Run, searching the
 * text it returns for messages. PlayerPrefs keys set before a click decide what the menu allows,
 * so keys must be set before the click that reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EachHandlerShowsItsCanvasAndHidesThePreviousOne()
    {
        Play.Begin("MainMenu");
        Play.Run("wait 0.1");
        // Holds the canvas opened by the previous handler; it starts as MainCanvas because the
        // scene opens on it.
        string shown = "MainCanvas";
        // LevelSelectCanvas appears twice, reached once through NewGame and once through
        // ShowLevels, and the list ends on gameModesSelection so that SettingsCanvas is also
        // checked as hidden.
        foreach ((string handler, string canvas) in new[] { ("gameModesSelection", "GameModeCanvas"), ("NewGame", "LevelSelectCanvas"), ("ShowShop", "ShopCanvas"), ("unlockPromo", "UnlockPromoCanvas"), ("HardGame", "LevelHARDSelectCanvas"), ("ShowLevels", "LevelSelectCanvas"), ("infoCanvasShow", "InfoCanvas"), ("settingsPanelShow", "SettingsCanvas"), ("gameModesSelection", "GameModeCanvas") })
        {
            Play.Run("call ApplicationManager." + handler);
            // The handler name is the assertion message, so a failure shows which step broke.
            Assert.True(Play.Shown(canvas), handler);
            // Only the canvas from the previous step is checked as hidden, for example MainCanvas
            // after gameModesSelection.
            Assert.False(Play.Shown(shown), handler);
            shown = canvas;
        }
    }

    [Fact]
    public void HardModeOpensOnlyOnceLevelOneExistsAndLevelFifteenIsCompleted()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("Level15_Completed", 1);
        Play.Run("click MainCanvas/MainMenuPanel/Play");
        // Level 15 being completed is not enough here: Hard stays not interactable while no
        // Level1_Completed key exists.
        Assert.Contains("not interactable", Play.Run("click GameModeCanvas/GameModesPanel/Hard"));
        Assert.False(Play.Shown("LevelHARDSelectCanvas"));

        // A value of 0 still unlocks hard mode, so the check depends on the key existing rather
        // than on its value.
        PlayerPrefs.SetInt("Level1_Completed", 0);
        // Calling gameModesSelection again shows the mode canvas, so the Hard button is evaluated
        // against the new key.
        Play.Run("call ApplicationManager.gameModesSelection", "click GameModeCanvas/GameModesPanel/Hard");
        Assert.True(Play.Shown("LevelHARDSelectCanvas"));
    }

    [Fact]
    public void PanelsSlideAndShowHandlersFreezeTheModePanel()
    {
        Play.Begin("MainMenu");
        ApplicationManager app = Object.FindObjectOfType<ApplicationManager>();
        Animator menu = app.MainMenuPanel.GetComponent<Animator>(), modes = app.GameModesPanel.GetComponent<Animator>();
        Play.Run("call ApplicationManager.showGameModesPanel");
        // showGameModesPanel moves the main panel to Unslide and the modes panel to Slide in one
        // call.
        Assert.Equal(("Unslide", "Slide"), (menu.state, modes.state));
        Play.Run("call ApplicationManager.ShowShop");
        // Opening the shop disables the modes animator.
        Assert.False(modes.enabled);
        Play.Run("call ApplicationManager.gameModesSelection");
        Assert.Equal("Slide", modes.state);
        Play.Run("call ApplicationManager.closeGameModesPanel");
        Assert.Equal(("Slide", "Unslide"), (menu.state, modes.state));
        // With the menu animator disabled first, closeMenu must still leave it in Unslide.
        menu.enabled = false;
        Play.Run("call ApplicationManager.closeMenu");
        Assert.Equal("Unslide", menu.state);
    }

    [Fact]
    public void TabsSwitchListsAndMarkTheChosenTab()
    {
        Play.Begin("MainMenu");
        Play.Run("call ApplicationManager.ShowShop", "click ShopCanvas/PowerUpsTab");
        // The chosen tab turns magenta and the other tab turns white.
        Assert.Equal((Color.magenta, Color.white), (Play.Get<Image>("ShopCanvas/PowerUpsTab").color, Play.Get<Image>("ShopCanvas/TowersTab").color));
        Assert.True(Play.Shown("ShopCanvas/PowerUpsShop/PowerUpsScroll"));
        Assert.False(Play.Shown("ShopCanvas/TowerShop"));
        Play.Run("click ShopCanvas/TowersTab");
        Assert.Equal((Color.white, Color.magenta), (Play.Get<Image>("ShopCanvas/PowerUpsTab").color, Play.Get<Image>("ShopCanvas/TowersTab").color));
        Assert.True(Play.Shown("ShopCanvas/TowerShop/TowersScroll"));

        // The info canvas follows the same tab pattern, with Creeps and Towers as its tabs.
        Play.Run("call ApplicationManager.infoCanvasShow", "click InfoCanvas/TowersTab");
        Assert.Equal((Color.white, Color.magenta), (Play.Get<Image>("InfoCanvas/CreepsTab").color, Play.Get<Image>("InfoCanvas/TowersTab").color));
        Assert.True(Play.Shown("InfoCanvas/TowerList/TowersScroll"));
        Assert.False(Play.Shown("InfoCanvas/CreepList"));
        Play.Run("click InfoCanvas/CreepsTab");
        Assert.Equal((Color.magenta, Color.white), (Play.Get<Image>("InfoCanvas/CreepsTab").color, Play.Get<Image>("InfoCanvas/TowersTab").color));
        Assert.True(Play.Shown("InfoCanvas/CreepList/CreepsScroll"));
    }

    [Fact]
    public void WrongPromoCodeIsRefused()
    {
        Play.Begin("MainMenu");
        string said = Play.Run("call ApplicationManager.unlockPromo", "type UnlockPromoCanvas/Code nocode", "click UnlockPromoCanvas/Unlock");
        Assert.Contains("Wrong promo code!", said);
        // A refused code must leave the showAds key unset.
        Assert.False(PlayerPrefs.HasKey("showAds"));
    }

    [Fact]
    public void RateUsAndFreeGemsGoToTheStoreAndTheAdController()
    {
        Play.Begin("MainMenu");
        // Both clicks go through one Run call, so the returned text holds the messages from both.
        string said = Play.Run("click MainCanvas/MainMenuPanel/RateUs", "click MainCanvas/MainMenuPanel/FreeGems");
        Assert.Contains("Rating page: market://details?id=", said);
        // Free gems asks the ad controller to show a rewarded video.
        Assert.Contains("show rewarded video", said);
    }
}
