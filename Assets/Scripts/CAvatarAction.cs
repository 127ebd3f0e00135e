/*
 * Drives one avatar's current behaviour through a single active plug: each action method swaps in
 * a plug type with changePlug and starts it with its arguments. Hit reactions live in a separate
 * beHitPlug, so being hit does not replace the running plug. Once a DeadPlug is installed it can't
 * be replaced, and isDead makes the state setters and the charge and vertigo reactions ignore
 * later calls. preparePlug combines the team and self states into the state written to the avatar
 * data. clear releases both plugs and the delayState timer.
 */
using UnityEngine;
using System;
using System.Timers;

/// <summary>
/// 单位的行为操作
/// </summary>
public class CAvatarAction
{
	private CAvatarMgr avatarMgr;
	private CAvatarMgr selfTargetMgr;
	private int _teamState;
	private int _selfState;
    private int _state;
	public BasePlug plug;
	private BeHitPlug beHitPlug;
	private Vector3 teamTargetPosition;
	public bool moveToComplete;
	private bool isDead;
	private FightMgr fightMgr;

	public CAvatarAction(CAvatarMgr avatarMgr)
	{
		this.avatarMgr = avatarMgr;
		fightMgr = App.ins.dataMgr.fightMgr;
	}

	public void init()
	{
		// Gates only have their facing reset. Every other unit plays the spawn effects, and a unit
		// that leads its team also starts a MaterialLeaderPlug.
		if(avatarMgr.cAvatarData.armyType == ArmyType.GATE){
			avatarMgr.selfTransform.eulerAngles = new Vector3(0,0,0);
		}else{
			if(avatarMgr.cTeamMgr.leaderMgr == avatarMgr){
				changePlug(typeof(MaterialLeaderPlug));
				plug.start();
			}
			App.ins.utlMgr.skillUtl.getSKill("Explosion", avatarMgr.selfTransform, Vector3.zero,3);
			App.ins.utlMgr.skillUtl.getSKill("Birth", avatarMgr.selfTransform, Vector3.zero,2);
		}
	}

	/// <summary>
	/// Returns false and keeps the plug when it is a DeadPlug, which is what makes death final.
	/// Otherwise it clears and drops any plug and returns true, including when there was none.
	/// </summary>
	private bool clearPlug()
	{
		if (plug is DeadPlug)
		{
			return false;
		}else if(plug != null){
			plug.clear();
			plug = null;
		}
		return true;
	}

	/// <summary>
	/// Asking for the plug type already running keeps that instance, so callers restart it rather
	/// than a fresh one. New plugs are built by reflection from a constructor that takes the
	/// CAvatarMgr.
	/// </summary>
	private void changePlug(Type plugType)
	{
		if(plug != null && plug.GetType()== plugType){
			return;
		}

		if(clearPlug())
		{
			plug = Activator.CreateInstance(plugType, new object[] { avatarMgr }) as BasePlug;
		}
	}

	//是否在执行移动到阵型中
	public bool isMoveFormation()
	{
		if(plug != null && plug.key == PlugType.MOVE_FORMATION){
			return true;
		}
		return false;
	}

	//是否在移动
	public bool isMove()
	{
		if(plug != null && plug.key == PlugType.MOVE){
			return true;
		}
		return false;
	}

	//是否在攻击
	public bool isAttack()
	{
		if (plug != null && plug.key == PlugType.ATTACK)
		{
			return true;
		}
		return false;
	}

	public void idel()
	{
		changePlug(typeof(StandPlug));
		plug.start();
	}

	/// <summary>
	/// removeTeam runs only on the first call. A repeated dead() restarts the DeadPlug but leaves
	/// the team alone.
	/// </summary>
	public void dead()
	{
		changePlug(typeof(DeadPlug));
		plug.start();
		if(!isDead){
			avatarMgr.removeTeam();
		}
		isDead = true;
	}

	public void stop()
	{
		changePlug(typeof(StandPlug));
		plug.start();
	}

	public void moveTo(Vector3 position)
	{
		changePlug(typeof(MovePlug));
		plug.start(position);
	}

	public void moveToFormation(Vector3 position,float speed)
	{
		changePlug(typeof(MoveToFormationPlug));
		plug.start(position,speed);
	}

	/// <summary>
	/// A skill is chosen by army type only while isFirstAttack is set and the target is not a gate.
	/// In every other case the flag is cleared and the plug is left unchanged. The callback is
	/// registered before the skill plug starts.
	/// </summary>
	public void firstAttack(Action<string> call = null)
	{
		bool usable = canUseSkill();
		if(usable && avatarMgr.cAvatarData.isFirstAttack && avatarMgr.cAvatarData.armyType == ArmyType.INFANTRY)
		{
			changePlug(typeof(AttVertigoPlug));
			plug.registCall(call);
			plug.start(avatarMgr.cAvatarData.targetAvatar);
		}
        else if (usable && avatarMgr.cAvatarData.isFirstAttack && avatarMgr.cAvatarData.armyType == ArmyType.ARCHER)
        {
            changePlug(typeof(AttDoublePlug));
            plug.registCall(call);
            plug.start(avatarMgr.cAvatarData.targetAvatar);
        }
        else if (usable && avatarMgr.cAvatarData.isFirstAttack && avatarMgr.cAvatarData.armyType == ArmyType.CAVALRY)
        {
            changePlug(typeof(AttChargePlug));
            plug.registCall(call);
            plug.start(avatarMgr.cAvatarData.targetAvatar);
        }else{
            avatarMgr.cAvatarData.isFirstAttack = false;
        }
	}

