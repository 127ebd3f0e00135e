/*
 * Attacks the avatar held in cAvatarData.targetAvatar. It fails once that target dies or leaves
 * range, and otherwise stays Running while attacks fire on cooldown.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class CAttackToAction : CAction {
    private CAvatarMgr targetMgr;
    public CAttackToAction() {
 
    }

   

    public override void OnStart() {
        base.OnStart();
        // Captured once per start, so a target changed later is not seen until the task restarts.
        this.targetMgr = this.selfAvatarMgr.cAvatarData.targetAvatar;

    }
    public override TaskStatus OnUpdate()
    {
        if (!this.targetIsAlive(this.targetMgr)) {
            return TaskStatus.Failure;
        }
        if (!this.arriveAttRange(this.selfAvatarMgr, this.targetMgr)) {
            return TaskStatus.Failure;
        }

        // With lastAttackTime 10, attCd 2 and systemTime 11.5, no attack fires, but the task still
        // returns Running.
        if (App.ins.systemTime - this.selfAvatarMgr.cAvatarData.lastAttackTime >= this.selfAvatarMgr.cAvatarData.attCd)
        {
            this.selfAvatarMgr.cAvatarData.lastAttackTime = App.ins.systemTime;
            this.selfAvatarMgr.cAvatarAction.attack();
        }
        return TaskStatus.Running;
    }

    public override void OnReset()
    {

    }

}
