/*
 * Succeeds at random: Unity's int Range excludes 10, so values 1 to 9 are drawn and only 1 or 2
 * pass, a chance of 2 in 9.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 随机选择行走的路线
public class CRandomAction : Conditional {

    public CRandomAction() {

    }
    public override TaskStatus OnUpdate()
    {
		if (App.ins.utlMgr.randomUtl.getInt(1,10) < 3)
        {
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

}
