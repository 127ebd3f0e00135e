/*
 * Behavior-tree condition that succeeds while the team leader's action says it is moving in
 * formation; it checks the leader, not this avatar.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CIsMoveFormation :CCondition {
	public CIsMoveFormation () { }
	public override void OnStart() {
		base.OnStart();
	}
	public override TaskStatus OnUpdate() {
		if(selfAvatarMgr.cTeamMgr.leaderMgr.cAvatarAction.isMoveFormation()){
			return TaskStatus.Success;
		}
		return TaskStatus.Failure;
	}
	public override void OnReset() {
	}
}
