/*
 * Keeps steering the avatar toward its slot in the team formation and never finishes on its own.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 移动到阵型位置
public class CMoveToFormationAction : CAction {
    public CMoveToFormationAction() {

    }

    public override void OnStart() {
        base.OnStart();

    }
    public override TaskStatus OnUpdate()
    {
        // Looked up on every update, so a changed slot position is picked up at once; the move
        // speed is 10% above normal.
        Vector3 endPoint = this.selfAvatarMgr.cTeamMgr.getFormationPos(this.selfAvatarMgr.formationPosition);

        this.selfAvatarMgr.cAvatarAction.moveToFormation(endPoint,this.selfAvatarMgr.cAvatarData.speed*1.1f);
        return TaskStatus.Running;
    }

    public override void OnReset()
    {
		base.OnReset ();

    }

}
