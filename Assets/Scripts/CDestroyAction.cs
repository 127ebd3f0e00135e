/*
 * Runs on a dead avatar: finds the Behavior component on the task's object, disables it and then
 * triggers the avatar's death action.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;

//死了则清除行为树，让它更轻点
public class CDestroyAction : CAction {
    private Behavior behavior;

    public CDestroyAction() {

    }

    public override void OnStart() {
        Behavior[] behaviorTreeArray = this.GetDefaultGameObject(null).GetComponents<Behavior>();
        if (behaviorTreeArray.Length == 1) {
            this.behavior = behaviorTreeArray[0];
        } else if (behaviorTreeArray.Length > 1) {
            // With several trees, it keeps one already found or else takes the first; with none,
            // behavior stays as it was and OnUpdate fails.
            if (this.behavior == null) {
                this.behavior = behaviorTreeArray[0];
            }
        }
    }
   
    public override TaskStatus OnUpdate()
    {
        if(this.behavior == null) {
            return TaskStatus.Failure;
        }
        this.behavior.DisableBehavior(true);
        this.selfAvatarMgr.cAvatarAction.dead();
        return TaskStatus.Success;
    }

    public override void OnReset()
    {

    }

}
