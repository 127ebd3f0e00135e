/*
 * Base for the behavior-tree actions: OnAwake caches the owner's transform and CAvatarMgr, and the
 * helpers test a target's life, arrival at a point and attack range on the X/Z plane. Subclasses
 * read selfAvatarMgr, so OnAwake must run before their OnStart.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧(行为树) 行为动作基类
public class CAction : BehaviorDesigner.Runtime.Tasks.Action {
    public CAvatarMgr selfAvatarMgr;
    public Transform selfTransform;
    public string key = string.Empty; //当前节点的 名字


    public CAction() {
        
    }

    //init data
    public override void OnAwake() {
        base.OnAwake();
        this.selfTransform = this.transform; 
        // Null if the task's object has no CAvatarMgr.
        this.selfAvatarMgr = this.selfTransform.GetComponent<CAvatarMgr>();
        
    }

    public override void OnStart() {
        base.OnStart();
    }
    public bool targetIsAlive(CAvatarMgr avatarMgr) { 
        if(avatarMgr == null || avatarMgr.selfTransform == null) {
            return false;
        }
        if (avatarMgr.cAvatarData.hp <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// With the default of 1, a point 0.8 units away across the ground counts as reached, whatever
    /// the height difference.
    /// </summary>
    public bool isMoveEnd(Vector3 endPoint, float distance = 1) {

        float dis = App.ins.utlMgr.commonUtl.distanceV2(endPoint, this.selfTransform.position);
        if (dis <= distance)
        {
            return true;
        }
        return false;
    }
    //if arrive attack range
    public bool arriveAttRange(CAvatarMgr selfAvatarMgr, CAvatarMgr targetAvatarMgr) {
        float distance = App.ins.utlMgr.commonUtl.distanceV2(selfAvatarMgr.selfTransform.position, targetAvatarMgr.selfTransform.position);
        // Gates get 4 units of slack: a gate 6 units away counts as 2, which is inside an attRange
        // of 3.
        if (targetAvatarMgr.cAvatarData.armyType == ArmyType.GATE) {
            distance -= 4;
        }
        
        if (distance < selfAvatarMgr.cAvatarData.attRange) {
            return true;
        }
        return false;
    }


}
