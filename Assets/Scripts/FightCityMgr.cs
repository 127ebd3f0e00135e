/*
 * Spawner for a world-city siege. start spawns a gate unit for the enemy and reads the city's army
 * configuration, choosing one of two configs by the city's current progress. Each timer tick ends
 * the fight once the gate is gone. On its refresh interval it otherwise fills enemy ranks up to
 * the city's maximum with the currently chosen army type, then picks the next type by weighted
 * chance. Ending the fight grants either the search reward or a progress-based reward and raises
 * fightWin.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightCityMgr : BirthMgrBase {

    /// <summary>
    /// Index into the config arrays for the army type that spawns on the next refresh.
    /// </summary>
    private int configIndex;
    /// <summary>
    /// Remaining ticks until the next enemy refresh. It starts at 0, so the first tick spawns at
    /// once.
    /// </summary>
    private int lastFreshTimer;
    private int[] configTypeArr;
    private int[] configNumArr;
    /// <summary>
    /// Holds running totals of chance, not the single weights, so getNextArmyType can compare one
    /// random number against them.
    /// </summary>
    private int[] configChanceArr;//兵种出现几率  

    public string cityId = string.Empty;
    private WorldCityDicVo worldCityDicVo;
    private float progress;
    /// <summary>
    /// Progress and its cap are read once in initConfig, and both fightEnd and the config choice
    /// depend on them.
    /// </summary>
    private int maxProgress;
    private CAvatarMgr gateMgr;
    public FightCityMgr()
    {
     
    }

    protected override void birthInit()
    {
        base.birthInit();
        List<Vector3> posList = new List<Vector3>();
        posList.Add(new Vector3(15, 0, -3));
        posList.Add(new Vector3(15, 0, 0));
        posList.Add(new Vector3(15, 0, 3));
        posList.Add(new Vector3(15, 0, 6));
        posList.Add(new Vector3(15, 0, 9));
        this.birthPointHp.addValueByKey(ForceType.ENEMY, posList);

        posList = new List<Vector3>();
		posList.Add(new Vector3(-16f, 0, -3));
		posList.Add(new Vector3(-16f, 0, 0));
		posList.Add(new Vector3(-16f, 0, 3));
		posList.Add(new Vector3(-16f, 0, 6));
		posList.Add(new Vector3(-16f, 0, 9));
        this.birthPointHp.addValueByKey(ForceType.SELF, posList);
        this.gatePos = new Vector3(19.37f, 0, 1.32f);
    }

    /// <summary>
    /// args is the city id, converted with ToString. base.start is called without args.
    /// </summary>
    public override void start(object args)
    {
		base.start ();
        this.cityId = args.ToString();
        this.initConfig();
        this.lastFreshTimer = 0;
        this.getNextArmyType();
        // The gate is an ENEMY team of one unit at gatePos. autoAddAvatar watches its hp to decide
        // when the fight is over.
        this.gateMgr = this.addTeam(ArmyType.GATE, 1, ForceType.ENEMY, gatePos).leaderMgr;
		App.ins.dataMgr.fightMgr.fightPrepare ++;
    }

    /// <summary>
    /// Config entries are "type:num:chance" joined by '#'. For example, "1:4:30#2:3:70" yields
    /// types [1,2], counts [4,3] and cumulative chances [30,100].
    /// </summary>
    private void initConfig()
    {
        WorldCityData wData = App.ins.dataMgr.worldCityData;
        worldCityDicVo = DicMgr.getInstance().WorldCityDicHp.getValueByKey(cityId) as WorldCityDicVo;
        this.progress = wData.getCityProgress(worldCityDicVo.id);
        this.maxProgress = wData.getCityMaxProgress(worldCityDicVo.id);
        // armyConfig is used when this fight's progress gain would reach the cap, and armyConfig2
        // otherwise.
        string config = this.progress + worldCityDicVo.add >= this.maxProgress ? worldCityDicVo.armyConfig : worldCityDicVo.armyConfig2;
        string[] configArr = config.Split('#');
        this.configTypeArr = new int[configArr.Length];
        this.configNumArr = new int[configArr.Length];
        this.configChanceArr = new int[configArr.Length];
        int chance = 0;
        for (int i = 0; i < configArr.Length; i++)
        {
            string[] itemArr = configArr[i].Split(':');
            chance += int.Parse(itemArr[2]);
            this.configTypeArr[i] = int.Parse(itemArr[0]);
            this.configNumArr[i] = int.Parse(itemArr[1]);
            this.configChanceArr[i] = chance;
        }
    }

    /// <summary>
    /// Takes the first entry whose cumulative chance is at least the random number. With [30,100],
    /// a roll of 25 picks index 0 and 50 picks index 1. A roll above every total leaves index 0.
    /// </summary>
    private void getNextArmyType()
    {
        int random = App.ins.utlMgr.randomUtl.getInt(0, 100);
        this.configIndex = 0;
        for (int i = 0; i < this.configChanceArr.Length; i++)
        {
            if (random <= this.configChanceArr[i])
            {
                this.configIndex = i;
                break;
            }
        }
    }
    protected override void autoAddAvatar(TimerVO value)
    {
        base.autoAddAvatar(value);
        // Reaching this branch is the win condition, and fightEnd stops the timer through stop.
        if (gateMgr == null || this.gateMgr.cAvatarData.hp <= 0)
        {
            this.fightEnd();
            return;
        }
        this.lastFreshTimer--;
        if (this.lastFreshTimer <= 0)
        {

            List<CAvatarMgr> avatarList = this.armyHp.getValueByKey(ForceType.ENEMY) as List<CAvatarMgr>;
            // Adds whole teams until the enemy count reaches maxNum, so the last team can push it
            // past the cap. addTeam adds configNumArr[configIndex] units each pass.
            while (avatarList.Count < worldCityDicVo.maxNum)
                this.addTeam(this.configTypeArr[this.configIndex], this.configNumArr[this.configIndex], ForceType.ENEMY);
            this.lastFreshTimer = worldCityDicVo.gap;
            this.getNextArmyType();
            // Sends the interval until the next wave and the army type that wave will use, chosen
            // just above.
            this.sendNotice("FIGHT_CITY_NEW_ENENY_BIRTH",new object[]{this.lastFreshTimer, this.configTypeArr[this.configIndex]});
        }
    }

    /// <summary>
    /// A city already at maximum progress pays the search reward and has its search progress
    /// cleared. Otherwise progress advances.
    /// </summary>
    private void fightEnd()
    {
        if (this.progress >= this.maxProgress)
        {
            this.searchReward();
        }
        else
        {
            this.normalReward();
        }
        stop();
		App.ins.dataMgr.fightMgr.fightWin ++;
    }

    private void searchReward()
    {
        App.ins.dataMgr.worldCityData.reward = worldCityDicVo.searchReward;
        
        App.ins.utlMgr.resUtl.addReward(worldCityDicVo.searchReward);
        App.ins.dataMgr.worldCityData.clearSearchProgress(worldCityDicVo.id);
    }

    /// <summary>
    /// Progress grows by the city's add and is clamped to the cap. For example, progress 80, add 30
    /// and max 100 gives 100, which pays foreverReward. Progress 50 gives 80, which pays the normal
    /// reward.
    /// </summary>
    private void normalReward()
    {
        float newProgress = this.progress + worldCityDicVo.add;
        if (newProgress >= this.maxProgress)
        {
            newProgress = this.maxProgress;
        }
        App.ins.dataMgr.worldCityData.changeCityProgress(this.cityId, newProgress, worldCityDicVo.total);
        if (newProgress >= this.maxProgress)
        {
            App.ins.dataMgr.worldCityData.reward = worldCityDicVo.foreverReward;
            App.ins.utlMgr.resUtl.addReward(worldCityDicVo.foreverReward);
        }
        else
        {
            App.ins.dataMgr.worldCityData.reward = worldCityDicVo.reward;
            App.ins.utlMgr.resUtl.addReward(worldCityDicVo.reward);
        }
    }

    public override void stop()
    {
        base.stop();
    }
}
