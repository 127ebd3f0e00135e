/*
 * Base class for behaviour-tree conditions. OnAwake caches the owner's transform and its
 * CAvatarMgr so that subclasses can use them once awake. The liveness and attack-range checks
 * follow the same rules as CAction's.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

//战斗吧 行为树条件基类
public class CCondition : Conditional {
    public CAvatarMgr selfAvatarMgr;
    public Transform selfTransform;
    public string key = string.Empty; //当前节点的 名字
    public CCondition() {
        
    }

    //init data
    public override void OnAwake() {
        base.OnAwake();
        // The transform is stored first because the CAvatarMgr lookup on the next line reads it.
        this.selfTransform = this.transform; 
        this.selfAvatarMgr = this.selfTransform.GetComponent<CAvatarMgr>();
        
    }

    public override void OnStart() {
        base.OnStart();
    }
    /// <summary>
    /// Only an existing target with a transform and hp above zero counts as alive; hp 0 returns
    /// false.
    /// </summary>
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
    /// Same rule as CAction: type 101 gets 4 units off, and the compare is strict.
    /// </summary>
    public bool arriveAttRange(CAvatarMgr selfAvatarMgr, CAvatarMgr targetAvatarMgr) {
        float distance = App.ins.utlMgr.commonUtl.distanceV2(selfAvatarMgr.selfTransform.position, targetAvatarMgr.selfTransform.position);
        if (targetAvatarMgr.cAvatarData.armyType == ArmyType.GATE) {
            distance -= 4;
        }
         
        if (distance < selfAvatarMgr.cAvatarData.attRange) {
            return true;
        }
        return false;
    }
}
