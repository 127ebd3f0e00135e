/*
 * Runs one unit's combat loop as a small state machine stored in state: 11 searches for the
 * nearest enemy, 22 moves toward it, and 33 attacks once it is in range. Update counts down the
 * attack cooldown, calls attack again when it runs out in state 33, and switches from 22 to 33
 * once inside attack range. timerHandler acts on the current state. Setting state to 3 registers
 * timerHandler on a 0.5 s timer and jumps to 11, while setting 1 or 2 unregisters it. The state
 * setter also stops or resumes the NavMeshAgent and refreshes AvatarUI, but it does neither until
 * Start has found the agent.
 */
using UnityEngine;
using UnityEngine.AI;

public class AvatarAction : MonoSprite
{
  private Transform modelTransform;
  private AvatarMgr avatarMgr;
  private AvatarMonoVo avatarMonoVo;
  private AvatarUI avatarUI;
  private AvatarMgr targetMgr;
  /// <summary>
  /// Snapshot of the target's position, taken in moveToTarget. Update measures range against this
  /// snapshot, not against where the target is now.
  /// </summary>
  private Vector3 selfTargetPosition;
  private Vector3 teamTargetPosition;

  private NavMeshAgent navMeshAgent;

  /// <summary>
  /// State codes handled here are 1, 2, 3, 4, 11, 22 and 33. The setter never leaves 3 stored; it
  /// rewrites it to 11.
  /// </summary>
  private int _state;
  private float attCd;


  private FightData fightData;

  public AvatarAction()
  {
    
  }

  public override void Start()
  {
    base.Start();

    modelTransform = selfTransform.Find("Model");

    navMeshAgent = selfTransform.GetComponent<NavMeshAgent>();

    avatarMonoVo = this.gameObject.GetComponent<AvatarMonoVo>();
    avatarUI = this.gameObject.GetComponent<AvatarUI>();
    avatarMgr = this.gameObject.GetComponent<AvatarMgr>();
    fightData = App.ins.dataMgr.fightData;
  }

  void Update()
  {
    if (attCd > 0)
    {
      // Goes down by frame time and can end slightly below zero, which still counts as ready.
      attCd -= Time.deltaTime;
    }
    //再次开关攻击
    if (attCd <= 0 && state == 33)
    {
      attack();
    }

    //移动状态
    if (state == 22)
    {

      if (targetIsAlive())
      {

        //如果进入攻击范围
        if (Vector3.Distance(selfTransform.position, selfTargetPosition) < avatarMonoVo.avatarDataVo.attRange)
        {
          state = 33;
          // Attacks at once instead of waiting up to 0.5 s for the next timer tick.
          timerHandler();
        }
      }
      else
      {
        state = 11;
      }
    }
  }

  private void timerHandler(TimerVO value = null)
  {
    switch (state)
    {
      case 11:
        searchEnemy();
        break;
      case 22:
        moveOrAttack();
        break;
      case 33:
        attack();
        break;
    }
  }

  public int state
  {
    get
    {
      return _state;
    }

    set
    {
      _state = value;
      if (navMeshAgent == null)
      {
        return;
      }
      // 22 and 2 are the moving states; every other code halts the agent.
      if (_state == 22 || _state == 2)
      {
        navMeshAgent.isStopped = false;
      }
      else
      {
        //滑步,让角色站住
        navMeshAgent.SetDestination(selfTransform.position);
        navMeshAgent.isStopped = true;
      }

      // 1 and 2 stop the periodic search/chase/attack ticks.
      if (_state == 2 || _state == 1)
      {
        //結束内循环
        App.ins.utlMgr.timerUtl.unRegist(timerHandler);
      }

      if (_state == 3)
      {
        App.ins.utlMgr.timerUtl.regist(0.5f, -1, timerHandler, false);
        // Writes the field directly, bypassing the setter, so the agent stays stopped and AvatarUI
        // below is refreshed with 11.
        _state = 11;
      }

      if (avatarUI != null)
      {
        avatarUI.updateState();
      }
    }
  }

