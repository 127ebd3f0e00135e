/*
 * Holds the shared state of a battle. armyHp maps each force to its list of live AvatarMgr,
 * towerList holds tower positions, and integer counters are kept in the BaseData property store.
 * prepareFight clears that state and then starts FightEnter2 for the "arena" challenge, or
 * FightEnter1 otherwise. Those entry classes spawn units through addTeam, which calls addAvatar,
 * and both registers each avatar in armyHp. Targeting goes through getNearlyEnemy, damage through
 * fight, and AvatarUI removes dead avatars through removeAvatar.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightData : BaseData
{
  public string challengeType = string.Empty;
  public AreaDicVo areaDic;
  public HashMap armyHp;
  private List<Vector3> towerList;
  public List<GameObject> newSoliderList;
  public FightEnter1 fightEnter1;
  public FightEnter2 fightEnter2;

  public int newSoliderAdd
  {
    get
    {
      // Parses the text of the stored value; text that is not an integer makes int.Parse throw.
      return int.Parse(this.getProperty("newSoliderAdd").ToString());
    }
    set
    {
      this.setProperty("newSoliderAdd", value, true);
    }
  }

  public int fightPrepare
  {
    get
    {
      return int.Parse(this.getProperty("fightPrepare").ToString());
    }
    set
    {
      this.setProperty("fightPrepare", value, true);
    }
  }

  public int npcBirth
  {
    get
    {
      return int.Parse(this.getProperty("npcBirth").ToString());
    }
    set
    {
      this.setProperty("npcBirth", value, true);
    }
  }

  public int fightWin
  {
    get
    {
      return int.Parse(this.getProperty("fightWin").ToString());
    }
    set
    {
      this.setProperty("fightWin", value, true);
    }
  }

  public int nextGuanKa
  {
    get
    {
      return int.Parse(this.getProperty("nextGuanKa").ToString());
    }
    set
    {
      this.setProperty("nextGuanKa", value, true);
    }
  }

  public FightData()
  {
    this.newSoliderList = new List<GameObject>();
  }

  public void prepareFight()
  {
    // reset must come first, because the entry classes and addAvatar read the armyHp lists it
    // rebuilds.
    this.reset();
    // Both entry objects are created lazily and reused by later fights.
    if (this.fightEnter1 == null)
      this.fightEnter1 = new FightEnter1();
    if (this.fightEnter2 == null)
      this.fightEnter2 = new FightEnter2();
    if (this.challengeType == "arena")
      this.fightEnter2.start();
    else
      this.fightEnter1.start();
  }

  private void initTower()
  {
    // Spawns one enemy of army type 4 at each point that reset put in towerList.
    for (int index = 0; index < this.towerList.Count; ++index)
      this.addAvatar(ForceType.ENEMY, 4, 1, this.towerList[index]);
  }

  public void addSelfSolider(int armyType, int addNum)
  {
    // A negative count deducts soldiers from the army store; if addArmyNum refuses, nothing
    // spawns.
    if (!App.ins.dataMgr.armyData.addArmyNum(armyType, -addNum))
      return;
    this.addTeam(armyType, addNum, ForceType.SELF, false);
  }

  public void addTeam(int armyType, int addNum, int forceType, bool isStrike = false)
  {
    // The birth point comes from whichever entry class matches challengeType.
    Vector3 startPoint;
    if (this.challengeType == "arena")
    {
      startPoint = this.fightEnter2.getBirthPoint(armyType, forceType, isStrike);
    }
    else
    {
      startPoint = this.fightEnter1.getBirthPoint(armyType, forceType, isStrike);
    }
    TeamMgr leaderTeam = null;
    // Each unit gets its own TeamMgr. The first becomes the leader and starts its timer, and later
    // units join the leader's list. For example, with addNum 3 and a start x of -11, units appear
    // at x -11, -10.5 and -10.
    for (int index = 0; index < addNum; ++index)
    {
      TeamMgr newTeam = new TeamMgr();
      this.addAvatar(forceType, armyType, 1, startPoint);
      startPoint.x += 0.5f;
      // Relies on addAvatar clearing newSoliderList, so index 0 is the single unit just spawned.
      this.newSoliderList[0].GetComponent<AvatarMgr>().setTeamMgr(newTeam);
      if (leaderTeam == null)
      {
        leaderTeam = newTeam;
        newTeam.startMgr();
      }
      else
        leaderTeam.addAvatar(newTeam.avatarMgr);
    }
  }

  public void addAvatar(int forceType, int armyType, int num, Vector3 startPoint)
  {
    GameObject armyPrefab = this.getArmyPrefab(armyType);
    // Cleared on every call, so the list holds only this call's spawns.
    this.newSoliderList.Clear();
    for (int index = 0; index < num; ++index)
    {
      GameObject gameObject = GameObject.Instantiate<GameObject>(armyPrefab, startPoint, Quaternion.identity);
      AvatarVo avatarVo = new AvatarVo();
      avatarVo.autoCreate(armyType, forceType);
      AvatarMgr avatarMgr = gameObject.AddComponent<AvatarMgr>();
      avatarMgr.updateData(avatarVo);
      this.newSoliderList.Add(gameObject);
      (this.armyHp.getValueByKey(forceType) as List<AvatarMgr>).Add(avatarMgr);
    }
    // Increments once per call, whatever num is.
    ++this.newSoliderAdd;
  }

  public GameObject getArmyPrefab(int armyType)
  {
    string prefabName = string.Empty;
    if (armyType == ArmyType.INFANTRY)
      prefabName = "InfantryPrefab";
    if (armyType == ArmyType.ARCHER)
      prefabName = "ArcherPrefab";
    if (armyType == ArmyType.CAVALRY)
      prefabName = "CavalryPrefab";
    if (armyType == 4)
      prefabName = "TowerPrefab";
    return Resources.Load("Prefabs/Army/" + prefabName) as GameObject;
  }

  public AvatarMgr getNearlyEnemy(int selfForce, Vector3 selfPoint)
  {
    // A non-SELF force searches the SELF list, and SELF searches the ENEMY list.
    List<AvatarMgr> enemyList = selfForce != ForceType.SELF ? this.armyHp.getValueByKey(ForceType.SELF) as List<AvatarMgr> : this.armyHp.getValueByKey(ForceType.ENEMY) as List<AvatarMgr>;
    if (enemyList.Count <= 0)
      return null;
    float minDistance = 99999f;
    float distance = 0.0f;
    AvatarMgr avatarMgr = null;
    for (int index = 0; index < enemyList.Count; ++index)
    {
      // Avatars with hp of 0 or less are skipped, while ones lacking AvatarMonoVo are still
      // candidates. Anything 99999 units or more away is never chosen.
      if (enemyList[index].GetComponent<AvatarMonoVo>() == null || enemyList[index].GetComponent<AvatarMonoVo>().avatarDataVo.hp > 0)
      {
        distance = Vector3.Distance(selfPoint, enemyList[index].transform.position);
        if (distance < minDistance)
        {
          minDistance = distance;
          avatarMgr = enemyList[index];
        }
      }
    }
    return avatarMgr;
  }

  public bool fight(AvatarMgr avatarA, AvatarMgr avatarB, int attType = 1)
  {
    int att = avatarA.getAvatarVo().att;
    int def = avatarB.getAvatarVo().def;
    // Damage is twice att minus def, with a floor of 1 before doubling. For example, att 10
    // against def 4 gives 12, and att 3 against def 5 gives 2. Hp is then clamped at 0.
    int baseDamage = att - def;
    if (baseDamage <= 0)
      baseDamage = 1;
    int damage = baseDamage * 2;
    avatarB.getAvatarVo().hp -= damage;
    if (avatarB.getAvatarVo().hp < 0)
      avatarB.getAvatarVo().hp = 0;
    ReportVo reportVo = new ReportVo();
    reportVo.hit = damage;
    reportVo.attMgr1 = avatarA;
    reportVo.defMgr1 = avatarB;
    avatarA.hit(reportVo);
    avatarB.beHit(reportVo);
    // True whenever the defender ends at 0 hp, including when it already had 0.
    return avatarB.getAvatarVo().hp == 0;
  }

  public bool removeAvatar(int selfForce, AvatarMgr avatarMgr)
  {
    // SELF uses the SELF list, and every other force uses the ENEMY list.
    List<AvatarMgr> forceList = selfForce == ForceType.SELF ? this.armyHp.getValueByKey(ForceType.SELF) as List<AvatarMgr> : this.armyHp.getValueByKey(ForceType.ENEMY) as List<AvatarMgr>;
    if (forceList.IndexOf(avatarMgr) <= -1)
      return false;
    forceList.Remove(avatarMgr);
    return true;
  }

  public void stopFight()
  {
  }

  public void reset()
  {
    if (this.armyHp != null)
      this.armyHp.clear();
    this.armyHp = new HashMap();
    this.armyHp.addValueByKey(ForceType.SELF, new List<AvatarMgr>());
    this.armyHp.addValueByKey(ForceType.ENEMY, new List<AvatarMgr>());
    if (this.towerList != null)
      this.towerList.Clear();
    this.towerList = new List<Vector3>();
    this.towerList.Add(new Vector3(7.8f, 0.0f, 8.5f));
    this.towerList.Add(new Vector3(7.8f, 0.0f, 0.5f));
  }

  public bool canFight(string cityId)
  {
    return true;
  }
}
