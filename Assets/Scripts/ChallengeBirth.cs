/*
 * Spawner for challenge battles. birthInit registers six fixed spawn points on each side and
 * raises the fight-preparation counter. Every timer tick tops up both armies with teams of a
 * random army type whenever their living counts drop low enough. Kills add a fixed exploit reward
 * and record the kill score.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeBirth : BirthMgrBase {

    public ChallengeBirth()
    {
    }

    /// <summary>
    /// Enemy points sit at x = 15 and x = 18, and self points at x = -11 and x = -15, each at three
    /// z lanes.
    /// </summary>
    protected override void birthInit()
    {
        base.birthInit();
        List<Vector3> posList = new List<Vector3>();
        posList.Add(new Vector3(15f, 0, -0.5f));
        posList.Add(new Vector3(15f, 0, 5f));
        posList.Add(new Vector3(15f, 0, 10f));
        posList.Add(new Vector3(18f, 0, -0.5f));
        posList.Add(new Vector3(18f, 0, 5f));
        posList.Add(new Vector3(18f, 0, 10f));

        this.birthPointHp.addValueByKey(ForceType.ENEMY, posList);

        posList = new List<Vector3>();
        posList.Add(new Vector3(-11f, 0, -0.5f));
        posList.Add(new Vector3(-11f, 0, 5f));
        posList.Add(new Vector3(-11f, 0, 10f));
        posList.Add(new Vector3(-15f, 0, -0.5f));
        posList.Add(new Vector3(-15f, 0, 5f));
        posList.Add(new Vector3(-15f, 0, 10f));
        this.birthPointHp.addValueByKey(ForceType.SELF, posList);
		// Incrementing this FightMgr property writes it back through setProperty, which is how the
		// battle signals that spawn points are ready.
		App.ins.dataMgr.fightMgr.fightPrepare ++;
    }
    /// <summary>
    /// Runs once per timer tick. With 10 or fewer enemy units a 4-unit enemy team is added, and
    /// with 4 or fewer self units a 3-unit self team is added. For example, 9 enemies left leads to
    /// 13 after the tick. Army types come from randomUtl.getInt(1, 4).
    /// </summary>
    protected override void autoAddAvatar(TimerVO value)
    {
        List<CAvatarMgr> teamArr;
        Vector3 birthPoint;
        teamArr = this.armyHp.getValueByKey(ForceType.ENEMY) as List<CAvatarMgr>;
		if (teamArr.Count <= 10)
        {
			List<Vector3> posList = this.birthPointHp.getValueByKey(ForceType.ENEMY) as List<Vector3>;
			birthPoint = posList [App.ins.utlMgr.randomUtl.getInt (0, posList.Count)];
			// addTeam chooses its own random spawn point for the team.
			this.addTeam(App.ins.utlMgr.randomUtl.getInt(1, 4), 4, ForceType.ENEMY);
        }

        teamArr = this.armyHp.getValueByKey(ForceType.SELF) as List<CAvatarMgr>;
        if (teamArr.Count <= 4)
        {
            List<Vector3> posList = this.birthPointHp.getValueByKey(ForceType.SELF) as List<Vector3>;
            birthPoint = posList[App.ins.utlMgr.randomUtl.getInt(0, posList.Count)];
			this.addTeam(App.ins.utlMgr.randomUtl.getInt(1, 4), 3, ForceType.SELF);
        }
    }
    /// <summary>
    /// Grants 5 exploit and sets killScoreAdd to 5 for every kill this manager is credited with.
    /// </summary>
    public override void addExploit(CAvatarData value)
    {
        App.ins.dataMgr.resData.addRes(ResName.EXPLOIT, 5);
        App.ins.dataMgr.fightMgr.killScoreAdd = 5;
    }

    public override void stop()
    {
        base.stop();
    }
}
