using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Loading window, main screen, clock, closing, toasts and alerts.</summary>
public class StartTests
{
    const string L = "LayerUI/sceneLayer/LoadingWindow/", Bar = PlayerRun.Main + "systemBar/", B = PlayerRun.Ui + "BuildWindow/";
    const string Office = "click " + PlayerRun.Main + "bottomPanel/btnOffice";

    static int Num(string shown, string field) => int.Parse(Regex.Match(shown, field + " \\(GTextField\\) \"(\\d+)\"").Groups[1].Value);

    [Fact]
    public void LoadingCreatesEntersAndDeletesTheCharacter()
    {
        string save = PlayerRun.NewSave();
        // Escape leaves a scene window (Loading) in place.
        string[] s = PlayerRun.Play(save, "key Escape", "click " + PlayerRun.Create + "btnNext", "click " + PlayerRun.Create + "btnCreate", "show",
            PlayerRun.NewGame[0], PlayerRun.NewGame[1], PlayerRun.NewGame[2], "show").Split("> show");
        // btnNext picks office type 2; with an empty name btnCreate does nothing.
        Assert.Contains("txtOffice (GTextField) \"Military Officer\"", s[1]);
        Assert.Contains("(CreatePanel)", s[1]);
        Assert.DoesNotContain("(GameUI)", s[1]);
        Assert.Contains("txtOffice (GTextField) \"Private\"", s[2]);
        s = PlayerRun.Play(save, "show", "click " + L + "enterPanel/btnEnter", "wait 1", "show").Split("> show");
        Assert.Contains("txtName (GTextField) \"Hero\"", s[1]);
        Assert.Contains("txtOffice (GTextField) \"Private\"", s[1]);
        Assert.Contains("btnDel (GButton)", s[1]);
        Assert.Contains("(GameUI)", s[2]);
        string shown = PlayerRun.Play(save, "click " + L + "btnDel", "show");
        Assert.Contains("(CreatePanel)", shown);
        Assert.DoesNotContain("(EnterPanel)", shown);
        Assert.Contains("\"name\":\"\"", File.ReadAllText(Path.Combine(save, "PlayerData.txt")));
        // An empty save file (a write cut short) leaves that data at its defaults.
        save = PlayerRun.NewSave();
        Directory.CreateDirectory(save);
        File.WriteAllText(Path.Combine(save, "ResData.txt"), "");
        Assert.Contains("(GameUI)", PlayerRun.Play(save, PlayerRun.G("show")));
    }

    [Fact]
    public void MainScreenSavesWithAToastAndOpensAndClosesWindows()
    {
        string save = PlayerRun.NewSave();
        string[] s = PlayerRun.Play(save, PlayerRun.G("click " + Bar + "btnSystem", "show", "click " + PlayerRun.Ui + "SystemWindow/itemList/1",
            "click " + PlayerRun.Ui + "SystemWindow/btnClose", "click " + Bar + "btnSave", "wait 0.5", "show", "wait 2.5", "show",
            "click " + Bar + "btnSave", Office, "show", "key Escape", "wait 0.5", "show", Office, "show")).Split("> show");
        // SystemWindow lists every dictionary item.
        Assert.Contains("#13 GmAddRender", s[1]);
        Assert.Contains("txtName (GTextField) \"Emerald\"", s[1]);
        Assert.DoesNotContain("(SystemWindow)", s[2]);
        Assert.Contains(PlayerRun.Toast("Save Complete"), s[2]);
        Assert.Contains("txtCoin (GTextField) \"1000\"", s[2]);
        Assert.Contains("\"coin\":1000", File.ReadAllText(Path.Combine(save, "ResData.txt")));
        // The toast goes by itself; the next one reuses it.
        Assert.DoesNotContain("(MsgPanel)", s[3]);
        Assert.Contains(PlayerRun.Toast("Save Complete"), s[4]);
        Assert.Contains("(OfficeWindow)", s[4]);
        Assert.DoesNotContain("(OfficeWindow)", s[5]);
        Assert.Contains("(OfficeWindow)", s[6]);
        // After a delete and a new character, Escape closes windows made since (the next scene's Core keys them).
        s = PlayerRun.Play(save, "click " + L + "btnDel", PlayerRun.NewGame[0], PlayerRun.NewGame[1],
            PlayerRun.NewGame[2], Office, "show", "key Escape", "wait 0.5", "show").Split("> show");
        Assert.Contains("(OfficeWindow)", s[1]);
        Assert.DoesNotContain("(OfficeWindow)", s[2]);
    }

    [Fact]
    public void ClockProducesEveryTwoSecondsAndAutosavesTheGameTime()
    {
        string save = PlayerRun.NewSave(), p = "click " + B + "buildAdjustPanel/";
        string[] s = PlayerRun.Play(save, PlayerRun.G("click " + PlayerRun.Main + "leftPanel/btnBuild", "click " + B + "btnNext",
            "click " + B + "buildDetailPanel/btnAdjust", p + "btnMax", p + "btnSure", "wait 0.5", "show", "wait 2", "show", "wait 60")).Split("> show");
        // One tick: farm workers x 10 food, 2 more people in the house.
        Assert.True(Num(s[1], "txtWorker") > 0);
        Assert.Equal(10 * Num(s[1], "txtWorker"), Num(s[2], "txtFood") - Num(s[1], "txtFood"));
        Assert.Equal(2, Num(s[2], "txtPeople") - Num(s[1], "txtPeople"));
        // The 31st tick (62 s) saved, game time grown with it.
        string time = Regex.Match(File.ReadAllText(Path.Combine(save, "SystemData.txt")), "[\\d.]+").Value;
        Assert.InRange(float.Parse(time, CultureInfo.InvariantCulture), 60f, 70f);
        Assert.DoesNotContain("\"food\":0,", File.ReadAllText(Path.Combine(save, "ResData.txt")));
    }

    [Fact]
    public void SpeedUpAlertCancelsOrConfirmsThroughItsCallback()
    {
        string up = "click " + B + "buildInfoPanel/btnUp", alert = "click LayerUI/alertLayer/AlertPanel/";
        string[] s = PlayerRun.Play(PlayerRun.G(PlayerRun.Gm(0, 1, 3), "click " + PlayerRun.Main + "bottomPanel/btnBuild", up, up, "show",
            alert + "btnCancel", "show", up, alert + "btnSure", "wait 0.5", "show")).Split("> show");
        Assert.Contains("txtInfo (GTextField) \"Finish the building now for 1 gold?\"", s[1]);
        // CANCEL: the alert goes, nothing paid, still building.
        Assert.DoesNotContain("(AlertPanel)", s[2]);
        Assert.Contains("btnUp (GButton) \"Speed up\"", s[2]);
        Assert.Contains("txtGold (GTextField) \"100\"", s[2]);
        // The alert again (reused), OK: 1 gold paid, the house finished.
        Assert.Contains(PlayerRun.Toast("Building finished."), s[3]);
        Assert.Contains("txtLv (GTextField) \"Lv.2\"", s[3]);
        Assert.Contains("txtGold (GTextField) \"99\"", s[3]);
    }
}
