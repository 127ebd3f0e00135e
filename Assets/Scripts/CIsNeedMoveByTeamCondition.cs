/*
 * Behavior-tree condition that succeeds while the team leader's action says it is moving, so
 * members follow whenever the leader moves.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CIsNeedMoveByTeamCondition :CCondition {
	public CIsNeedMoveByTeamCondition () { }
	public override void OnStart() {
		base.OnStart();
	}
	public override TaskStatus OnUpdate() {
		if(selfAvatarMgr.cTeamMgr.leaderMgr.cAvatarAction.isMove()){
			return TaskStatus.Success;
		}
		return TaskStatus.Failure;
	}
	public override void OnReset() {
	}
}
