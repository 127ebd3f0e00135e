/*
 * Behavior-tree task that periodically sets this avatar's target to the nearest enemy of its
 * force. It always returns Failure.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CUpdateTargetCondition :CCondition {
	private float scanCountdown;

	public CUpdateTargetCondition () { }
	public override void OnStart() {
		base.OnStart();
		
	}

	public override TaskStatus OnUpdate() {
		if(scanCountdown<=0){
			// If getFloat(0,1) returns 0.5, the countdown is 1.5, which 0.2 steps use up in about
			// eight updates; the random part staggers the scans across avatars.
			scanCountdown=App.ins.utlMgr.randomUtl.getFloat(0,1)+1;
			CAvatarMgr avatar=App.ins.dataMgr.fightMgr.getNearlyEnemy(selfAvatarMgr.cAvatarData.force,selfTransform.position);
			selfAvatarMgr.cAvatarData.targetAvatar=avatar;
		}
		scanCountdown-=0.2f;
		return TaskStatus.Failure;
	}
	public override void OnReset() {
		base.OnReset();
	}
}
