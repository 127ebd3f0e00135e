/*
 * Coordinates a leader and its members. timerHandler picks the enemy nearest the leader and sets a
 * team state. Each change of state is sent as an order to every avatar, followed by moving toward
 * the target or back into formation. Formation slots are placed relative to the leader. Removing
 * the leader breaks the team up, and each member gets a new team of its own.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 队伍管理：阵型与队伍指令
/// </summary>
public class CTeamMgr
{
	public static int keyId = 0;

	public int id;
	private int _state;
	public CAvatarMgr leaderMgr;
	public CAvatarMgr targetMgr;
	private GeneralVo _generalVo;
	private FightMgr fightMgr;
	public CAvatarFormationData formationData = new CAvatarFormationData();
	private List<CAvatarMgr> teamList = new List<CAvatarMgr>();
	private int teamAttRange = 8;

	public CTeamMgr()
	{
		// Ids come from a static counter shared by all teams, starting at 0.
		id = keyId++;
		fightMgr = App.ins.dataMgr.fightMgr;
	}

	public void startMgr()
	{
		if (leaderMgr.cAvatarData.armyType == ArmyType.GATE) return;
	}

	public GeneralVo generalVo
	{
		get{
			return _generalVo;
		}set{
			_generalVo = value;
			initFormation();
		}
	}

	void initFormation()
	{
		if (generalVo != null)
		{
			formationData.formationType = generalVo.formationType;
		}
	}

	void timerHandler(TimerVO value = null)
	{
		// With no live target, the team stands once all members are in place and gathers
		// otherwise. A target closer than 8 to the leader means attack. Farther away, the team
		// advances only when everyone is in place, so a target 10 away with one member off its
		// slot gives TEAM_FOCUS.
		targetMgr = fightMgr.getNearlyEnemy(leaderMgr.cAvatarData.force, leaderMgr.selfTransform.position);
		if (!targetIsAlive())
		{
			state = hasAllFocused() ? ActionType.TEAM_STAND : ActionType.TEAM_FOCUS;
			return;
		}

		float distance = Vector3.Distance(leaderMgr.selfTransform.position, targetMgr.selfTransform.position);
		if (distance < teamAttRange)
		{
			state = ActionType.TEAM_ATTACK;
		}
		else
		{
			state = hasAllFocused() ? ActionType.TEAM_MOVE : ActionType.TEAM_FOCUS;
		}
	}

	public int state
	{
		get{
			return _state;
		}set{
			// Setting the same state sends nothing, so orders go out only on a change.
			if (_state == value) return;
			_state = value;
			sendOrder();
		}
	}

	void sendOrder()
	{
		leaderMgr.changeOrder(_state);
		foreach (CAvatarMgr member in teamList)
		{
			member.changeOrder(_state);
		}

		if (_state == ActionType.TEAM_MOVE)
		{
			moveToTarget();
		}
		else if (_state == ActionType.TEAM_FOCUS)
		{
			moveToFormationPosition();
		}
	}

	void moveToFormationPosition()
	{
		foreach (CAvatarMgr member in teamList)
		{
			Vector3 targetPos = getFormationPos(member.formationPosition);
			member.cAvatarAction.moveToFormationPosition(targetPos);
		}
	}

	public bool isStandByFormationPos(int formationPosition, Vector3 selfPosition)
	{
		Vector3 formationPos = getFormationPos(formationPosition);
		return App.ins.utlMgr.commonUtl.distanceV2(formationPos, selfPosition) < SysDef.STAND_ADJUST;
	}

	/// <summary>
	/// The leader's own offset is subtracted so the leader sits exactly on its slot. Take BLOCK
	/// facing LEFT, leader slot 4 at offset (-2,0,0) and standing at (10,0,0): slot 3, offset
	/// (0,0,0), gives (12,0,0).
	/// </summary>
	public Vector3 getFormationPos(int formationPosition)
	{
		Vector3 leaderOffset = formationData.getPosByIndex(leaderMgr.formationPosition);
		return formationData.getPosByIndex(formationPosition) + leaderMgr.selfTransform.position - leaderOffset;
	}

	void moveToTarget()
	{
		// Switching to TEAM_STAND here sends a new order round to everyone.
		if (!targetIsAlive())
		{
			state = ActionType.TEAM_STAND;
			return;
		}

		Vector3 targetPos = targetMgr.selfTransform.position;
		leaderMgr.cAvatarAction.moveToTeamTarget(targetPos);
		foreach (CAvatarMgr member in teamList)
		{
			member.cAvatarAction.moveToTeamTarget(targetPos);
		}
	}

	public void addAvatar(CAvatarMgr avatarMgr, bool isLeader)
	{
		// The leader is kept out of teamList. A member is not added twice, but setTeamMgr runs
		// either way.
		if (isLeader)
		{
			leaderMgr = avatarMgr;
		}
		else if (!teamList.Contains(avatarMgr))
		{
			teamList.Add(avatarMgr);
		}
		avatarMgr.setTeamMgr(this);
	}

	public void removeAvatar(CAvatarMgr avatarMgr, bool newTeam = false)
	{
		if (teamList.Contains(avatarMgr))
		{
			teamList.Remove(avatarMgr);
			// Only a member that was actually in the list gets a new team.
			if (newTeam) avatarMgr.newTeam();
		}

		if (avatarMgr == leaderMgr)
		{
			removeAllAvatar();
		}
	}

	public void removeAllAvatar()
	{
		// Each member becomes the leader of a new team before the list is emptied.
		foreach (CAvatarMgr member in teamList)
		{
			member.newTeam();
		}
		teamList.Clear();
	}

	public bool hasAllFocused()
	{
		foreach (CAvatarMgr member in teamList)
		{
			if (!member.hasFocused()) return false;
		}
		return true;
	}

	bool targetIsAlive()
	{
		return targetMgr != null && targetMgr.selfTransform != null;
	}

	public Vector3 getFormationCenterPosition()
	{
		return leaderMgr.selfTransform.position;
	}

	public void Destroy()
	{
		leaderMgr = null;
		_generalVo = null;
		App.ins.utlMgr.timerUtl.unRegist(timerHandler);
	}
}
