using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class BattleTests
{
    const string City = PlayerRun.Ui + "MapWindow/cityList/0/";
    const string Battle = "LayerUI/sceneLayer/FightCityWindow/";
    const string Build = PlayerRun.Ui + "BuildWindow/";
    const string Search = City + "buildPanel/";

    [Fact]
    public void MapListsCitiesAndACityBattleWithoutGeneralsGoesOnUntilBack()
    {
        string save = PlayerRun.NewSave();
        string[] shown = PlayerRun.Play(save, PlayerRun.NewGame.Concat(new[] {
            "click " + PlayerRun.Main + "rightPanel/btnFight", "show", "click " + City + "infoPanel/btnFight", "wait 30", "show",
            "click " + Battle + "btnBack", "wait 1", "show" }).ToArray()).Split("> show");

        // Every world city, not yet taken: name, strongest defenders (map_0001), progress 0 of total.
        Assert.Contains("txtName (GTextField) \"Pine Hill\"", shown[1]);
        Assert.Contains("txtName (GTextField) \"Red Cliff\"", shown[1]);
        Assert.Contains("txtConfig (GTextField) \"Defenders: mostly Infantry\"", shown[1]);
        Assert.Contains("progressBar (GProgressBar) 0/2", shown[1]);
        // The battle goes on with no general: the timer counts to the next team, the enemy count is
        // the enemy side's (the gate at least), no result.
        Assert.Contains("txtTimer (GTextField) \"00:00:", shown[2]);
        Assert.Contains("txtMyNum (GTextField) \"0/20\"", shown[2]);
        Assert.Contains("txtEnemyNum (GTextField)", shown[2]);
        Assert.DoesNotContain("txtEnemyNum (GTextField) \"0\"", shown[2]);
        Assert.DoesNotContain("resultPanel", shown[2]);
        Assert.Contains("GameUI (GameUI)", shown[3]);
        Assert.DoesNotContain("FightCityWindow", shown[3]);
        Assert.Contains("\"cityList\":[]", File.ReadAllText(Path.Combine(save, "WorldCityData.txt")));
    }

    [Fact]
    public void TwoCityBattlesWonWithGeneralsTakeTheCityWhoseSearchPanelWorks()
    {
        var c = new List<string>(PlayerRun.NewGame)
        {
            // ten farmers, so the generals can charge with food
            "wait 20", "click " + PlayerRun.Main + "bottomPanel/btnBuild", "click " + Build + "btnNext",
            "click " + Build + "buildDetailPanel/btnAdjust", "click " + Build + "buildAdjustPanel/btnMax",
            "click " + Build + "buildAdjustPanel/btnSure", "click " + Build + "btnClose", "wait 30"
        };
        for (int fight = 0; fight < 2; fight++)
        {
            c.AddRange(new[] { "click " + PlayerRun.Main + "bottomPanel/btnMap", "show", "click " + City + "infoPanel/btnFight", "wait 2" });
            for (int i = 0; i < 12; i++)
                c.AddRange(new[] { "click " + Battle + "fightGeneralPanel/generalList/0/imgButton", "click " + Battle + "fightGeneralPanel/generalList/1/imgButton",
                    "click " + Battle + "fightGeneralPanel/generalList/2/imgButton", "wait 3", "show" });
            c.Add("wait 6");
        }
        c.AddRange(new[] { "click " + PlayerRun.Main + "bottomPanel/btnMap", "show" });
        string save = PlayerRun.NewSave();
        string[] map = PlayerRun.Play(save, c.ToArray()).Split("> click " + PlayerRun.Main + "bottomPanel/btnMap");

        // First win: the reward is shown, then the main screen returns and the map shows 1 of 2.
        int reward = map[1].IndexOf("txtReward (GTextField) \"Coin: 200  Food: 300  \"");
        Assert.True(reward > 0, "no reward shown");
        Assert.Contains("GameUI (GameUI)", map[1].Substring(reward));
        Assert.Contains("progressBar (GProgressBar) 1/2", map[2]);
        // Second win takes the city: its search panel replaces the info panel.
        Assert.Contains("buildPanel (CitySearchPanel)", map[3]);
        Assert.Contains("\"isOccupy\":true,\"cityId\":\"1\"", File.ReadAllText(Path.Combine(save, "WorldCityData.txt")));

        string[] shown = PlayerRun.Play(save, "click LayerUI/sceneLayer/LoadingWindow/enterPanel/btnEnter", "wait 1",
            "click " + PlayerRun.Main + "bottomPanel/btnMap", "click " + Search + "btnRecruit", "click " + Search + "btnSearch",
            "click " + Search + "btnAutoSearch", "show", "wait 1000", "click " + Search + "btnSearch", "wait 2", "show",
            "click " + Battle + "btnBack", "click " + PlayerRun.Main + "bottomPanel/btnMap", "click " + Search + "btnAutoSearch", "wait 1", "show").Split("> show");
        // Recruiting pays and adds soldiers (map_0007); with the bar not full both searches refuse (map_0005).
        Assert.Contains("txtInfo (GTextField) \"New soldiers joined the city.\"", shown[1]);
        Assert.Equal(3, shown[1].Split("txtInfo (GTextField) \"The search is not ready yet.\"").Length);
        // Waiting fills the bar: search opens the city battle; auto search pays food, grants
        // gold:5#iron:300 (map_0006) and empties the bar.
        Assert.Contains("FightCityWindow (FightCityWindow)", shown[2]);
        Assert.Contains("txtInfo (GTextField) \"Search done, reward received.\"", shown[3]);
        Assert.Contains("txtGold (GTextField) \"25\"", shown[3]);
        Assert.Contains("txtIron (GTextField) \"300\"", shown[3]);
        Assert.DoesNotContain("progressBar (GProgressBar) 1000/1000", shown[3]);
    }
}
