/*
 * Puts the avatar into its idle action on every update and succeeds in the same tick.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 待机动作
public class CIdelAction : CAction {
    public CIdelAction() {

    }
    public override void OnStart() {
        base.OnStart();
    }
    public override TaskStatus OnUpdate()
    {
        this.selfAvatarMgr.cAvatarAction.idel();
        return TaskStatus.Success;
    }

    public override void OnReset()
    {

    }

}
