/*
 * Runs the arena fight. After setting up the birth lanes, a repeating 1 s timer keeps adding enemy
 * teams of 4 through FightData.addTeam while fewer than 15 enemies are alive. stop unregisters
 * that timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightEnter2
{
  public HashMap birthPointHp;
  private FightData fightData;

  public FightEnter2()
  {
    this.fightData = App.ins.dataMgr.fightData;
    this.birthPointHp = new HashMap();
  }

  public void start()
  {
    this.birthInit();
    App.ins.utlMgr.timerUtl.regist(1f, -1, new TimerUtl.timerCall(this.autoAddAvatar), false);
    this.fightData.fightPrepare = this.fightData.fightPrepare + 1;
  }

  private void birthInit()
  {
    this.birthPointHp.clear();
    List<Vector3> vector3List = new List<Vector3>();
    vector3List.Add(new Vector3(15f, 0.0f, -0.5f));
    vector3List.Add(new Vector3(15f, 0.0f, 3f));
    vector3List.Add(new Vector3(15f, 0.0f, 8f));
    // The ENEMY list holds six points: indexes 0–2 at x 15 and, for strike teams, indexes 3–5 at x
    // -11.
    vector3List.Add(new Vector3(-11f, 0.0f, -0.5f));
    vector3List.Add(new Vector3(-11f, 0.0f, 3f));
    vector3List.Add(new Vector3(-11f, 0.0f, 8f));
    this.birthPointHp.addValueByKey(ForceType.ENEMY, vector3List);
    vector3List = new List<Vector3>();
    // SELF units spawn at x 2.
    vector3List.Add(new Vector3(2f, 0.0f, -0.5f));
    vector3List.Add(new Vector3(2f, 0.0f, 3f));
    vector3List.Add(new Vector3(2f, 0.0f, 8f));
    this.birthPointHp.addValueByKey(ForceType.SELF, vector3List);
  }

  public Vector3 getBirthPoint(int armyType, int forceType, bool isStrike = false)
  {
    int key = armyType == ArmyType.INFANTRY ? 0 : (armyType == ArmyType.ARCHER ? 1 : 2);
    if (forceType == ForceType.SELF)
      return (this.birthPointHp.getValueByKey(ForceType.SELF) as List<Vector3>)[key];
    if (isStrike)
      return (this.birthPointHp.getValueByKey(ForceType.ENEMY) as List<Vector3>)[key + 3];
    return (this.birthPointHp.getValueByKey(ForceType.ENEMY) as List<Vector3>)[key];
  }

  private void autoAddAvatar(TimerVO value)
  {
    // The cap is checked before spawning 4 units, so the count can pass it: 14 enemies become 18.
    if ((this.fightData.armyHp.getValueByKey(ForceType.ENEMY) as List<AvatarMgr>).Count >= 15)
      return;
    // The army type is drawn with arguments 1 and 4, and the team is a strike team when the second
    // draw with arguments 0 and 2 returns 1.
    this.fightData.addTeam(App.ins.utlMgr.randomUtl.getInt(1, 4), 4, ForceType.ENEMY, App.ins.utlMgr.randomUtl.getInt(0, 2) == 1);
  }

  public void stop()
  {
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.autoAddAvatar));
  }
}
