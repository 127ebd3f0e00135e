/*
 * Runs the non-arena fight. Cities of the current area that the player has not entered are queued
 * as stages, taken one at a time as npcBirthVo. A repeating 1 s timer increments npcBirth while
 * the stage still has armies to spawn or enemies remain alive. Once both run out, the timer
 * records the city as entered, takes the next stage and increments fightWin when none is left.
 * Units are not spawned here; progress is signalled through the FightData counters.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightEnter1
{
  public List<CitysDicVo> unEnterList = new List<CitysDicVo>();
  public List<CitysDicVo> allCityList = new List<CitysDicVo>();
  public NpcBirthVo npcBirthVo;
  public HashMap birthPointHp;
  private FightData fightData;

  public FightEnter1()
  {
    this.fightData = App.ins.dataMgr.fightData;
    this.birthPointHp = new HashMap();
  }

  public void start()
  {
    // With no area set, start registers no timer and leaves fightPrepare unchanged.
    if (this.fightData.areaDic == null)
      return;
    this.birthInit();
    this.allCityList = DicMgr.getInstance().getCitysByAreaId(this.fightData.areaDic.id);
    PlayerData playerData = App.ins.dataMgr.playerData;
    this.unEnterList.Clear();
    for (int index = 0; index < this.allCityList.Count; ++index)
    {
      if (playerData.cityEnterList.IndexOf(this.allCityList[index].id) == -1)
        this.unEnterList.Add(this.allCityList[index]);
    }
    this.getNpcBirthVo();
    App.ins.utlMgr.timerUtl.regist(1f, -1, new TimerUtl.timerCall(this.autoAddAvatar), false);
    this.fightData.fightPrepare = this.fightData.fightPrepare + 1;
  }

  private void birthInit()
  {
    this.birthPointHp.clear();
    // Three lanes per side at z -0.5, 3 and 8: enemies at x 15, SELF at x -11.
    List<Vector3> vector3List = new List<Vector3>();
    vector3List.Add(new Vector3(15f, 0.0f, -0.5f));
    vector3List.Add(new Vector3(15f, 0.0f, 3f));
    vector3List.Add(new Vector3(15f, 0.0f, 8f));
    this.birthPointHp.addValueByKey(ForceType.ENEMY, vector3List);
    vector3List = new List<Vector3>();
    vector3List.Add(new Vector3(-11f, 0.0f, -0.5f));
    vector3List.Add(new Vector3(-11f, 0.0f, 3f));
    vector3List.Add(new Vector3(-11f, 0.0f, 8f));
    this.birthPointHp.addValueByKey(ForceType.SELF, vector3List);
  }

  public Vector3 getBirthPoint(int armyType, int forceType, bool isStrike = false)
  {
    // Infantry uses lane 0, archers lane 1, and any other type lane 2.
    int key = armyType == ArmyType.INFANTRY ? 0 : (armyType == ArmyType.ARCHER ? 1 : 2);
    if (forceType == ForceType.SELF)
      return (this.birthPointHp.getValueByKey(ForceType.SELF) as List<Vector3>)[key];
    // Strike enemies spawn on the SELF side lanes.
    if (isStrike)
      return (this.birthPointHp.getValueByKey(ForceType.SELF) as List<Vector3>)[key];
    return (this.birthPointHp.getValueByKey(ForceType.ENEMY) as List<Vector3>)[key];
  }

  private void getNpcBirthVo()
  {
    if (this.unEnterList.Count > 0)
    {
      // The first queued city becomes the stage and is dequeued, and nextGuanKa is incremented.
      this.npcBirthVo = new NpcBirthVo(this.unEnterList[0]);
      this.unEnterList.RemoveAt(0);
      this.fightData.nextGuanKa = this.fightData.nextGuanKa + 1;
    }
    else
      this.npcBirthVo = null;
  }

  private void autoAddAvatar(TimerVO value)
  {
    if (this.npcBirthVo == null)
      return;
    List<AvatarMgr> enemyList = this.fightData.armyHp.getValueByKey(ForceType.ENEMY) as List<AvatarMgr>;
    if (!this.npcBirthVo.hasArmyCanBirth() && enemyList.Count == 0)
    {
      this.crossGuanKa();
      this.getNpcBirthVo();
      if (this.npcBirthVo == null)
        this.fightData.fightWin = this.fightData.fightWin + 1;
    }
    else
      this.fightData.npcBirth = this.fightData.npcBirth + 1;
  }

  private void crossGuanKa()
  {
    PlayerData playerData = App.ins.dataMgr.playerData;
    // Skips a missing stage or a city already listed, so no id is added twice.
    if (this.npcBirthVo == null || playerData.cityEnterList.IndexOf(this.npcBirthVo.citysDicVo.id) != -1)
      return;
    playerData.cityEnterList.Add(this.npcBirthVo.citysDicVo.id);
  }

  public void stop()
  {
    App.ins.utlMgr.timerUtl.unRegist(new TimerUtl.timerCall(this.autoAddAvatar));
  }
}
