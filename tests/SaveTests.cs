/*
 * Round-trips PlayerPrefs through SaveGameManager's JSON text. saveGame writes string values and
 * then int values, and loadGame writes them back into PlayerPrefs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void SavedProgressIsRestoredAfterPrefsAreCleared()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Gems", 120);
        PlayerPrefs.SetInt("Level3_HARD_Perfect", 2);
        PlayerPrefs.SetInt("Tower23_Level", 4);
        PlayerPrefs.SetString("showAds", "false");
        string json = SaveGameManager.saveGame();
        // The int list holds CreepsKilled with 0 although it was never set, so saveGame writes a
        // fixed set of keys with defaults.
        Assert.StartsWith("{\"stringValues\":[{\"Key\":\"showAds\",\"Value\":\"false\"}],\"intValues\":[{\"Key\":\"Gems\",\"Value\":120},{\"Key\":\"CreepsKilled\",\"Value\":0},", json);

        PlayerPrefs.DeleteAll();
        SaveGameManager.loadGame(json);
        Assert.Equal(120, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level3_HARD_Perfect"));
        Assert.Equal(4, SaveGameManager.getIntValue("Tower23_Level"));
        Assert.Equal("false", SaveGameManager.getStringValue("showAds"));
        // Level15_Completed was never set, yet it exists after loading because the save wrote it
        // with a default.
        Assert.True(PlayerPrefs.HasKey("Level15_Completed"));

        PlayerPrefs.DeleteAll();
        // With prefs empty, showAds is saved as an empty string.
        Assert.Contains("{\"Key\":\"showAds\",\"Value\":\"\"}", SaveGameManager.saveGame());
    }
}
