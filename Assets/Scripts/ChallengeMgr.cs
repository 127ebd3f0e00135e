/*
 * Keeps the shared battle state and passes spawning, stopping, nearest-enemy lookup and removal
 * calls to one of two spawners, chosen by challengeType each time a call is made. It also turns a
 * single attack into a report and awards exploit when the enemy force takes a killing blow. It
 * keeps a list of attackable objects with no duplicates and exposes numeric and reward values
 * stored through getProperty and setProperty. challengeType must be set before start or addTeam,
 * or neither spawner acts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Routes battle calls to the challenge or fight spawner depending on challengeType; any other
/// value does nothing and gives null.
/// </summary>
public class ChallengeMgr : BaseData
{
  public ChallengeBirth challengeBirth;
  public FightBirth fightBirth;
  private List<GameObject> _canAttList = new List<GameObject>();

  public string challengeType = string.Empty;

	public ChallengeMgr()
  {
    // Both spawners are built here, so stop can call each of them whatever challengeType holds.
    challengeBirth = new ChallengeBirth();
    fightBirth = new FightBirth();
  }

  public void start()
  {
    if(challengeType== ChallengeType.CHALLENGE)
    {
      challengeBirth.start();
    }else if(challengeType==ChallengeType.FIGHT)
    {
      fightBirth.start();
    }
  }

  public void stop()
  {
    // Stopping ignores challengeType and stops both spawners, including one that never started.
    challengeBirth.stop();
    fightBirth.stop();
  }

  public CAvatarMgr getNearlyEnemy(int selfForce, Vector3 selfPoint)
  {
    if(challengeType== ChallengeType.CHALLENGE)
    {
      // Callers must check the result, because it is null when challengeType matches neither
      // branch.
      return challengeBirth.getNearlyEnemy(selfForce, selfPoint);
    }else if(challengeType==ChallengeType.FIGHT)
    {
      return fightBirth.getNearlyEnemy(selfForce, selfPoint);
    }

    return null;

  }

  public void addSelfSolider(int armyType,int addNum)
  {
    ArmyData armyData =  App.ins.dataMgr.armyData;
    // addArmyNum is passed a negative amount to take troops out of reserve; the team spawns only
    // if that succeeds.
    if (armyData.addArmyNum(armyType,-addNum))
    {
      addTeam(armyType,addNum,ForceType.SELF);
    } 
  }

  public void addTeam(int armyType, int addNum,int forceType,bool isStrike = false)
  {
    if(challengeType== ChallengeType.CHALLENGE)
    {
      challengeBirth.addTeam(armyType, addNum, forceType, isStrike);
    }else if(challengeType==ChallengeType.FIGHT)
    {
      fightBirth.addTeam(armyType, addNum, forceType,isStrike);
    }
  }

  public List<GameObject> canAttList
  {
    // This returns the live list itself, so code that adds to it directly skips the duplicate
    // check in addToAttList.
    get { return _canAttList; }
  }

  //攻击
  public ReportVo fight(CAvatarMgr avatarA, CAvatarMgr avatarB, int attType = 1)
  {
    // fight only builds the report from attack and defence and then checks for exploit; it changes
    // no hp itself.
    int att = avatarA.cAvatarData.att;
    int def = avatarB.cAvatarData.def;
    // Damage is attack minus defence, never less than 1, for example 12 against 15 gives 1.
    int hit = att - def;
    if (hit <= 0)
    {
      hit = 1;
    }

    // The report carries both sides so later effect code can read their positions and data.
    ReportVo reportVo = new ReportVo();
    reportVo.hit = hit;
    reportVo.attMgr = avatarA;
    reportVo.defMgr = avatarB;

    checkAddExploit(reportVo);
    return reportVo;
  }

  //计算是否增加军功
  private void checkAddExploit(ReportVo reportVo)
  {
    //杀敌时
    if (reportVo.defMgr.force == ForceType.ENEMY && reportVo.hit >= reportVo.defMgr.cAvatarData.hp)
    {
      // In CHALLENGE mode a kill through fight gives no exploit here; humanKillAddExploit is the
      // reverse and credits only CHALLENGE mode. Example: hit 5 against hp 5 counts as a kill, but
      // hit 4 does not.
      if(challengeType== ChallengeType.CHALLENGE)
      {
        return;
      }else if(challengeType==ChallengeType.FIGHT)
      {
          fightBirth.addExploit(reportVo.defMgr.cAvatarData);
      }
    }
  }

  /// <summary>
  /// 因为武力值较高导致最终杀死一瞬间为0
  /// </summary>
  /// <param name="reportVo"></param>
  public void humanKillAddExploit(ReportVo reportVo)
  {
    //杀敌时
    if (reportVo.defMgr.force == ForceType.ENEMY && reportVo.hit >= reportVo.defMgr.cAvatarData.hp)
    {
      // The same kill test as checkAddExploit, but only the CHALLENGE branch adds exploit.
      if(challengeType== ChallengeType.CHALLENGE)
      {
        challengeBirth.addExploit(reportVo.defMgr.cAvatarData);
      }else if(challengeType==ChallengeType.FIGHT)
      {
        
      }
    }
  }

  public void addToAttList(GameObject value)
  {
    // The list holds each object at most once.
    if (_canAttList.IndexOf(value) == -1)
    {
      _canAttList.Add(value);
    }
  }

  public void removeAttList(GameObject value)
  {
    // An object that is not in the list leaves it unchanged.
    if (_canAttList.IndexOf(value) >= 0)
    {
      _canAttList.Remove(value);
    }
  }

  public void removeAllAttList()
  {
    _canAttList.Clear();
  }

  public void removeAvatar(CAvatarMgr value)
  {
    // Removal reaches only the spawner of the current challengeType, so a unit added under the
    // other type stays in that spawner.
    if(challengeType== ChallengeType.CHALLENGE)
    {
      challengeBirth.removeAvatar(value);
    }else if(challengeType==ChallengeType.FIGHT)
    {
      fightBirth.removeAvatar(value);
    }
  }

  #region data
  public int fightPrepare
  {
    get
    {
      // Stored values are parsed through ToString, so a missing or non-numeric property throws.
      return int.Parse(getProperty("fightPrepare").ToString());
    }
    set
    {
      setProperty("fightPrepare", value, true);
    }
  }

  /// <summary>
  /// 自身出兵时间戳
  /// </summary>
  public int npcBirth
  {
    get
    {
      return int.Parse(getProperty("npcBirth").ToString());
    }
    set
    {
      setProperty("npcBirth", value, true);
    }
  }

  /// <summary>
  /// 战斗胜利
  /// </summary>
  public int fightWin
  {
    get
    {
      return int.Parse(getProperty("fightWin").ToString());
    }
    set
    {
      setProperty("fightWin", value, true);
    }
  }


  /// <summary>
  /// 下一个要攻打的关卡
  /// </summary>
  public int nextGuanKa
  {
    get
    {
      return int.Parse(getProperty("nextGuanKa").ToString());
    }
    set
    {
      setProperty("nextGuanKa", value, true);
    }
  }

  /// <summary>
  /// 攻打关卡改变视角
  /// </summary>
  public int changeView
  {
    get
    {
      return int.Parse(getProperty("changeView").ToString());
    }
    set
    {
      setProperty("changeView", value, true);
    }
  }

  /// <summary>
  /// 挑战结算获得的奖励
  /// </summary>
  public List<ResVo> fightReward
  {
    get
    {
      // The as cast gives null instead of throwing when the stored value is not a List<ResVo>.
      return getProperty("fightReward") as List<ResVo>;
    }
    set
    {
      setProperty("fightReward", value, true);
    }
  }

  /// <summary>
  /// 杀敌成功计分
  /// </summary>
  public int killScoreAdd
  {
    get
    {
      return int.Parse(getProperty("killScoreAdd").ToString());
    }
    set
    {
      setProperty("killScoreAdd", value, true);
    }
  }
  #endregion
}
