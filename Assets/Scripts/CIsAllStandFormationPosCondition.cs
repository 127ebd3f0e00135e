/*
 * Succeeds once the avatar's team manager reports hasAllFocused, and fails until then, checking
 * again on each update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//已经全站到阵型边上了
public class CIsAllStandFormationPosCondition : CCondition {
    public CIsAllStandFormationPosCondition() {
    }
	public override TaskStatus OnUpdate()
	{
		if (this.selfAvatarMgr.cTeamMgr.hasAllFocused())
		{
			return TaskStatus.Success;
		}
		else
		{
			return TaskStatus.Failure;
		}

	}

}
