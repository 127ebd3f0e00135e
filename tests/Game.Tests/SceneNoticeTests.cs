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
        // The window comes once the scene has loaded.
        Assert.False(Shown(Scene + "FightWindow"));
        // A new character has one soldier of each type: the second infantry click is refused.
        string sent = Run("wait 2", "click " + Go + "1", "click " + Go + "1", "wait 0.5", "show");
        // On fightPrepare the top panel shows the area, its cities taken and the city's enemies.
        Assert.Contains("txtName (GTextField) \"Border March\"", sent);
        Assert.Contains("progressBar (GProgressBar) 0/2", sent);
        string bottom = sent.Substring(sent.IndexOf("fightBottomPanel"));
        Assert.Contains("txtNum1 (GTextField) \"0\"", bottom);
        Assert.Contains("txtNum2 (GTextField) \"1\"", bottom);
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
        Assert.False(Shown(Arena + "btnBack"));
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
        // A unit ordered to the origin walks there.
        CAvatarMgr walker = mgr.addTeam(1, 1, 1, new Vector3(0, 0, 60)).leaderMgr;
        Run("wait 0.1");
        walker.stopBehavior();
        walker.cAvatarAction.moveTo(Vector3.zero);
        Run("wait 1");
        Assert.True(walker.transform.position.z < 58, "no move to the origin");

        Run("click " + Arena + "btnBack", "wait 1");
        Assert.True(Shown(Scene + "GameUI"));
        Assert.False(Shown(Stick));
        Assert.All((List<CAvatarMgr>)mgr.armyHp.getValueByKey(2), m => Assert.False(m.enabled));
    }

    [Fact]
    public void ArenaHeroSwingsHit1FromRestOnAnyFrameThenChainsHit2Once()
    {
        // The hero as the arena scene holds it, far from every unit.
        var hero = new GameObject("Hero");
        new GameObject("Model").transform.SetParent(hero.transform);
        Animator anim = hero.transform.Find("Model").gameObject.AddComponent<Animator>();
        hero.transform.position = new Vector3(500, 0, 500);
        HumanControl human = hero.AddComponent<HumanControl>();
        human.trail = hero.AddComponent<MeleeWeaponTrail>();
        Run("wait 0.1");
        // 61 frames apart, the presses fall on every frame of the six that a physics step (0.02 s
        // against 1/60 s) skips.
        for (int i = 0; i < 6; i++)
        {
            anim.Play("Idle", 1);
            Input.PressKey(KeyCode.LeftControl);
            Engine.Frame();
            Engine.Frame();
            Assert.True(anim.GetCurrentAnimatorStateInfo(1).IsName("Hit1"), "press " + i);
            for (int f = 0; f < 59; f++) Engine.Frame();
        }
        Input.PressKey(KeyCode.LeftControl);
        Run("wait 0.55");
        Input.PressKey(KeyCode.LeftControl);
        Run("wait 0.05");
        Assert.True(anim.GetCurrentAnimatorStateInfo(1).IsName("Hit2"));
        // A press while Hit2 still plays, its timer not yet run out, starts no swing.
        Run("wait 0.35");
        Input.PressKey(KeyCode.LeftControl);
        Run("wait 0.05");
        Assert.True(human.emitTime < 0.3f, "Hit2 swung again");
        Object.Destroy(hero);
    }

    class Closes : INotice
    {
        public readonly List<string> names = new List<string>();
        public string[] hasListener() => new[] { "CLOSE_MODULE" };
        public void callListener(string noticeName, object[] args = null) => names.Add(args[0].ToString());
    }

    [Fact]
    public void EscapeReachesOnlyTheOpenWindows()
    {
        var closes = new Closes();
        NoticeMgr.instance.callListener("OPEN_MODULE", new object[] { "OfficeWindow" });
        NoticeMgr.instance.registListener(closes, closes.hasListener());
        Run("wait 2", "key Escape");
        Assert.Equal(new[] { "OfficeWindow" }, closes.names);
        Run("key Escape");
        NoticeMgr.instance.removeListener(closes, closes.hasListener());
        Assert.Equal(new[] { "OfficeWindow" }, closes.names);
    }
}