	public bool canUseSkill()
	{
		// Reads the target's data directly, so targetAvatar must be set before firstAttack runs.
		if(avatarMgr.cAvatarData.targetAvatar.cAvatarData.armyType == ArmyType.GATE){
			return false;
		}
		return true;
	}

	public void attack()
	{
		changePlug(typeof(AttackPlug));
		plug.registCall(attackComplete);
        plug.start(avatarMgr.cAvatarData.targetAvatar);
	}

	/// <summary>
	/// The hit plug is created on first use and reused for every later hit.
	/// </summary>
	public void beHit(ReportVo reportVo)
	{
		if (beHitPlug == null)
		{
			beHitPlug = new BeHitPlug(avatarMgr);
		}
		beHitPlug.start(reportVo);
	}

	public void beCharge(Vector3 direction,ReportVo reportVo)
	{
		if (isDead) return;

		selfState = ActionType.SKILL_BE_CHARGE;
		changePlug(typeof(BeChargePlug));
		plug.registCall(beChargeComplete);
		plug.start(new object[] { direction, reportVo });
	}

	void beChargeComplete(string key)
	{
		selfState = ActionType.SELF_STAND;
	}

	public void beVertigo(float timer)
	{
		if (isDead) return;
		selfState = ActionType.SKILL_BE_Vertigo;
		changePlug(typeof(BeVertigoPlug));
		plug.registCall(beVertigoComplete);
		plug.start(timer);
	}

	void beVertigoComplete(string key)
	{
		
	}

	bool targetIsAlive(CAvatarMgr targetMgr)
	{
		return targetMgr != null && targetMgr.selfTransform != null;
	}

	public void clear()
	{
		clearPlug();
		if (beHitPlug != null)
		{
			beHitPlug.clear();
			beHitPlug = null;
		}
        App.ins.utlMgr.timerUtl.unRegist(delayState);
	}

	public int teamState
	{
		set{

			// Ignored after death. A TEAM_ATTACK order is stored as SELF_STAND, so preparePlug
			// goes on to choose a target for this unit.
			if(isDead)return;

			_teamState = value;
			if(_teamState == ActionType.TEAM_ATTACK) _teamState = ActionType.SELF_STAND;
		}
	}

	public int selfState
	{
		set{
			if(isDead)return;
			// This check reads the value stored before the assignment. A previously stored DEAD
			// marks the unit dead and still stores the new value.
			if(_selfState == ActionType.DEAD){
				isDead = true;
				_selfState = value;
				return;
			}
			_selfState = value;
		}
	}

	/// <summary>
	/// Applies preparePlug's result to the avatar data and refreshes the title bar. The TimerVO
	/// parameter lets it act as a timer callback, and clear unregisters it.
	/// </summary>
	void delayState(TimerVO value = null)
	{
		preparePlug();
		avatarMgr.cAvatarData.state = _state;
		avatarMgr.c2dUI.updateState();
	}

	/// <summary>
	/// Priority order: death first, then a charge or vertigo reaction leaves _state untouched.
	/// Otherwise the team state applies, replaced by the self state unless the team is standing or
	/// focusing or the self state is DEAD or ZERO.
	/// </summary>
	void preparePlug()
	{
		if(isDead){
            if (_state != ActionType.DEAD)
            {
                _state = ActionType.DEAD;
                changePlug();
            }
			return;
		}

		if(_selfState == ActionType.SKILL_BE_CHARGE || _selfState == ActionType.SKILL_BE_Vertigo){
			return;
		}

		_state = _teamState;

		if(_teamState != ActionType.TEAM_STAND && _teamState != ActionType.TEAM_FOCUS && _selfState != ActionType.DEAD && _selfState != ActionType.ZERO){
			_state = _selfState;
		}

		// SELF_STAND is resolved against the nearest enemy. With attRange 2 and a gate 5 away, 3.5
		// is taken off to give 1.5, so the unit attacks. A non-gate 5 away gives SELF_MOVE. With
		// no live enemy the state stays SELF_STAND.
		if(_state == ActionType.SELF_STAND){
			selfTargetMgr = fightMgr.getNearlyEnemy(avatarMgr.cAvatarData.force, avatarMgr.selfTransform.position);
			if(targetIsAlive(selfTargetMgr)){
				float distence = App.ins.utlMgr.commonUtl.distanceV2(avatarMgr.selfTransform.position , selfTargetMgr.selfTransform.position);
				if(selfTargetMgr.cAvatarData.armyType == ArmyType.GATE){
					distence -= 3.5f;
				}
				if(distence <= avatarMgr.cAvatarData.attRange){
					_state = ActionType.SELF_ATTACK;
				}else{
					_state = ActionType.SELF_MOVE;
				}
			}
		}

		changePlug();
	}

	void changePlug()
	{
	}

	public void moveToSelfTarget()
	{
		if (isDead) return;
		clearPlug();
	}

	void moveSelfComplete(string key)
	{		
		selfState = ActionType.SELF_STAND;
	}

	public void moveToTeamTarget(Vector3 targetPosition)
	{
		if (isDead)
			return;
	}

	public void moveToFormationPosition(Vector3 targetPosition)
	{
		clearPlug();
	}

	void plugToComplete(string key)
	{
	}

	void attackComplete(string key)
	{
	}
}
