using Xunit;
using static PlayerRun;

// Tavern, General and Formation windows. Dictionary: Wu Ming recurit 100 (always joins), Li Hua -1
// (never; gift gold:30), Chen Feng opens at tavern Lv.2 (gift gold:50); a new character has three active generals.
public class GeneralTests
{
    const string Tav = Ui + "TavernWindow/", Gen = Ui + "GeneralWindow/", Det = Gen + "generalDetailPanel/",
        Frm = Ui + "FormationWindow/", Ok = "click LayerUI/alertLayer/AlertPanel/btnSure";

    [Fact]
    public void TavernRecruitsPaysRefusesAndTakesGifts()
    {
        var s = Shows("click " + Main + "bottomPanel/btnTavern", "click " + Tav + "generalList/0/btnRecruit", "show", Gm(0, 1),
            "click " + Tav + "generalList/0/btnRecruit", "show", "click " + Tav + "recruitSucPanel/btnSure",
            "click " + Tav + "generalList/1/btnRecruit", "show", "click " + Tav + "generalList/1/btnGift", "show", Ok, "wait 1", "show");
        Assert.Contains("\"Not enough resources.\"", s[1]);
        Assert.Matches("\"Wu Ming\"\\s+txtCost", s[1]);
        Assert.Matches("Res_Pic/wuming\\s+txtInfo \\(GTextField\\) \"Wu Ming has joined you!\"", s[2]);
        Assert.Matches("\"Wu Ming\"\\s+txtComplete \\(GTextField\\) \"Owned\"", s[2]);
        Assert.Contains("\"The general declined to join you.\"", s[3]);
        Assert.Matches("\"Li Hua\"\\s+txtCost", s[3]);
        Assert.Contains("txtInfo (GTextField) \"Give Goldx30 to win this general over?\"", s[4]);
        Assert.Contains("\"Li Hua has joined you!\"", s[5]);
        Assert.Matches("\"Li Hua\"\\s+txtComplete", s[5]);
        // 100 gold - 10 - 10 (paid on the failed roll too) - 30 gift; 1000 coin - 200 - 200
        Assert.Contains("txtGold (GTextField) \"50\"\n          txtCoin (GTextField) \"600\"", s[5]);
    }

    [Fact]
    public void GeneralWindowSelectsUpgradesToMaxRestsAndChangesFormation()
    {
        var s = Shows(Gm(1, 6), "click " + Main + "bottomPanel/btnGeneral", "click " + Gen + "generalList/1",
            "click " + Det + "btnUpgrade", "click " + Det + "btnUpgrade", "click " + Det + "btnUpgrade", "show",
            "click " + Det + "btnDown", "show", "click " + Det + "btnFormation", "show",
            "click " + Gen + "formationChangePanel/formationList/2/btnChange", "show",
            "click " + Det + "btnFormation", "click " + Gen + "formationChangePanel/btnBack", "show");
        // Archer Captain: att 14, troops 3 of 5; two troops added, the third refused
        Assert.Contains("btnName (GButton) \"Archer Captain\" selected", s[1]);
        Assert.Contains("txtName (GTextField) \"Archer Captain\"\n          txtAtt (GTextField) \"14\"", s[1]);
        Assert.Contains("\"A troop was added.\"", s[1]);
        Assert.Contains("\"This general leads the most troops already.\"", s[1]);
        Assert.Contains("imgDun5 (GImage)\n", s[1]);
        Assert.DoesNotContain("imgDun6", s[1]);
        Assert.Contains("txtState (GTextField) \"Resting\"", s[2]);
        Assert.Matches("\"Archer Captain\" selected\\s+#2", s[2]);   // the list follows: no txtActive
        Assert.Contains("formationChangePanel (FormationChangePanel)", s[3]);
        Assert.Contains("\"Formation changed.\"", s[4]);
        Assert.Contains("txtFormation (GTextField) \"4 8\\n2 6", s[4]);   // SHIELD, the third row
        Assert.DoesNotContain("formationChangePanel (", s[4]);
        Assert.DoesNotContain("formationChangePanel (", s[5]);
    }

    [Fact]
    public void AtMostFiveGeneralsAreActive()
    {
        var s = Shows(Gm(0, 1, 3), "click " + Main + "bottomPanel/btnTavern", "click " + Tav + "generalList/0/btnRecruit",
            "click " + Tav + "generalList/1/btnGift", Ok, "click " + Tav + "buildInfoPanel/btnUp", "wait 11",
            "click " + Tav + "generalList/2/btnGift", Ok, "click " + Tav + "btnClose", "click " + Main + "bottomPanel/btnGeneral",
            "click " + Gen + "generalList/4", "click " + Det + "btnUp", "click " + Gen + "generalList/5", "click " + Det + "btnUp", "show");
        Assert.Matches("\"Wu Ming\"\\s+txtActive", s[1]);   // recruited while four were active
        Assert.Matches("\"Li Hua\"\\s+txtActive", s[1]);    // the fifth
        Assert.Contains("\"At most five generals can be active.\"", s[1]);
        Assert.Matches("\"Chen Feng\" selected\\s+generalDetailPanel", s[1]);
        Assert.Contains("txtState (GTextField) \"Resting\"", s[1]);
    }

    [Fact]
    public void FormationUpgradesWithinTheBuildingLevelUpToTheMaxRow()
    {
        string up = "click " + Frm + "formationDetailPanel/btnUpgrade", build = "click " + Frm + "buildInfoPanel/btnUp";
        var s = Shows(Gm(1, 1, 1, 3, 3, 3, 4), "click " + Main + "bottomPanel/btnFormation", "show",
            "click " + Frm + "formationList/1", up, up, "show", build, "wait 11", build, "wait 21", build, "wait 31", up, up, "show");
        // names from level 1; a formation never upgraded is at level 0 and costs that row's cost
        Assert.Contains("btnName (GButton) \"Block\" selected", s[1]);
        Assert.Contains("\"Shield\"", s[1]);
        Assert.Contains("txtLv (GTextField) \"Lv.0\"", s[1]);
        Assert.Contains("txtCost (GTextField) \"Cost: Coin: 100  Wood: 100  \"", s[1]);
        // Arrow to Lv.1, then refused: the drill ground is Lv.1
        Assert.Contains("btnName (GButton) \"Arrow\" selected", s[2]);
        Assert.Contains("txtLv (GTextField) \"Lv.1\"", s[2]);
        Assert.Contains("\"Formation upgraded.\"", s[2]);
        Assert.Contains("\"Upgrade the building first.\"", s[2]);
        // drill ground Lv.4: Arrow reaches Lv.3, the max row, and the upgrade is gone
        Assert.Contains("txtLv (GTextField) \"Lv.3\"", s[3]);
        Assert.Contains("\"Now: Att +12 Def +3\"", s[3]);
        Assert.DoesNotContain("btnUpgrade", s[3]);
    }
}
