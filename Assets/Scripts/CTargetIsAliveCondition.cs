/*
 * Behavior-tree condition that succeeds while this avatar's current target is alive.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


public class CTargetIsAliveCondition :CCondition {
	public CTargetIsAliveCondition () { }
	public override TaskStatus OnUpdate() {
		if(targetIsAlive(selfAvatarMgr.cAvatarData.targetAvatar)){
			return TaskStatus.Success;
		}
		return TaskStatus.Failure;
	}
}
