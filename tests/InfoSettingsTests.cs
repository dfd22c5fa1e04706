/*
 * Drives the main menu through the shared Play helpers and checks two screens. The info canvas
 * must keep its creep and tower lists at three entries each, with each entry's texts and picture.
 * The settings volume must start from the saved preference, apply each change, save it and show it
 * as a percentage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InfoSettingsTests
{
    /// <summary>
    /// Collects the text of every Text under the item, the item's own first and then its children
    /// depth-first, so the expected arrays follow hierarchy order.
    /// </summary>
    static string[] Texts(string item)
    {
        return Program.Find(item).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void InfoListsAreBuiltOnceWithTheirTextsAndPictures()
    {
        Play.Begin("MainMenu");
        // Showing the canvas a second time, after another screen, must not add a second set of
        // entries: the grids still hold exactly 0, 1 and 2.
        Play.Run("call ApplicationManager.infoCanvasShow", "call ApplicationManager.ShowLevels", "call ApplicationManager.infoCanvasShow");
        const string creeps = "InfoCanvas/CreepList/CreepsScroll/Grid";
        Assert.Equal(new[] { "0", "1", "2" }, Play.Children(creeps));
        Assert.Equal(new[] { "Troll", "Troll walks the path", "5", "HP 100", "Armour 2", "Speed", "Fast" }, Texts(creeps + "/2"));
        Assert.Equal("Troll", Play.Get<Image>(creeps + "/2/Picture").sprite.name);

        Play.Run("click InfoCanvas/TowersTab");
        const string towers = "InfoCanvas/TowerList/TowersScroll/Grid";
        Assert.Equal(new[] { "0", "1", "2" }, Play.Children(towers));
        Assert.Equal(new[] { "Cannon", "Tier 1", "50", "Tier 2", "Tier 3", "Upgrades", "100", "150", "1", "2", "3", "10", "20", "40" }, Texts(towers + "/1"));
        Assert.Equal("Cannon", Play.Get<Image>(towers + "/1/Picture").sprite.name);
    }

    [Fact]
    public void VolumeIsRestoredAppliedSavedAndShown()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetFloat("volume", 0.3f);
        Play.Run("call ApplicationManager.settingsPanelShow");
        Assert.Equal((0.3f, 0.3f, "30"), (Play.Get<Slider>("SettingsCanvas/Volume").value, AudioListener.volume, Play.Get<Text>("SettingsCanvas/VolumeText").text));

        Play.Run("slide SettingsCanvas/Volume 0.456");
        Assert.Equal((0.456f, 0.456f, "46"), (PlayerPrefs.GetFloat("volume"), AudioListener.volume, Play.Get<Text>("SettingsCanvas/VolumeText").text));
        Object.FindObjectOfType<Settings>().OnVolumeChanged(0.456f);
        Assert.Equal("45.6", Play.Get<Text>("SettingsCanvas/VolumeText").text);

        // A fresh Begin is expected to start from volume 1 again, not the 0.456 saved above.
        Play.Begin("MainMenu");
        Play.Run("call ApplicationManager.settingsPanelShow");
        Assert.Equal((1f, 1f), (Play.Get<Slider>("SettingsCanvas/Volume").value, PlayerPrefs.GetFloat("volume")));
    }
}
