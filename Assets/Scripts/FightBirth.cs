/*
 * Spawner for campaign battles over one area. birthInit registers seven spawn points per side. It
 * then collects the area's cities the player has not yet entered and takes the first one as the
 * current stage (npcBirthVo). Each timer tick either adds enemy teams from that stage's army plan
 * or, once it is exhausted and cleared, grants the city reward and moves to the next unentered
 * city. It raises fightWin when none remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightBirth : BirthMgrBase {

    /// <summary>
    /// Army plan for the current city stage. A null value means no stage is left and spawning
    /// stops.
    /// </summary>
    public NpcBirthVo npcBirthVo;
    /// <summary>
    /// Queue of the area's cities not yet in the player's cityEnterList. getNpcBirthVo consumes it
    /// from the front.
    /// </summary>
    public List<CitysDicVo> unEnterList = new List<CitysDicVo>();
    public List<CitysDicVo> allCityList = new List<CitysDicVo>();
    public AreaDicVo areaDic;
    public string challengeType = string.Empty;
    public FightBirth()
    {
    }

    /// <summary>
    /// areaDic must be assigned before start, because its id selects the area's cities here.
    /// </summary>
    protected override void birthInit()
    {
        base.birthInit();
        List<Vector3> posList = new List<Vector3>();
        posList.Add(new Vector3(8, 0, -3));
        posList.Add(new Vector3(8, 0, 0));
        posList.Add(new Vector3(8, 0, 3));
        posList.Add(new Vector3(8, 0, 6));
        posList.Add(new Vector3(8, 0, 9));
        posList.Add(new Vector3(8, 0, 12));
        posList.Add(new Vector3(8, 0, 15));

        this.birthPointHp.addValueByKey(ForceType.ENEMY, posList);

        posList = new List<Vector3>();
        posList.Add(new Vector3(-20f, 0, -3));
        posList.Add(new Vector3(-20f, 0, 0));
        posList.Add(new Vector3(-20f, 0, 3));
        posList.Add(new Vector3(-20f, 0, 6));
        posList.Add(new Vector3(-20f, 0, 9));
        posList.Add(new Vector3(-20f, 0, 12));
        posList.Add(new Vector3(-20f, 0, 15));
        this.birthPointHp.addValueByKey(ForceType.SELF, posList);
       this.allCityList = DicMgr.getInstance().getCitysByAreaId(areaDic.id);
        PlayerData pData = App.ins.dataMgr.playerData;
        unEnterList.Clear();
        for (int i = 0; i < this.allCityList.Count; i++)
        {
            if (pData.cityEnterList.IndexOf(allCityList[i].id) == -1)
            {
                unEnterList.Add(allCityList[i]);
            }
        }
        // Loads the first stage right away, so it also raises nextGuanKa on entry when any city is
        // left.
        getNpcBirthVo();
		App.ins.dataMgr.fightMgr.fightPrepare ++;
    }
    /// <summary>
    /// Pops the next unentered city into a new NpcBirthVo and raises nextGuanKa. With an empty
    /// queue it sets npcBirthVo to null.
    /// </summary>
    private void getNpcBirthVo()
    {
        if (unEnterList.Count > 0)
        {
            npcBirthVo = new NpcBirthVo(unEnterList[0]);
            unEnterList.RemoveAt(0);
			App.ins.dataMgr.fightMgr.nextGuanKa ++;
        }
        else { 
            npcBirthVo = null;
        }
    }

	public override Vector3 getBirthPoint(int forceType){
		return base.getBirthPoint (forceType);
	}
    /// <summary>
    /// Does nothing once every stage is done. A stage counts as cleared only when its plan has no
    /// army left to spawn and no enemy unit is alive. Then the reward is granted, the next stage
    /// loads, and if none is left fightWin is raised.
    /// </summary>
    protected override void autoAddAvatar(TimerVO value)
    {
        base.autoAddAvatar(value);
        if (npcBirthVo == null)
            return;
        List<CAvatarMgr> armyList;
        Vector3 birthPoint;
		birthPoint=getBirthPoint(ForceType.ENEMY);
		
        armyList = this.armyHp.getValueByKey(ForceType.ENEMY) as List<CAvatarMgr>;
        if (!npcBirthVo.hasArmyCanBirth() && armyList.Count == 0)
        {//outGuanka
            this.crossGuanKa();
            this.getNpcBirthVo();
            if (npcBirthVo == null)
            {
                App.ins.dataMgr.fightMgr.fightWin ++;
            }
            return;
        }
        // The plan decides from the living enemies what to add, returning army type at index 0 and
        // count at index 1. addArmyNum must accept that amount before a team is spawned.
        int[] addInfo = npcBirthVo.getAddArmyNum(armyList);
        if (addInfo != null && npcBirthVo.addArmyNum(addInfo))    //战场没有空位时不补兵
        {
            this.addTeam(addInfo[0], addInfo[1], ForceType.ENEMY);
        }
		// npcBirth rises on every tick that reaches this point, even when no team was added.
		App.ins.dataMgr.fightMgr.npcBirth ++;
    }
    /// <summary>
    /// Marks the current city as entered and grants its parsed reward only the first time. The
    /// reward list is also published through fightReward for display.
    /// </summary>
    private void crossGuanKa()
    {
        PlayerData pData = App.ins.dataMgr.playerData;
        if (npcBirthVo != null && pData.cityEnterList.IndexOf(npcBirthVo.citysDicVo.id) == -1)
        {
            pData.cityEnterList.Add(npcBirthVo.citysDicVo.id);
            List<ResVo> rewardArr = App.ins.utlMgr.resUtl.parseRes(npcBirthVo.citysDicVo.reward);
            App.ins.utlMgr.resUtl.addReward (rewardArr);
            App.ins.dataMgr.fightMgr.fightReward = rewardArr;
        }                     
    }

    public override void stop()
    {
        base.stop();
    }
}
