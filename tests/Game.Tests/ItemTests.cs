using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

// SystemWindow (GM), Bag, Role, Forge and Gem windows.
public class ItemTests
{
    const string Sys = Ui + "SystemWindow/", Forge = Ui + "ForgeWindow/", Gem = Ui + "GemWindow/";

    [Fact]
    public void SystemButtonsRaiseStatsAndRoleWindowFollows()
    {
        var s = Shows("click " + Main + "rightPanel/btnRole", "show", "click " + Main + "systemBar/btnSystem",
            "click " + Sys + "btnAtt", "click " + Sys + "btnDef", "click " + Sys + "btnHp", "click " + Sys + "btnExp", "show");
        Assert.Contains("txtName (GTextField) \"Hero\"\n        txtAtt (GTextField) \"0\"", s[1]);
        Assert.Contains("txtAtt (GTextField) \"5\"\n        txtDef (GTextField) \"3\"\n        txtHp (GTextField) \"100\"\n        txtExp (GTextField) \"150\"", s[2]);
    }

    [Fact]
    public void SystemItemsGoToResourcesOrTheOpenBag()
    {
        var s = Shows("click " + Main + "rightPanel/btnBag", "click " + Main + "systemBar/btnSystem", "show",
            "click " + Sys + "itemList/0", "click " + Sys + "itemList/7", "click " + Sys + "itemList/11", "wait 1", "show");
        // every dictionary item is a row; a new character has no resources
        Assert.Equal(14, Regex.Matches(s[1], "GmAddRender \\(GmAddRender\\)").Count);
        Assert.Contains("txtName (GTextField) \"Emerald\"", s[1]);
        Assert.Contains("txtGold (GTextField) \"0\"", s[1]);
        // gold goes to ResData (TopPanel follows), sword and ruby to the bag (BagWindow follows), gold not in the bag
        Assert.Contains("txtGold (GTextField) \"100\"", s[2]);
        Assert.Equal(2, Regex.Matches(s[2], "BagItemRender \\(BagItemRender\\)").Count);
        Assert.Contains("url=ui://Res_Pic/sword", s[2]);
        Assert.Contains("txtName (GTextField) \"Ruby\"", s[2]);
    }

    [Fact]
    public void ForgeRaisesTheDroppedWeaponUpToLevelTen()
    {
        var s = Shows(Gm(7), "click " + Main + "rightPanel/btnForge", "click " + Forge + "btnForge", "show",
            "drag " + Forge + "bagList/0/img " + Forge + "touchArea", "show", "click " + Forge + "btnForge", "show",
            Enumerable.Repeat("click " + Forge + "btnForge", 10).ToArray(), "show");
        Assert.DoesNotContain("exception", string.Concat(s));
        Assert.Contains("txtLv (GTextField)\n", s[1]);   // nothing selected: nothing happens
        Assert.Contains("txtName (GTextField) \"Iron Sword\"\n        txtLv (GTextField) \"Lv:0\"", s[2]);
        Assert.Contains("txtLv (GTextField) \"Lv:1\"", s[3]);
        Assert.Contains("txtLv (GTextField) \"Lv:10\"", s[4]);   // eleven forges, capped at 10
    }

    [Fact]
    public void GemInlaysIntoTheDroppedWeaponAndSwapsBackTheOldGem()
    {
        string drag(string from, string to) => "drag " + Gem + from + "/0/img " + Gem + to;
        var s = Shows(Gm(7, 11, 12), "click " + Main + "rightPanel/btnGem", drag("gemList", "touchArea2"), "show",
            drag("weaponList", "touchArea1"), drag("gemList", "touchArea2"), "show", drag("gemList", "touchArea2"), "show");
        // a gem before any weapon is ignored
        Assert.Equal(2, Regex.Matches(s[1].Split("gemList")[1], "#\\d BagItemRender").Count);
        Assert.Contains("imgGem (GLoader) untouchable", s[1]);
        // ruby inlaid: the weapon's item shows it, it leaves the bag
        Assert.Contains("url=ui://Res_Pic/sword\n            img2 (GLoader) url=ui://Res_Pic/ruby", s[2]);
        Assert.Contains("imgGem (GLoader) url=ui://Res_Pic/ruby", s[2]);
        Assert.DoesNotContain("\"Ruby\"", s[2]);
        // sapphire replaces it and the ruby goes back to the bag
        Assert.Contains("url=ui://Res_Pic/sword\n            img2 (GLoader) url=ui://Res_Pic/sapphire", s[3]);
        Assert.Contains("\"Ruby\"", s[3]);
        Assert.DoesNotContain("\"Sapphire\"", s[3]);
    }
}
