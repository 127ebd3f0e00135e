/*
 * Fires the first attack and succeeds while isFirstAttack is set; it fails when that flag is
 * clear.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//第一次释放技能动作
public class CFirstSkillAction : CAction {

    public CFirstSkillAction() {

    }

    public override TaskStatus OnUpdate()
    {
        if (this.selfAvatarMgr.cAvatarData.isFirstAttack) {
            this.selfAvatarMgr.cAvatarAction.firstAttack(null);
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }

}
