/*
 * Behavior-tree condition that succeeds only while this avatar's manager is its team's leader
 * manager.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class CIsLeader :CCondition {
	public CIsLeader () { }
	public override void OnStart() {
		base.OnStart();
	}
	public override TaskStatus OnUpdate() {
		if(selfAvatarMgr.cTeamMgr.leaderMgr==selfAvatarMgr){
			return TaskStatus.Success;
		}
		return TaskStatus.Failure;
	}
	public override void OnReset() {
	}
}
