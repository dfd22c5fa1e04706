/*
 * Checks the normal and hard level-select lists opened from the main menu. It covers which levels
 * the saved completion keys list, each button's sprite and stars, the gem count and the reward key
 * the list writes. It also checks that clicking a level loads that scene after a short wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// Skip(1) drops the button's own Image, which comes first because an object's components
    /// precede its children's; the rest are the stars' enabled flags in child order.
    /// </summary>
    static bool[] Stars(string button)
    {
        return Program.Find(button).GetComponentsInChildren<Image>().Skip(1).Select(i => i.enabled).ToArray();
    }

    [Fact]
    public void NormalListShowsUnlockedLevelsWithStarsAndOpensOne()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("Level1_Completed", 1);
        PlayerPrefs.SetInt("Level1_Perfect", 2);
        PlayerPrefs.SetInt("Level2_Completed", 2);
        Play.Run("call ApplicationManager.NewGame");
        Assert.Equal(new[] { "Level1", "Level2" }, Play.Children("LevelSelectCanvas/Grid"));
        // Level2_Completed set to 2 still yields the LevelOpen sprite, so in these expectations
        // only the value 1 counts as completed.
        Assert.Equal(("LevelCompleted", "LevelOpen"), (Play.Get<Image>("LevelSelectCanvas/Grid/Level1").sprite.name, Play.Get<Image>("LevelSelectCanvas/Grid/Level2").sprite.name));
        // Level1_Perfect set to 2 lights the first two of the three stars.
        Assert.Equal(new[] { true, true, false }, Stars("LevelSelectCanvas/Grid/Level1"));
        Assert.Equal(new[] { false, false, false }, Stars("LevelSelectCanvas/Grid/Level2"));
        Assert.Equal("2", Play.Get<Text>("LevelSelectCanvas/Grid/Level2/Number").text);
        Assert.Equal("100", Play.Get<Text>("LevelSelectCanvas/Gems").text);
        Assert.Equal(150, PlayerPrefs.GetInt("Level15_RewardGems"));

        Play.Run("click LevelSelectCanvas/Grid/Level2", "wait 1.5");
        Assert.Equal("Level2", Loading.SceneName);
        Assert.True(Play.Shown("Cameras"));
    }

    [Fact]
    public void HardListShowsUnlockedLevelsWithStarsAndOpensOne()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("Level1_HARD_Completed", 1);
        PlayerPrefs.SetInt("Level2_HARD_Completed", 1);
        PlayerPrefs.SetInt("Level2_HARD_Perfect", 3);
        PlayerPrefs.SetInt("Gems", 70);
        Play.Run("call ApplicationManager.HardGame");
        Assert.Equal(new[] { "Level1_HARD", "Level2_HARD", "Level3_HARD" }, Play.Children("LevelHARDSelectCanvas/Grid"));
        Assert.Equal(new[] { true, true, true }, Stars("LevelHARDSelectCanvas/Grid/Level2_HARD"));
        Assert.Equal("70", Play.Get<Text>("LevelHARDSelectCanvas/Gems").text);
        Assert.Equal(300, PlayerPrefs.GetInt("Level15_HARD_RewardGems"));

        Play.Run("click LevelHARDSelectCanvas/Grid/Level3_HARD", "wait 1.5");
        Assert.Equal("Level3_HARD", Loading.SceneName);
        Assert.True(Play.Shown("Cameras"));
    }
}
