/*
 * Behavior-tree condition that succeeds when the team manager reports this avatar at its formation
 * position, given its slot and current world position.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CIsStandFormationPosCondition :CCondition {
	public CIsStandFormationPosCondition () { }
	public override TaskStatus OnUpdate() {
		if(selfAvatarMgr.cTeamMgr.isStandByFormationPos(selfAvatarMgr.formationPosition,selfTransform.position)){
			return TaskStatus.Success;
		}
		
		return TaskStatus.Failure;
	}
}
