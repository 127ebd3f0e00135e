/*
 * Chases the avatar stored in cAvatarData.targetAvatar, reissuing moveTo toward its current
 * position on each update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 移动去掉目标附近
public class CMoveToTargetAction : CAction {
    private CAvatarMgr targetMgr;
    public CMoveToTargetAction() {

    }

    public override void OnStart() {
        base.OnStart();
        // Fixed at start; the task fails as soon as this target dies and never succeeds by itself.
        this.targetMgr = this.selfAvatarMgr.cAvatarData.targetAvatar;
    }
    public override TaskStatus OnUpdate()
    {
        if (!this.targetIsAlive(this.targetMgr)) {
            return TaskStatus.Failure;
        }
        this.selfAvatarMgr.cAvatarAction.moveTo(this.targetMgr.selfTransform.position);
        return TaskStatus.Running;
    }

    public override void OnReset()
    {

    }

}
