/*
 * Checks the shop's power-up and tower grids: which items are listed from PlayerPrefs, what each
 * one shows, and how buying spends gems and raises tower levels. Grid children are named by item
 * id. Texts reads every Text under an item in order and reports "off" for disabled ones, so hidden
 * price labels still appear in the results.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    const string Powers = "ShopCanvas/PowerUpsShop/PowerUpsScroll/Grid", Towers = "ShopCanvas/TowerShop/TowersScroll/Grid";

    static string[] Texts(string item)
    {
        return Program.Find(item).GetComponentsInChildren<Text>().Select(t => t.enabled ? t.text : "off").ToArray();
    }

    [Fact]
    public void PowersShopListsUnownedItemsAndSellsGoldBoostForGems()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("PowerUp2", 1);
        Play.Run("call ApplicationManager.ShowShop", "click ShopCanvas/PowerUpsTab");
        // PowerUp2 is already owned, so item 2 is left out and the list runs 1, 3, 4.
        Assert.Equal(new[] { "1", "3", "4" }, Play.Children(Powers));
        Assert.Equal(new[] { "Gold boost", "More gold in every level", "120" }, Texts(Powers + "/4"));
        // Item 1 shows no gem price, and its price banner is disabled.
        Assert.Equal(new[] { "Small bag of gems", "1000 gems", "off" }, Texts(Powers + "/1"));
        Assert.Equal(("Power4", true, false), (Play.Get<Image>(Powers + "/4/Picture").sprite.name, Play.Get<Image>(Powers + "/4/PriceBanner").enabled, Play.Get<Image>(Powers + "/1/PriceBanner").enabled));
        // No Gems key has been set, so the label shows the starting balance of 200.
        Assert.Equal("200", Play.Get<Text>("ShopCanvas/Gems").text);

        Assert.Contains("Gold Boost purchased!", Play.Run("click " + Powers + "/4"));
        // Gold boost costs 120, so 200 − 120 leaves 80.
        Assert.Equal((1, 80), (PlayerPrefs.GetInt("GoldBoost"), PlayerPrefs.GetInt("Gems")));
        PlayerPrefs.SetInt("Gems", 999);
        // After a short wait the label reads 999, so it refreshes from PlayerPrefs and not only
        // when a purchase is made.
        Play.Run("wait 0.1");
        Assert.Equal("999", Play.Get<Text>("ShopCanvas/Gems").text);
    }

    [Fact]
    public void TowersShopUpgradesATowerWithItsTiersForGems()
    {
        Play.Begin("MainMenu");
        Play.Run("call ApplicationManager.ShowShop");
        // The towers are listed in a fixed order rather than by id.
        Assert.Equal(new[] { "0", "1", "19", "34", "20", "23", "26" }, Play.Children(Towers));
        Assert.Equal(new[] { "50", "Wood elf", "Tower 0: shoots the creeps in its range" }, Texts(Towers + "/0"));
        Assert.Equal(0, Play.Get<Slider>(Towers + "/0/Level").value);

        Assert.Contains("The Tower is upgraded!", Play.Run("click " + Towers + "/0/Buy"));
        // Upgrading tower 0 also sets Tower17_Level and Tower18_Level to 1, as its tiers.
        Assert.Equal((1, 1, 1, 1), (PlayerPrefs.GetInt("Tower0"), PlayerPrefs.GetInt("Tower0_Level"), PlayerPrefs.GetInt("Tower17_Level"), PlayerPrefs.GetInt("Tower18_Level")));
        // 200 − 50 leaves 150, and the gem label changes along with the pref.
        Assert.Equal((150, "150"), (PlayerPrefs.GetInt("Gems"), Play.Get<Text>("ShopCanvas/Gems").text));
        // At level 1 the price reads 100, against 50 at level 0.
        Assert.Equal((1f, "100"), (Play.Get<Slider>(Towers + "/0/Level").value, Play.Get<Text>(Towers + "/0/Price").text));
    }

    [Fact]
    public void FromLevelFiveTheTowerBuyButtonIsHidden()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("Gems", 1000);
        PlayerPrefs.SetInt("Tower1_Level", 4);
        PlayerPrefs.SetInt("Tower19", 1);
        PlayerPrefs.SetInt("Tower19_Level", 5);
        Play.Run("call ApplicationManager.ShowShop");
        // Tower19 already at level 5 shows no Buy button when the shop opens.
        Assert.False(Play.Shown(Towers + "/19/Buy"));
        Play.Run("click " + Towers + "/1/Buy");
        // Raising level 4 to 5 costs 250 (1000 − 750), and the label then reads 300.
        Assert.Equal((5, 750, "300"), (PlayerPrefs.GetInt("Tower1_Level"), PlayerPrefs.GetInt("Gems"), Play.Get<Text>(Towers + "/1/Price").text));
        // The button is hidden as soon as a purchase reaches level 5, without reopening the shop.
        Assert.False(Play.Shown(Towers + "/1/Buy"));
    }

    [Fact]
    public void TooFewGemsBuyNothingAndStorePurchasesGrantNothing()
    {
        Play.Begin("MainMenu");
        PlayerPrefs.SetInt("Gems", 40);
        Play.Run("call ApplicationManager.ShowShop");
        // 40 gems is below tower 0's price of 50.
        Assert.Contains("You don't have enough gems!", Play.Run("click " + Towers + "/0/Buy"));
        Assert.False(PlayerPrefs.HasKey("Tower0_Level"));
        Play.Run("click ShopCanvas/PowerUpsTab");
        Assert.Contains("You don't have enough gems!", Play.Run("click " + Powers + "/4"));
        Assert.False(PlayerPrefs.HasKey("GoldBoost"));

        // Items 1 to 3 go through the store purchase path, which reports them unpaid and grants
        // nothing.
        foreach (string id in new[] { "1", "2", "3" })
            Assert.Contains("unpaid, nothing granted", Play.Run("click " + Powers + "/" + id));
        Assert.Equal(40, PlayerPrefs.GetInt("Gems"));
        // Nothing is owned in this test, so all four power-ups stay listed.
        Assert.Equal(new[] { "1", "2", "3", "4" }, Play.Children(Powers));
        Assert.False(PlayerPrefs.HasKey("PowerUp1"));
    }
}
