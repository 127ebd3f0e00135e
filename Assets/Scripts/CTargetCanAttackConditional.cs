/*
 * Behavior-tree condition that succeeds only if both this avatar and its current target are alive
 * and the target is inside attack range.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


public class CTargetCanAttackConditional :CCondition {
	
	public CTargetCanAttackConditional () { }

	public override TaskStatus OnUpdate() {
		//自己是活的
		if(!targetIsAlive(selfAvatarMgr)){
			return TaskStatus.Failure;
		}
		//目标是活的
		if(!targetIsAlive(selfAvatarMgr.cAvatarData.targetAvatar)){
			return TaskStatus.Failure;
		}
		//进入攻击区域
		if(arriveAttRange(selfAvatarMgr,selfAvatarMgr.cAvatarData.targetAvatar)){
			return TaskStatus.Success;
		}
		return TaskStatus.Failure;
	}
}