  /// <summary>
  /// 改变内部状态
  /// </summary>
  private void searchEnemy()
  {
    // Nearest enemy for this unit's force; a null or already destroyed result makes targetIsAlive
    // false.
    targetMgr = fightData.getNearlyEnemy(avatarMonoVo.avatarDataVo.force, selfTransform.position);
    if (targetIsAlive())
    {
      state = 22;
      // Runs moveOrAttack right away in the new state 22.
      timerHandler();
    }
    else
    {
      // Stays in 11, so the next timer tick searches again.
      state = 11;
    }
  }

  private void moveOrAttack()
  {
    if (!targetIsAlive())
    {
      state = 11;
      return;
    }
    float dis = Vector3.Distance(selfTransform.position, targetMgr.selfTransform.position);

    if (dis < avatarMonoVo.avatarDataVo.attRange)
    {
      state = 33;
      timerHandler();
      return;
    }

    //如果是弓兵停止移动
    if (avatarMonoVo.avatarDataVo.armyType == 4)
    {
      state = 11;
      return;
    }

    //追踪敌人
    moveToTarget();
  }

  /// <summary>
  /// 攻击时自动移动
  /// </summary>
  public void moveToTarget()
  {
    selfTargetPosition = targetMgr.selfTransform.position;

    if (avatarMonoVo.avatarDataVo.armyType == ArmyType.CAVALRY)
    {
      // Mask -1 allows every NavMesh area; 9 sets bits 0 and 3, so other units use only those two
      // areas.
      navMeshAgent.areaMask = -1;
    }
    else
    {
      navMeshAgent.areaMask = 9;
    }
    //攻击距离
    navMeshAgent.stoppingDistance = 0.5f;
    navMeshAgent.acceleration = 3;
    //行走速度
    navMeshAgent.speed = 4;
    navMeshAgent.SetDestination(selfTargetPosition);
  }

  public void moveToTeamTarget(Vector3 targetPosition)
  {
    teamTargetPosition = targetPosition;
    if (avatarMonoVo.avatarDataVo.armyType == ArmyType.CAVALRY)
    {
      navMeshAgent.areaMask = -1;
    }
    else
    {
      navMeshAgent.areaMask = 9;
    }
    //攻击距离
    navMeshAgent.stoppingDistance = 0.5f;
    navMeshAgent.acceleration = 3;
    //行走速度
    navMeshAgent.speed = 4;
    navMeshAgent.SetDestination(teamTargetPosition);
  }

  private void attack()
  {
    //状态改变
    if (!targetIsAlive() || targetMgr.getAvatarVo().hp <= 0)
    {
      state = 11;
      return;
    }
    float dis = Vector3.Distance(selfTransform.position, targetMgr.selfTransform.position);
    if (dis > avatarMonoVo.avatarDataVo.attRange)
    {
      state = 11;
      return;
    }

    // Still cooling down: it stays in 33, and Update calls attack again when attCd reaches zero.
    if (attCd > 0)
    {
      state = 33;
      return;
    }
    // fight returns true when the target died from this hit, and the unit then looks for a new
    // enemy.
    bool isDead = fightData.fight(avatarMgr, targetMgr, 1);
    if (isDead)
    {
      state = 11;
    }
    else
    {
      avatarUI.playAni("Attack");
    }

  }

  public void resetAttCD(float value)
  {
    attCd = value;
  }

  public void dead()
  {
    // 4 takes the setter's stop branch, and timerHandler has no case for it, so ticks do nothing.
    state = 4;
  }

  private bool targetIsAlive()
  {
    // A target counts as alive only while it is referenced and its transform still exists.
    return targetMgr != null && targetMgr.selfTransform != null;
  }

  public override void OnDestroy()
  {
    base.OnDestroy();
    // Unregisters so the timer no longer calls into the destroyed component.
    App.ins.utlMgr.timerUtl.unRegist(timerHandler);
  }
}
