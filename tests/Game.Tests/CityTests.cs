using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

/// <summary>The Build, Office, Army and Tech windows, played from the main screen.</summary>
public class CityTests
{
    const string M = PlayerRun.Main, B = PlayerRun.Ui + "BuildWindow/";
    const string Up = "click " + B + "buildInfoPanel/btnUp", Sure = "click LayerUI/alertLayer/AlertPanel/btnSure";

    [Fact]
    public void BuildUpgradeSpendsTheCostCountsDownAndRaisesTheLevel()
    {
        string[] s = Shows("click " + M + "bottomPanel/btnBuild", Up, "show", Gm(1, 3), "click " + B + "btnPre", "click " + B + "btnNext",
            Up, "wait 0.5", "show", Up, Sure, "show", "wait 10", "show");
        Assert.Contains(Toast("Not enough resources."), s[1]);
        // btnPre stops at the house (no wrap), btnNext shows the farm; its cost is spent and the timer runs.
        Assert.Contains("txtName (GTextField) \"Farm\"", s[2]);
        Assert.Contains("txtCoin (GTextField) \"900\"", s[2]);
        Assert.Contains("txtWood (GTextField) \"900\"", s[2]);
        Assert.Matches("txtTime \\(GTextField\\) \"9[.\\d]*\"", s[2]);
        // Speeding up with no gold is refused.
        Assert.Contains(Toast("Not enough gold."), s[3]);
        Assert.Contains("btnUp (GButton) \"Speed up\"", s[3]);
        // Once game time passes the end the farm is Lv.2: next cost and max workers follow.
        Assert.Contains("txtLv (GTextField) \"Lv.2\"", s[4]);
        Assert.Contains("txtMaxWorker (GTextField) \"20\"", s[4]);
        Assert.Contains("txtCost (GTextField) \"Coin: 400  Wood: 400  Iron: 200  \"", s[4]);
    }

    [Fact]
    public void SpeedUpCostsGoldByTimeLeftAndTheMaxRowHidesTheUpgrade()
    {
        string[] s = Shows(Gm(0, 1, 1, 1, 3, 3, 3, 4, 4), "click " + M + "bottomPanel/btnBuild",
            Up, Up, Sure, Up, Up, Sure, Up, Up, Sure, Up, Up, Sure, "wait 1", "show");
        // House Lv.1-4 build 10, 20, 30, 40 s: ceil(left / 10) = 1 + 2 + 3 + 4 gold.
        Assert.Contains("txtGold (GTextField) \"90\"", s[1]);
        Assert.Contains("txtLv (GTextField) \"Lv.5\"", s[1]);
        Assert.Contains("txtDesc (GTextField) \"Highest level reached.\"", s[1]);
        Assert.DoesNotContain("btnUp", s[1]);
        Assert.DoesNotContain("txtCostName", s[1]);
    }

    [Fact]
    public void AdjustSetsWorkersUpToFreePeopleAndMaxWorkers()
    {
        string adj = "click " + B + "buildDetailPanel/btnAdjust", p = "click " + B + "buildAdjustPanel/";
        string[] s = Shows("click " + M + "bottomPanel/btnBuild", "click " + B + "btnNext", adj, "show", "wait 10", adj, "show",
            p + "btnMax", p + "btnSure", "show", adj, p + "btnMin", p + "btnSure", "show");
        // 2 people free: the slider stops there; later 12 free: it stops at the farm's 10 places.
        Assert.Contains("slider (GSlider) 0/2", s[1]);
        Assert.Contains("slider (GSlider) 0/10", s[2]);
        Assert.Contains("txtWorker (GTextField) \"10\"", s[3]);
        Assert.Contains("txtProduce (GTextField) \"100\"", s[3]);
        Assert.DoesNotContain("(BuildAdjustPanel)", s[3]);
        Assert.Contains("txtWorker (GTextField) \"0\"", s[4]);
    }

    [Fact]
    public void OfficeUpgradeNeedsAHigherOfficeBuildingAndItsCost()
    {
        string o = PlayerRun.Ui + "OfficeWindow/", upg = "click " + o + "btnUpgrade";
        string[] s = Shows("click " + M + "bottomPanel/btnOffice", upg, "show", Gm(1, 3), "click " + o + "buildInfoPanel/btnUp", "wait 10",
            upg, "show", Gm(5), upg, "wait 0.5", "show");
        Assert.Contains("txtCost (GTextField) \"Next rank Scribe, cost: Coin: 200  Exploit: 10  \"", s[1]);
        Assert.Contains("#8 OfficeRender", s[1]);
        Assert.Contains(Toast("Upgrade the building first."), s[1]);
        // Office building at Lv.2, but no exploit yet.
        Assert.Contains(Toast("Not enough resources."), s[2]);
        // Paid: Scribe in the window and in TopPanel, the next rank offered, its row marked.
        Assert.Equal(2, Regex.Matches(s[3], "txtOffice \\(GTextField\\) \"Scribe\"").Count);
        Assert.Contains("txtExploit (GTextField) \"90\"", s[3]);
        Assert.Contains("txtEffect (GTextField) \"Attack +10%  Defence +10%\"", s[3]);
        Assert.Contains("Next rank Registrar", s[3]);
        Assert.Contains("txtComplete (GTextField) \"reached\"", s[3]);
    }

