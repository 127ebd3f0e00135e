/*
 * Succeeds while the owning avatar exists and has hp above zero; a missing manager, or hp at zero
 * or below, fails.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 判断是否存活
public class CIsAliveCondition : CCondition
{
    public CIsAliveCondition()
    {
    }
    public override TaskStatus OnUpdate()
    {
        if(this.selfAvatarMgr == null || this.selfAvatarMgr.cAvatarData.hp <= 0)
        {
            return TaskStatus.Failure;
        }
        else
        {
            return TaskStatus.Success;
        }
        
    }
    
}
