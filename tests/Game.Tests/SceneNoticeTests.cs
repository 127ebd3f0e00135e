using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

// The only tests that boot the game inside the test process (once, for this class); the engine and
// NoticeMgr are static, so nothing else runs beside them.
[CollectionDefinition("Game in process", DisableParallelization = true)]
public class GameInProcess { }

public class GameFixture
{
    public readonly PlayerShell shell = new PlayerShell();

    public GameFixture()
    {
        shell.Boot(PlayerRun.NewSave());
        foreach (string c in PlayerRun.NewGame) shell.Exec(c);
    }
}

[Collection("Game in process")]
public class SceneNoticeTests : IClassFixture<GameFixture>
{
    const string Scene = "LayerUI/sceneLayer/";
    const string Stick = PlayerRun.Ui + "Joystick/";
    readonly PlayerShell shell;

    public SceneNoticeTests(GameFixture game) { shell = game.shell; }

    string Run(params string[] commands)
    {
        var sb = new StringBuilder();
        foreach (string c in commands) sb.Append(shell.Exec(c));
        return sb.ToString();
    }

    static bool Shown(string path) => PlayerShell.Find(path, out _)?.shown == true;

    [Fact]
    public void StoryBattleSendsOneSoldierAClickAndPaysTheClearedCity()
    {
        const string Go = Scene + "FightWindow/fightBottomPanel/btnGo";
        NoticeMgr.instance.callListener("OPEN_SCENE", new object[] { "Fight", "1" });
        // A new character has one soldier of each type: the second infantry click is refused.
        string sent = Run("wait 2", "click " + Go + "1", "click " + Go + "1", "wait 0.5", "show");
        Assert.Contains("txtNum1 (GTextField) \"0\"", sent);
        Assert.Contains("txtNum2 (GTextField) \"1\"", sent);
        Assert.Contains("txtMyNum (GTextField) \"1/20\"", sent);
        Run("click " + Go + "2", "click " + Go + "3", "wait 0.5");
        Assert.Equal(3, App.ins.dataMgr.fightMgr.currentMgr.getAvatarNum(1));

        for (int i = 0; i < 90 && !Shown(Scene + "FightWindow/fightResult"); i++) Run("wait 1");
        Assert.Contains("txtReward (GTextField) \"Coin: 200  Food: 300  \"", Run("show"));
        Assert.Contains("101", App.ins.dataMgr.playerData.cityEnterList);
        Run("wait 6");
        Assert.True(Shown(Scene + "GameUI"));
        Assert.Contains("txtFood (GTextField) \"300\"", Run("show"));
        // Leaving the result stopped the fight: the next city's spawn ticks no more.
        int ticks = App.ins.dataMgr.fightMgr.npcBirth;
        Run("wait 3");
        Assert.Equal(ticks, App.ins.dataMgr.fightMgr.npcBirth);
    }

    [Fact]
    public void ArenaKeepsBothSidesUpItsJoystickDragWritesJoyStickDataAndBackLeaves()
    {
        const string Arena = Scene + "ChallengeWindow/";
        NoticeMgr.instance.callListener("OPEN_SCENE", new object[] { "Challenge" });
        Run("wait 0.5");
        Assert.True(Shown(Arena + "btnBack"));
        Assert.False(Shown(Arena + "txtScore"));
        Assert.False(Shown(Stick));
        // On fightPrepare: the kill score and the stick.
        Run("wait 2");
        Assert.True(Shown(Arena + "txtScore"));
        Assert.True(Shown(Stick));
        BirthMgrBase mgr = App.ins.dataMgr.fightMgr.currentMgr;
        for (int i = 0; i < 10 && (mgr.getAvatarNum(2) <= 10 || mgr.getAvatarNum(1) <= 4); i++) Run("wait 1");
        Assert.True(mgr.getAvatarNum(2) > 10 && mgr.getAvatarNum(1) > 4, "sides not topped up");

        // A finger from the touch area to the text at the top left: up and left is between -90 and 0.
        Assert.Equal("", shell.Exec("drag " + Stick + "goTouchArena " + Stick + "txtInfo"));
        Assert.InRange(App.ins.dataMgr.joyStickData.degree, -89f, -1f);
        Assert.False(App.ins.dataMgr.joyStickData.isRunning);

        // A cavalry opens with a charge that pushes its target: here a tower, which never moves itself.
        CAvatarMgr tower = mgr.addTeam(100, 1, 2, new Vector3(0, 0, 80)).leaderMgr;
        mgr.addTeam(3, 1, 1, new Vector3(-8, 0, 80));
        Run("wait 3");
        Assert.True(Vector3.Distance(new Vector3(0, 0, 80), tower.transform.position) > 2, "no charge");

        Run("click " + Arena + "btnBack", "wait 1");
        Assert.True(Shown(Scene + "GameUI"));
        Assert.False(Shown(Stick));
        Assert.All((List<CAvatarMgr>)mgr.armyHp.getValueByKey(2), m => Assert.False(m.enabled));
    }
}