    [Fact]
    public void ArmyRecruitSpendsFoodAndTheCountsFollow()
    {
        string a = PlayerRun.Ui + "ArmyWindow/", p = "click " + a + "armyRecruitPanel/", buy = "click " + a + "armyRender1/btnDo";
        string[] s = Shows("click " + M + "leftPanel/btnArmy", buy, "show", p + "btnCancel", "show", Gm(2), buy, p + "btnMax", "show",
            p + "btnHalf", p + "btnRecruit", "wait 0.5", "show");
        // No food: nothing to recruit, btnRecruit disabled; archers and cavalry locked at barracks Lv.1.
        Assert.Contains("slider (GSlider) 0/0", s[1]);
        Assert.Contains("btnRecruit (GButton) grayed untouchable", s[1]);
        Assert.Equal(2, Regex.Matches(s[1], "\"Locked\"").Count);
        Assert.DoesNotContain("(ArmyRecruitPanel)", s[2]);
        // 2000 food: at most 20; half of it recruited for 1000 food.
        Assert.Contains("slider (GSlider) 20/20", s[3]);
        Assert.Contains(Toast("Soldiers recruited."), s[4]);
        Assert.Contains("txtNum (GTextField) \"11/10\"", s[4]);
        Assert.Contains("txtArmy (GTextField) \"13\"", s[4]);
        Assert.Contains("txtFood (GTextField) \"1000\"", s[4]);
    }

    [Fact]
    public void SavedLevelsEndTheOfficeRanksAndUnlockArchers()
    {
        string save = PlayerRun.NewSave();
        Directory.CreateDirectory(save);
        File.WriteAllText(Path.Combine(save, "PlayerData.txt"), "{\"name\":\"Hero\"}");
        File.WriteAllText(Path.Combine(save, "OfficeData.txt"), "{\"officeLv\":10,\"officeType\":1}");
        File.WriteAllText(Path.Combine(save, "BuildData.txt"), "{\"armyBuildingVo\":{\"buildType\":\"army\",\"buildLv\":5}}");
        string shown = PlayerRun.Play(save, "click LayerUI/sceneLayer/LoadingWindow/enterPanel/btnEnter", "wait 1",
            "click " + M + "bottomPanel/btnOffice", "click " + M + "leftPanel/btnArmy", "show");
        // Office Lv.10 is the last rank: no next cost, no btnUpgrade.
        Assert.Contains("txtOffice (GTextField) \"Grand Chancellor\"", shown);
        Assert.DoesNotContain("btnUpgrade", shown);
        Assert.DoesNotContain("Next rank", shown);
        // Barracks Lv.5 opens archers; cavalry waits for Lv.10.
        Assert.Equal(2, Regex.Matches(shown, "btnDo").Count);
        Assert.Single(Regex.Matches(shown, "\"Locked\""));
    }

    [Fact]
    public void TechTabsListTheirTechsAndUpgradeToTheLastLevel()
    {
        string t = PlayerRun.Ui + "TechWindow/", up = "click " + t + "techList/0/btnUp";
        string[] s = Shows("click " + M + "leftPanel/btnTech", up, "show", Gm(1, 1, 1, 4, 4, 4), up, "show", up, up,
            "click " + t + "btn2", "show", "click " + t + "btn1", "wait 0.5", "show");
        Assert.Contains(Toast("Not enough resources."), s[1]);
        // Paid: the row redraws at 1/3 with the next level's cost.
        Assert.Contains("txtLv (GTextField) \"1/3\"", s[2]);
        Assert.Contains("txtCost (GTextField) \"Cost: Coin: 400  Iron: 400  \"", s[2]);
        Assert.Contains("txtName (GTextField) \"Drill\"", s[3]);
        Assert.DoesNotContain("Sharp Blades", s[3]);
        // Last level: MAX and the row's btnUp gone (left: the building's and the second row's).
        Assert.Contains("txtLv (GTextField) \"3/3\"", s[4]);
        Assert.Contains("txtMax (GTextField) \"MAX\"", s[4]);
        Assert.Equal(2, Regex.Matches(s[4], "btnUp").Count);
        Assert.Contains("txtIron (GTextField) \"700\"", s[4]);
    }
}
