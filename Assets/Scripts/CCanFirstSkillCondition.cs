/*
 * Succeeds only while the avatar's first attack is still pending and its action component reports
 * that a skill can be used; otherwise it fails.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//是否能 第一次释放技能
public class CCanFirstSkillCondition : CCondition
{
    public CCanFirstSkillCondition()
    {
    }

    //判断使用技能 只有攻击使用
    public override TaskStatus OnUpdate()
    {
		if (this.selfAvatarMgr.cAvatarData.isFirstAttack && this.selfAvatarMgr.cAvatarAction.canUseSkill())
        {
            return TaskStatus.Success;
        }
        else
        {
            return TaskStatus.Failure;
        }

    }

}
